// Stand-in for the Unity engine (UnityEngine.dll): UnityEngine.Object (null semantics, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }

    /// <summary>
    /// Base of everything the engine owns. A destroyed object compares equal to null (==, != and the
    /// implicit bool), as in Unity; the C# reference stays valid.
    /// </summary>
    public class Object
    {
        static int s_nextId;
        internal int m_id = ++s_nextId;
        internal bool m_destroyed;
        internal bool m_dontDestroyOnLoad;
        internal string m_name = "";

        public virtual string name { get { return m_name; } set { m_name = value; } }
        public int GetInstanceID() { return m_id; }
        public override int GetHashCode() { return m_id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        internal static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }
        static bool Compare(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return Compare(this, o);
        }
        public static bool operator ==(Object a, Object b) { return Compare(a, b); }
        public static bool operator !=(Object a, Object b) { return !Compare(a, b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        // ---- destruction ----
        /// <summary>Destroyed at the end of the current frame (after LateUpdate); OnDisable/OnDestroy run then.</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) EngineHost.QueueDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { DestroyNow(obj); }
        /// <summary>
        /// The allowDestroyingAssets argument is ignored in this stub, so an asset is destroyed
        /// either way; Unity refuses to destroy an asset unless this flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) return;
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go != null) go.transform.root.gameObject.m_dontDestroyOnLoad = true; else target.m_dontDestroyOnLoad = true;
        }

        internal static void DestroyNow(Object obj)
        {
            if (IsNull(obj)) return;
            GameObject go = obj as GameObject;
            if (go != null) { go.DestroyTree(); return; }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'. Destroy the GameObject instead."); return; }
                GameObject owner = c.gameObject;
                EngineHost.ComponentGone(c, owner.activeInHierarchy);
                owner.m_components.Remove(c);
                return;
            }
            obj.m_destroyed = true;
        }


        // ---- instantiation ----
        public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }

        internal virtual Object CloneAsset()
        {
            Object c = (Object)MemberwiseClone();
            c.m_id = ++s_nextId; c.m_destroyed = false; c.m_dontDestroyOnLoad = false;
            return c;
        }

        static Object Clone(Object original, bool place, Vector3 pos, Quaternion rot)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            Component comp = original as Component;
            GameObject go = original as GameObject ?? (comp != null ? comp.gameObject : null);
            if (go == null)
            {
                Object a = original.CloneAsset();
                a.name = original.name + "(Clone)";
                return a;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyNode(go, null, map, pairs);
            root.name = go.name + "(Clone)";
            Transform st = go.transform, rt = root.transform;
            rt.m_localPosition = place ? pos : st.position;
            rt.m_localRotation = place ? rot : st.rotation;
            rt.m_localScale = st.m_localScale;
            foreach (var p in pairs) CopyComponent(p.Key, p.Value, map);
            // Everything is built; now it enters the scene and gets Awake/OnEnable.
            foreach (Object o in map.Values)
            {
                GameObject g = o as GameObject;
                if (g != null) { g.m_inScene = true; EngineHost.RegisterObject(g); }
                MonoBehaviour mb = o as MonoBehaviour;
                if (mb != null) EngineHost.RegisterBehaviour(mb);
            }
            if (root.activeInHierarchy) EngineHost.Activate(root);
            return comp != null ? map[comp] : root;
        }

        static GameObject CopyNode(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject dst = new GameObject(src.name, false);
            dst.m_activeSelf = src.m_activeSelf; dst.tag = src.tag; dst.m_layer = src.m_layer; dst.m_placeholder = src.m_placeholder; dst.m_rowsOnly = src.m_rowsOnly;
            map[src] = dst;
            Transform s = src.transform, d = dst.transform;
            map[s] = d;
            d.m_localPosition = s.m_localPosition; d.m_localRotation = s.m_localRotation; d.m_localScale = s.m_localScale;
            if (parent != null) { d.m_parent = parent; parent.m_children.Add(d); }
            foreach (Component c in src.m_components)
            {
                if (c is Transform) continue;
                Component n = EngineHost.CreateComponent(c.GetType());
                if (n == null) continue;
                n.m_gameObject = dst; dst.m_components.Add(n);
                map[c] = n; pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in s.m_children.ToArray()) CopyNode(child.gameObject, d, map, pairs);
            return dst;
        }

        static readonly Assembly s_engine = typeof(Object).Assembly;

        /// <summary>
        /// Copies what Unity would serialize: for script components the public or [SerializeField] fields
        /// (not static, readonly or [NonSerialized]) of serializable types; for engine components all their
        /// state. References to objects inside the copied hierarchy point at the copies.
        /// </summary>
        static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                bool engine = t.Assembly == s_engine;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engine) f.SetValue(dst, CloneEngineValue(f.GetValue(src), map));
                    else if (Serialized(f)) f.SetValue(dst, CloneValue(f.GetValue(src), f.FieldType, map, 0));
                }
            }
            if (src is Behaviour) ((Behaviour)dst).m_enabled = ((Behaviour)src).m_enabled;
            dst.AfterClone();
        }

        internal static bool Serialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return SerializableType(f.FieldType);
        }

        static bool SerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) { Type e = t.GetElementType(); return t.GetArrayRank() == 1 && !e.IsArray && !IsList(e) && SerializableType(e); }
            if (IsList(t)) { Type e = t.GetGenericArguments()[0]; return !e.IsArray && !IsList(e) && SerializableType(e); }
            if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.Assembly == s_engine) return t.IsValueType;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }
        internal static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        static object CloneValue(object v, Type ft, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            Object o = v as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            Array arr = v as Array;
            if (arr != null)
            {
                Type et = t.GetElementType();
                Array na = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++) na.SetValue(CloneValue(arr.GetValue(i), et, map, depth), i);
                return na;
            }
            if (IsList(t))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                Type et = t.GetGenericArguments()[0];
                foreach (object e in (IList)v) nl.Add(CloneValue(e, et, map, depth));
                return nl;
            }
            if (depth >= 7 || !SerializableType(t)) return null;
            object copy;
            try { copy = Activator.CreateInstance(t, true); }
            catch (Exception) { copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) f.SetValue(copy, CloneValue(f.GetValue(v), f.FieldType, map, depth + 1));
            return copy;
        }

        static object CloneEngineValue(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Array arr = v as Array;
            if (arr != null)
            {
                Array na = (Array)arr.Clone();
                for (int i = 0; i < na.Length; i++) { Object e = na.GetValue(i) as Object; Object m; if (e != null && map.TryGetValue(e, out m)) na.SetValue(m, i); }
                return na;
            }
            return v;
        }
    }
}
