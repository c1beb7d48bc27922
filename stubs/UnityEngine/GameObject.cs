// Stand-in for the Unity engine (UnityEngine.dll): GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    /// <summary>
    /// A node of the scene: a name, tag, layer, active flag and a list of components (Transform first).
    /// A placeholder GameObject (made for a missing asset, and its copies) creates missing children in
    /// Transform.Find/FindChild and adds missing components in GetComponent.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal readonly Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_inScene;      // false for assets (bundle/Resources prefabs): no messages, not found by Find
        internal bool m_placeholder;  // made for a missing asset
        internal bool m_rowsOnly;     // a blank container whose children only the game puts there (a parts list's rows)
        internal int m_layer;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true) { foreach (Type t in components) AddComponent(t); }
        internal GameObject(string name, bool inScene)
        {
            m_name = name ?? "";
            m_inScene = inScene;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (inScene) EngineHost.RegisterObject(this);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is stored, unlike Unity, which accepts only layers 0 to 31; Physics.Raycast
        /// shifts 1 by this value.
        /// </summary>
        public int layer { get { return m_layer; } set { m_layer = value; } }
        /// <summary>
        /// Any string is taken as a tag and null becomes "Untagged", unlike Unity, which throws for
        /// a tag that is not defined.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value ?? "Untagged"; } }
        /// <summary>
        /// This is a plain string comparison, so a tag that is not defined simply gives false;
        /// Unity logs an error for it.
        /// </summary>
        public bool CompareTag(string t) { return m_tag == t; }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy { get { return !m_destroyed && m_inScene && ActiveChain(); } }
        internal bool ActiveChain() { for (Transform t = m_transform; t != null; t = t.m_parent) if (!t.m_gameObject.m_activeSelf) return false; return true; }
        /// <summary>Unity 4 form: get = activeInHierarchy, set = SetActive.</summary>
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            bool now = activeInHierarchy;
            if (was != now) { if (now) EngineHost.Activate(this); else EngineHost.Deactivate(this); }
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (m_destroyed) return null;
            if (type == typeof(Transform)) return null;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && FindComponent(req) == null) AddComponent(EngineHost.Concrete(req) ?? req);
            Component c = EngineHost.CreateComponent(type);
            if (c == null) return null;
            c.m_gameObject = this;
            m_components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                EngineHost.RegisterBehaviour(mb);
                if (m_placeholder) Prefabs.SerializedDefaults(mb, true);
                if (activeInHierarchy) EngineHost.Awaken(mb, true);
            }
            return c;
        }

        internal Component FindComponent(Type type)
        {
            for (int i = 0; i < m_components.Count; i++) if (type.IsInstanceOfType(m_components[i])) return m_components[i];
            return null;
        }
        /// <summary>On a placeholder, a missing component is added (if the type can be added).</summary>
        public Component GetComponent(Type type)
        {
            Component c = FindComponent(type);
            if (c == null && m_placeholder && !m_destroyed)
            {
                Type ct = EngineHost.Concrete(type);
                if (ct != null) c = AddComponent(ct);
            }
            return c;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        internal Component[] GetComponents(Type type) { return m_components.FindAll(c => type.IsInstanceOfType(c)).ToArray(); }
        public T[] GetComponents<T>() { return m_components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray(); }

        internal Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        internal Component GetComponentInChildren(Type type, bool includeInactive)
        {
            List<Component> l = new List<Component>();
            Collect(m_transform, type, includeInactive, l, true);
            if (l.Count > 0) return l[0];
            return m_placeholder ? GetComponent(type) : null;
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        internal Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> l = new List<Component>();
            Collect(m_transform, type, includeInactive, l, false);
            return l.ToArray();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c); }
        static void Collect(Transform t, Type type, bool includeInactive, List<Component> res, bool first)
        {
            GameObject go = t.m_gameObject;
            if (!includeInactive && !go.m_activeSelf) return;
            foreach (Component c in go.m_components) if (type.IsInstanceOfType(c)) { res.Add(c); if (first) return; }
            foreach (Transform ch in t.m_children) { Collect(ch, type, includeInactive, res, first); if (first && res.Count > 0) return; }
        }
        internal Component GetComponentInParent(Type type)
        {
            for (Transform t = m_transform; t != null; t = t.m_parent)
            {
                Component c = t.m_gameObject.FindComponent(type);
                if (c != null && t.m_gameObject.ActiveChain()) return c;
            }
            return null;
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        // Unity 4 shortcut properties.
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        /// <summary>Calls the method by name on every MonoBehaviour of this object (with value if it takes one parameter).</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (Component c in m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_destroyed && EngineHost.Send(mb, methodName, value, true)) found = true;
            }
            if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- static lookup (live scene objects only) ----
        /// <summary>An active scene object by name, or by "A/B" path (a leading '/' anchors it at a root).</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name[0] == '/';
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in EngineHost.SceneObjects())
            {
                if (go.m_name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
                Transform t = go.m_transform; bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.m_parent; ok = t != null && t.m_gameObject.m_name == parts[i]; }
                if (ok && (!rooted || t.m_parent == null)) return go;
            }
            return null;
        }

        internal void DestroyTree()
        {
            if (m_destroyed) return;
            Transform p = m_transform.m_parent;
            bool parentActive = p == null || p.m_gameObject.activeInHierarchy;
            if (p != null) { p.m_children.Remove(m_transform); m_transform.m_parent = null; }
            DestroyRec(parentActive);
        }
        void DestroyRec(bool parentActive)
        {
            bool act = parentActive && m_activeSelf && m_inScene;
            foreach (Component c in m_components.ToArray()) if (!(c is Transform)) EngineHost.ComponentGone(c, act);
            foreach (Transform ch in m_transform.m_children.ToArray()) ch.m_gameObject.DestroyRec(act);
            m_transform.m_destroyed = true;
            m_destroyed = true;
            EngineHost.ObjectsDirty();
        }
    }
}
