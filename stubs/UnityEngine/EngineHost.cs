// Stand-in for the Unity engine (UnityEngine.dll): EngineHost is NOT a Unity type. It is the one entry
// point for the program that hosts the game code (the role the Unity player plays on a device).
//
//   Settings (set before the first Step):  EngineHost.dataPath, streamingAssetsPath, persistentDataPath,
//     resourcesPath (default <dataPath>/Resources), deviceUniqueIdentifier, deviceModel,
//     systemLanguage, internetReachability; Screen.SetResolution(w, h, full) for the screen size.
//   Frame:  EngineHost.Step(float deltaTime) advances Time, then runs: WaitForFixedUpdate coroutines, Start
//     (for scripts not yet started), Update, due Invoke/InvokeRepeating, coroutines (null, WaitForSeconds,
//     WWW, AsyncOperation, nested), LateUpdate, WaitForEndOfFrame coroutines, pending Destroy, scene loads.
//   Application events:  SendApplicationPause(bool), SendApplicationFocus(bool), Quit() (OnApplicationQuit,
//     PlayerPrefs saved, quitRequested = true; Application.Quit() does the same at the end of the frame).
//   Input:  mousePosition, SetMouseButton(button, pressed), touches, SetAxis(name, value); the
//     GetMouseButtonDown/Up edges are computed at each Step from the state at the previous Step;
//     Step(deltaTime, input) runs input right after they are (OnMouse* messages, UI events);
//     touched: the object under the finger, which Physics.Raycast prefers when its ray crosses it;
//     touchedCovers: it is a UI widget, which covers what lies behind it (a raycast meets it or nothing).
//   Hooks:  sceneLoader(name, additive) is called when Application.LoadLevel* completes (scenes are not
//     built by the engine; LoadLevel first destroys the scene objects not marked DontDestroyOnLoad);
//     placeholderType(bundleOrNull, assetName) picks the placeholder type for an untyped load of a missing
//     asset (default GameObject). Android calls: AndroidJavaObject.Handler.
//   Scene building: AddComponent on an active object runs Awake/OnEnable at once (as Unity does); to build
//     a boot scene before any Awake, make its root inactive and SetActive(true) when done; SerializedDefaults
//     gives a scene script the serializer's values (blank prefabs' scripts get them by themselves, Prefabs.cs).
//   Instantiate copies what Unity serializes: public / [SerializeField] fields of serializable types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        // ---------------- settings ----------------
        public static string dataPath { get; set; } = "";
        public static string streamingAssetsPath { get; set; } = "";
        public static string persistentDataPath { get; set; } = "";
        static string s_resourcesPath;
        public static string resourcesPath { get { return s_resourcesPath ?? System.IO.Path.Combine(dataPath ?? "", "Resources"); } set { s_resourcesPath = value; } }
        public static string deviceUniqueIdentifier { get; set; } = "00000000-0000-0000-0000-000000000000";
        public static string deviceModel { get; set; } = "StandIn Device";
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static Action<string, bool> sceneLoader { get; set; }
        public static Func<string, string, Type> placeholderType { get; set; }
        public static bool quitRequested { get; private set; }

        // ---------------- input ----------------
        public static Vector3 mousePosition { get { return Input.s_mousePosition; } set { Input.s_mousePosition = value; } }
        public static void SetMouseButton(int button, bool pressed) { if (button >= 0 && button < 3) Input.s_held[button] = pressed; }
        public static Touch[] touches { get { return Input.s_touches; } set { Input.s_touches = value ?? new Touch[0]; } }
        public static void SetAxis(string axisName, float value) { Input.s_axes[axisName] = value; }
        /// <summary>What the player sees under the finger (the blank world draws nothing and puts many objects at one
        /// spot): a Physics.Raycast that crosses its collider hits it rather than the nearest one.</summary>
        public static GameObject touched { get; set; }
        /// <summary>The object under the finger is a widget of the UI, which covers what lies behind it: a Physics.Raycast
        /// meets it or nothing.</summary>
        public static bool touchedCovers { get; set; }

        // ---------------- scene building ----------------
        /// <summary>What the serializer gives a scene's script before Awake (a null list or array is empty): for the
        /// scene objects the host builds. Scripts on blank objects get it (and their inspector fields) by themselves.</summary>
        public static void SerializedDefaults(MonoBehaviour mb) { if (mb != null) Prefabs.SerializedDefaults(mb, false); }

        // ---------------- registry ----------------
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static bool s_dirty, s_inStep, s_quitPending;

        internal static void RegisterObject(GameObject go) { s_objects.Add(go); }
        internal static void RegisterBehaviour(MonoBehaviour mb) { s_behaviours.Add(mb); }
        internal static void ObjectsDirty() { s_dirty = true; }
        internal static List<GameObject> SceneObjects()
        {
            if (s_dirty) { s_objects.RemoveAll(g => g.m_destroyed); s_behaviours.RemoveAll(b => b.m_destroyed); s_dirty = false; }
            return s_objects;
        }

        internal static Component CreateComponent(Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || type.ContainsGenericParameters)
            {
                Debug.LogError("AddComponent: '" + type + "' is not a component type that can be added.");
                return null;
            }
            try { return (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        /// <summary>The type a placeholder adds for a requested component type, or null if none can be added.</summary>
        internal static Type Concrete(Type t)
        {
            if (t == typeof(Collider)) return typeof(BoxCollider);
            if (t == typeof(Renderer)) return typeof(MeshRenderer);
            if (t == null || t.IsAbstract || t.IsInterface || !typeof(Component).IsAssignableFrom(t) || t.ContainsGenericParameters) return null;
            if (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform)) return null;
            return t;
        }

        internal static Transform MakePlaceholderChild(Transform parent, string name)
        {
            GameObject go = new GameObject(name, parent.m_gameObject.m_inScene);
            go.m_placeholder = true; go.m_layer = parent.m_gameObject.m_layer;
            go.m_transform.m_parent = parent; parent.m_children.Add(go.m_transform);
            return go.m_transform;
        }

        /// <summary>A blank asset standing for a missing one: a placeholder GameObject (not in the scene) or a blank Texture2D, Sprite, AudioClip, Font, Material, TextAsset.</summary>
        internal static Object MakePlaceholderAsset(Type type, string name)
        {
            if (type == null || type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name, false);
                go.m_placeholder = true;
                if (type == null || type == typeof(Object) || type == typeof(GameObject)) return go;
                return type == typeof(Transform) ? go.transform : go.GetComponent(type);
            }
            Object o;
            if (type == typeof(Texture) || type == typeof(Texture2D)) o = new Texture2D(2, 2);
            else if (type == typeof(Sprite)) o = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
            else if (type == typeof(Material)) o = new Material(Shader.Find("Diffuse"));
            else if (type == typeof(Shader)) return Shader.Find(name);
            else if (type == typeof(TextAsset)) o = new TextAsset("");
            else if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
            {
                try { o = (Object)Activator.CreateInstance(type, true); } catch (Exception) { return null; }
            }
            else return null;
            o.name = name;
            return o;
        }

        // ---------------- messages ----------------
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
        static MethodInfo[] Lookup(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> d;
            if (!s_methods.TryGetValue(type, out d)) s_methods[type] = d = new Dictionary<string, MethodInfo[]>();
            MethodInfo[] r;
            if (d.TryGetValue(name, out r)) return r;
            MethodInfo m0 = null, m1 = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && (m0 == null || m1 == null); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 && m0 == null) m0 = m; else if (n == 1 && m1 == null) m1 = m;
                }
            r = m0 == null && m1 == null ? null : new[] { m0, m1 };
            d[name] = r;
            return r;
        }

        /// <summary>Calls a method by name on the script (with one argument if hasArg and it takes one); false if it has none.</summary>
        internal static bool Send(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
        {
            return Call(mb, name, arg, hasArg, out _);
        }
        static bool Call(MonoBehaviour mb, string name, object arg, bool hasArg, out object ret)
        {
            ret = null;
            MethodInfo[] ms = Lookup(mb.GetType(), name);
            if (ms == null) return false;
            MethodInfo m = hasArg ? (ms[1] ?? ms[0]) : ms[0];
            if (m == null) return false;
            try
            {
                ret = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (ret is IEnumerator && m.ReturnType == typeof(IEnumerator) && name != "Awake" && !s_inCallForEnumerator) StartCoroutine(mb, (IEnumerator)ret, null);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": " + e.Message); }
            return true;
        }
        static bool s_inCallForEnumerator;
        internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string name, object value)
        {
            object ret; bool found;
            s_inCallForEnumerator = true;
            try { found = Call(mb, name, value, value != null, out ret); } finally { s_inCallForEnumerator = false; }
            if (!found || !(ret is IEnumerator)) { Debug.LogError("Coroutine '" + name + "' couldn't be started!"); return null; }
            return (IEnumerator)ret;
        }

        // ---------------- life cycle ----------------
        internal static void Awaken(MonoBehaviour mb, bool enable)
        {
            if (mb.m_destroyed) return;
            if (!mb.m_awoken) { mb.m_awoken = true; Send(mb, "Awake"); }
            if (enable && mb.m_enabled && !mb.m_destroyed && mb.m_gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }
        /// <summary>The object just became active in the hierarchy: Awake (first time) and OnEnable down the tree.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && go.activeInHierarchy) Awaken(mb, true);
            }
            foreach (Transform ch in go.m_transform.m_children.ToArray())
                if (ch.m_gameObject.m_activeSelf && ch.m_gameObject.activeInHierarchy) Activate(ch.m_gameObject);
        }
        /// <summary>The object just became inactive: OnDisable down the tree; its coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_destroyed) continue;
                if (mb.m_awoken && mb.m_enabled) Send(mb, "OnDisable");
                StopCoroutines(mb, null);
            }
            foreach (Transform ch in go.m_transform.m_children.ToArray()) if (ch.m_gameObject.m_activeSelf) Deactivate(ch.m_gameObject);
        }
        internal static void SetEnabled(Behaviour b, bool v)
        {
            if (b.m_enabled == v) return;
            b.m_enabled = v;
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.m_destroyed || mb.m_gameObject == null || !mb.m_gameObject.activeInHierarchy) return;
            if (!mb.m_awoken) Awaken(mb, false);
            Send(mb, v ? "OnEnable" : "OnDisable");
        }
        internal static void ComponentGone(Component c, bool wasActive)
        {
            if (c.m_destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (wasActive && mb.m_awoken && mb.m_enabled) Send(mb, "OnDisable");
                if (mb.m_awoken) Send(mb, "OnDestroy");
                CancelInvoke(mb, null);
                StopCoroutines(mb, null);
            }
            c.m_destroyed = true;
            s_dirty = true;
        }
        static bool Live(MonoBehaviour mb) { return !mb.m_destroyed && mb.m_enabled && mb.m_awoken && mb.m_gameObject.activeInHierarchy; }

        // ---------------- destroy queue ----------------
        struct Pending { public Object obj; public float due; }
        static readonly List<Pending> s_destroy = new List<Pending>();
        internal static void QueueDestroy(Object o, float t) { s_destroy.Add(new Pending { obj = o, due = Time.time + Math.Max(0f, t) }); }
        static void RunDestroys()
        {
            if (s_destroy.Count == 0) return;
            List<Pending> now = s_destroy.FindAll(p => p.due <= Time.time);
            s_destroy.RemoveAll(p => p.due <= Time.time);
            foreach (Pending p in now) Object.DestroyNow(p.obj);
        }

        // ---------------- invokes ----------------
        class InvokeEntry { public MonoBehaviour mb; public string name; public float due, rate; }
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            s_invokes.Add(new InvokeEntry { mb = mb, name = name, due = Time.time + Math.Max(0f, time), rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name) { s_invokes.RemoveAll(e => e.mb == (object)mb && (name == null || e.name == name)); }
        internal static bool IsInvoking(MonoBehaviour mb, string name) { return s_invokes.Exists(e => e.mb == (object)mb && (name == null || e.name == name)); }
        static void RunInvokes()
        {
            List<InvokeEntry> due = s_invokes.FindAll(e => e.due <= Time.time);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (InvokeEntry e in due)
            {
                if (!s_invokes.Contains(e)) continue;
                if (e.mb.m_destroyed) { s_invokes.Remove(e); continue; }
                if (e.rate < 0) s_invokes.Remove(e);
                else e.due = e.rate > 0 ? e.due + e.rate : Time.time + 1e-6f;
                if (!Send(e.mb, e.name)) Debug.LogError("Trying to Invoke method: " + e.mb.GetType().Name + "." + e.name + " couldn't be called.");
            }
        }

        // ---------------- coroutines ----------------
        enum Phase { Fixed, Update, End }
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (mb.m_gameObject == null || !mb.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_owner = mb, m_root = routine, m_methodName = methodName };
            co.m_stack.Push(routine);
            s_coroutines.Add(co);
            Advance(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in s_coroutines) if (c.m_owner == (object)mb && (which == null || which(c))) c.m_done = true;
        }
        static void Advance(Coroutine co)
        {
            while (!co.m_done)
            {
                IEnumerator top = co.m_stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.m_done = true; return; }
                if (co.m_done) return;
                if (!moved)
                {
                    co.m_stack.Pop();
                    if (co.m_stack.Count == 0) { co.m_done = true; return; }
                    continue;
                }
                object y = top.Current;
                co.m_yieldFrame = Time.frameCount;
                co.m_wait = y;
                if (y is IEnumerator) { co.m_stack.Push((IEnumerator)y); continue; }
                if (y is Coroutine && ((Coroutine)y).m_done) continue;
                if (y is WaitForSeconds) co.m_until = Time.time + ((WaitForSeconds)y).m_Seconds;
                return;
            }
        }
        static bool Ready(Coroutine co, Phase phase)
        {
            object w = co.m_wait;
            if (w is WaitForEndOfFrame) return phase == Phase.End;
            if (w is WaitForFixedUpdate) return phase == Phase.Fixed && Time.frameCount > co.m_yieldFrame;
            if (phase != Phase.Update) return false;
            if (w is Coroutine) return ((Coroutine)w).m_done;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is WaitForSeconds) return Time.time >= co.m_until && Time.frameCount > co.m_yieldFrame;
            return Time.frameCount > co.m_yieldFrame;
        }
        static void RunCoroutines(Phase phase)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (co.m_done) continue;
                if (co.m_owner.m_destroyed) { co.m_done = true; continue; }
                if (Ready(co, phase)) Advance(co);
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        // ---------------- scenes ----------------
        static readonly List<KeyValuePair<string, AsyncOperation>> s_loads = new List<KeyValuePair<string, AsyncOperation>>();
        internal static AsyncOperation QueueLoad(string name, bool additive)
        {
            AsyncOperation op = new AsyncOperation { m_additive = additive };
            s_loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }
        static void RunLoads()
        {
            while (s_loads.Count > 0)
            {
                var l = s_loads[0]; s_loads.RemoveAt(0);
                if (!l.Value.m_additive)
                    foreach (GameObject go in SceneObjects().ToArray())
                        if (!go.m_destroyed && go.m_transform.m_parent == null && !go.m_dontDestroyOnLoad) go.DestroyTree();
                if (sceneLoader != null) sceneLoader(l.Key, l.Value.m_additive);
                l.Value.m_isDone = true; l.Value.m_progress = 1f;
            }
        }

        // ---------------- frame ----------------
        /// <summary>Advances one frame of deltaTime seconds (scaled by Time.timeScale for Time.time/deltaTime).</summary>
        public static void Step(float deltaTime) { Step(deltaTime, null); }
        /// <summary>As Step(deltaTime), with input run once after the frame's input is read and before Start/Update:
        /// where the player delivers OnMouse* messages and the UI its events (an exception there is logged).</summary>
        public static void Step(float deltaTime, Action input)
        {
            if (s_inStep) throw new InvalidOperationException("EngineHost.Step is not reentrant");
            s_inStep = true;
            try
            {
                Time.Advance(Math.Max(0f, deltaTime));
                Input.BeginFrame();
                if (input != null)
                {
                    try { input(); }
                    catch (Exception e) { Debug.LogException(e); }
                }
                RunCoroutines(Phase.Fixed);
                MonoBehaviour[] snap = SceneObjectsAndBehaviours();
                foreach (MonoBehaviour mb in snap) if (!mb.m_started && Live(mb)) { mb.m_started = true; Send(mb, "Start"); }
                foreach (MonoBehaviour mb in snap) if (mb.m_started && Live(mb)) Send(mb, "Update");
                RunInvokes();
                RunCoroutines(Phase.Update);
                foreach (MonoBehaviour mb in snap) if (mb.m_started && Live(mb)) Send(mb, "LateUpdate");
                RunCoroutines(Phase.End);
                RunDestroys();
                RunLoads();
            }
            finally { s_inStep = false; }
            if (s_quitPending) { s_quitPending = false; Quit(); }
        }
        static MonoBehaviour[] SceneObjectsAndBehaviours() { SceneObjects(); return s_behaviours.ToArray(); }

        static void Broadcast(string name, object arg, bool hasArg)
        {
            foreach (MonoBehaviour mb in SceneObjectsAndBehaviours())
                if (!mb.m_destroyed && mb.m_awoken && mb.m_gameObject.activeInHierarchy) Send(mb, name, arg, hasArg);
        }
        public static void SendApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused, true); }
        public static void SendApplicationFocus(bool focused) { Broadcast("OnApplicationFocus", focused, true); }
        /// <summary>Sends OnApplicationQuit to the active scripts, saves PlayerPrefs and sets quitRequested.</summary>
        public static void Quit()
        {
            if (quitRequested) return;
            quitRequested = true;
            Broadcast("OnApplicationQuit", null, false);
            PlayerPrefs.Save();
        }
        internal static void RequestQuit() { if (s_inStep) s_quitPending = true; else Quit(); }
    }

    // ---------------- yield instructions ----------------
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_root;
        internal string m_methodName;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal float m_until;
        internal int m_yieldFrame;
        internal bool m_done;
        internal Coroutine() { }
    }
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_isDone, m_additive;
        internal float m_progress;
        public bool isDone { get { return m_isDone; } }
        public float progress { get { return m_progress; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
