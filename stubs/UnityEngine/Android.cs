// Stand-in for the Unity engine (UnityEngine.dll): AndroidJavaObject / AndroidJavaClass. There is no Java side:
// every call goes to AndroidJavaObject.Handler, which the host or an SDK stand-in may set.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>
        /// Not a Unity member. Receives every Java call: (className, method, args, returnType) → result.
        /// method is the Java method name; "&lt;init&gt;" for a constructor, "get:NAME"/"set:NAME" for a field
        /// (static or not). returnType is typeof(void) for calls without a result. When null (the default),
        /// or when it returns null, a call does nothing and returns default(T), except that a call whose
        /// result type is AndroidJavaObject returns a blank object (className "owner.method") so chained
        /// calls keep doing nothing.
        /// </summary>
        public static Func<string, string, object[], Type, object> Handler;

        internal string m_className;
        internal AndroidJavaObject(string className, bool noInit) { m_className = className; }
        public AndroidJavaObject(string className, params object[] args) : this(className, true) { Dispatch<object>("<init>", args, typeof(void)); }

        T Dispatch<T>(string method, object[] args, Type rt)
        {
            object r = null;
            Func<string, string, object[], Type, object> h = Handler;
            if (h != null) r = h(m_className, method, args ?? new object[0], rt);
            if (r == null)
            {
                if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(m_className + "." + method, true);
                return default(T);
            }
            if (r is T) return (T)r;
            try { return (T)Convert.ChangeType(r, typeof(T)); } catch (Exception) { return default(T); }
        }

        public void Call(string methodName, params object[] args) { Dispatch<object>(methodName, args, typeof(void)); }
        public T Call<T>(string methodName, params object[] args) { return Dispatch<T>(methodName, args, typeof(T)); }
        public void CallStatic(string methodName, params object[] args) { Dispatch<object>(methodName, args, typeof(void)); }
        public T CallStatic<T>(string methodName, params object[] args) { return Dispatch<T>(methodName, args, typeof(T)); }
        public T Get<T>(string fieldName) { return Dispatch<T>("get:" + fieldName, null, typeof(T)); }
        public void Set<T>(string fieldName, T val) { Dispatch<object>("set:" + fieldName, new object[] { val }, typeof(void)); }
        public T GetStatic<T>(string fieldName) { return Dispatch<T>("get:" + fieldName, null, typeof(T)); }
        public void SetStatic<T>(string fieldName, T val) { Dispatch<object>("set:" + fieldName, new object[] { val }, typeof(void)); }
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public IntPtr GetRawClass() { return IntPtr.Zero; }
        public void Dispose() { }
        public override string ToString() { return m_className; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }
}
