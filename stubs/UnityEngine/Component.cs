// Stand-in for the Unity engine (UnityEngine.dll): Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;
        internal virtual void AfterClone() { }

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.m_transform; } }
        public override string name { get { return m_gameObject != null ? m_gameObject.name : m_name; } set { if (m_gameObject != null) m_gameObject.name = value; else m_name = value; } }
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
        public bool CompareTag(string t) { return m_gameObject.CompareTag(t); }
        /// <summary>Unity 4 form (GameObject.active).</summary>
        public bool active { get { return m_gameObject.active; } set { m_gameObject.active = value; } }

        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }

        // Unity 4 shortcut properties.
        public Collider collider { get { return m_gameObject.collider; } }
        public Renderer renderer { get { return m_gameObject.renderer; } }
        public Camera camera { get { return m_gameObject.camera; } }
        public Rigidbody rigidbody { get { return m_gameObject.GetComponent<Rigidbody>(); } }
        public ParticleSystem particleSystem { get { return m_gameObject.particleSystem; } }

        public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { m_gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        /// <summary>Setting it on an active, awoken MonoBehaviour calls OnEnable/OnDisable.</summary>
        public bool enabled { get { return m_enabled; } set { EngineHost.SetEnabled(this, value); } }
    }

    /// <summary>
    /// Scripts. The engine calls Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy and
    /// OnApplicationPause/Focus/Quit by method name (any access level), as Unity does.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// These are not Unity members. EngineHost sets m_awoken just before it sends Awake and
        /// m_started just before it sends Start, so each of those runs once, and Update and
        /// LateUpdate go only to scripts that have already started.
        /// </summary>
        internal bool m_awoken, m_started;


        public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return EngineHost.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return EngineHost.IsInvoking(this, methodName); }

        /// <summary>Runs the routine to its first yield now; it is resumed by EngineHost.Step.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator e = EngineHost.CallForEnumerator(this, methodName, value);
            return e == null ? null : EngineHost.StartCoroutine(this, e, methodName);
        }
        /// <summary>By name: stops only coroutines started by name (as Unity).</summary>
        public void StopCoroutine(string methodName) { EngineHost.StopCoroutines(this, c => c.m_methodName == methodName); }
        public void StopCoroutine(IEnumerator routine) { EngineHost.StopCoroutines(this, c => c.m_root == routine); }
        public void StopCoroutine(Coroutine routine) { EngineHost.StopCoroutines(this, c => c == routine); }
        public void StopAllCoroutines() { EngineHost.StopCoroutines(this, null); }
    }
}
