// Stand-in for the Unity engine (UnityEngine.dll): what a blank (placeholder) prefab carries as a serialized one
// does. Its scripts get the serializer's values before Awake (SerializedDefaults), and a bundle's parts list gives
// it the children and components that nobody looks up by path (ApplyParts). Not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Reflection.Emit;

namespace UnityEngine
{
    static class Prefabs
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static int s_depth;

        /// <summary>
        /// As the serializer leaves a script before Awake: a null serialized list or array is an empty one; on a blank
        /// object, a null serialized GameObject or component field that no line of the program assigns (so only the
        /// inspector can have set it) is a blank child named after the field (with that component).
        /// </summary>
        internal static void SerializedDefaults(MonoBehaviour mb, bool blank)
        {
            if (s_depth > 3) return;  // a script whose field holds the same script, and so on
            s_depth++;
            try
            {
                for (Type t = mb.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Members))
                    {
                        if (!Object.Serialized(f) || f.GetValue(mb) != null) continue;
                        Type ft = f.FieldType;
                        if (ft.IsArray) f.SetValue(mb, Array.CreateInstance(ft.GetElementType(), 0));
                        else if (Object.IsList(ft)) f.SetValue(mb, Activator.CreateInstance(ft));
                        else if (blank && (ft == typeof(GameObject) || EngineHost.Concrete(ft) != null || ft == typeof(Transform)) && !Assigned(f))
                        {
                            Transform child = mb.transform.Find(f.Name);
                            object v = child == null ? null : ft == typeof(GameObject) ? child.gameObject : ft == typeof(Transform) ? child : (object)child.GetComponent(ft);
                            if (v != null) f.SetValue(mb, v);
                        }
                    }
            }
            finally { s_depth--; }
        }

        // ---------------- fields the program assigns (stfld / ldflda outside constructors) ----------------
        static readonly Dictionary<Module, HashSet<int>> s_assigned = new Dictionary<Module, HashSet<int>>();
        static Dictionary<short, OpCode> s_opcodes;

        static bool Assigned(FieldInfo f)
        {
            HashSet<int> set;
            if (!s_assigned.TryGetValue(f.Module, out set)) s_assigned[f.Module] = set = Scan(f.Module);
            return set.Contains(f.MetadataToken);
        }

        static HashSet<int> Scan(Module module)
        {
            if (s_opcodes == null)
            {
                s_opcodes = new Dictionary<short, OpCode>();
                foreach (FieldInfo fi in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    OpCode op = (OpCode)fi.GetValue(null);
                    s_opcodes[op.Value] = op;
                }
            }
            HashSet<int> set = new HashSet<int>();
            Type[] types;
            try { types = module.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, x => x != null); }
            foreach (Type t in types)
                foreach (MethodInfo m in t.GetMethods(Members | BindingFlags.Static))
                {
                    MethodBody body = m.GetMethodBody();
                    byte[] il = body == null ? null : body.GetILAsByteArray();
                    if (il != null) Collect(m, il, set);
                }
            return set;
        }

        static void Collect(MethodInfo m, byte[] il, HashSet<int> set)
        {
            for (int i = 0; i < il.Length;)
            {
                OpCode op;
                short code = il[i] == 0xFE && i + 1 < il.Length ? (short)(0xFE00 | il[i + 1]) : il[i];
                if (!s_opcodes.TryGetValue(code, out op)) return;
                i += op.Size;
                if ((op == OpCodes.Stfld || op == OpCodes.Ldflda) && i + 4 <= il.Length)
                {
                    int token = BitConverter.ToInt32(il, i);
                    try
                    {
                        FieldInfo f = m.Module.ResolveField(token, m.DeclaringType.IsGenericType ? m.DeclaringType.GetGenericArguments() : null,
                            m.IsGenericMethod ? m.GetGenericArguments() : null);
                        if (f.Module == m.Module) set.Add(f.MetadataToken);
                    }
                    catch (Exception) { }
                }
                switch (op.OperandType)
                {
                    case OperandType.InlineNone: break;
                    case OperandType.ShortInlineBrTarget: case OperandType.ShortInlineI: case OperandType.ShortInlineVar: i += 1; break;
                    case OperandType.InlineVar: i += 2; break;
                    case OperandType.InlineI8: case OperandType.InlineR: i += 8; break;
                    case OperandType.InlineSwitch: i += 4 + 4 * (i + 4 <= il.Length ? BitConverter.ToInt32(il, i) : 0); break;
                    default: i += 4; break;
                }
            }
        }

        // ---------------- parts lists ----------------
        /// <summary>
        /// Applies a prefab's parts list (the TextAsset "&lt;prefab&gt;.parts" of its blank bundle): one line per child, in
        /// order: its path ("." for the prefab itself), then the components to add in order, each followed by the
        /// starting values of its members (name=value: a number, true/false, x,y,z, text, @path for an object of the
        /// prefab, @a,@b for a list of them); values before any component are the object's own (layer=10), and
        /// Transform names its transform, which is there already (Transform localPosition=x,y,z). The word
        /// rows marks a container whose children are the rows the game puts there: a lookup makes none under it.
        /// Lines starting with # are comments.
        /// </summary>
        internal static void ApplyParts(GameObject root, string text)
        {
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                Transform t = w[0] == "." ? root.transform : root.transform.Find(w[0]);
                if (t == null) { Debug.LogWarning("Parts of " + root.name + ": no place for " + w[0]); continue; }
                object target = t.gameObject;
                for (int i = 1; i < w.Length; i++)
                {
                    int eq = w[i].IndexOf('=');
                    if (w[i] == "rows") t.m_gameObject.m_rowsOnly = true;
                    else if (eq < 0)
                    {
                        Type ct = TypeNamed(w[i]);
                        if (ct == null) Debug.LogWarning("Parts of " + root.name + ": no component " + w[i]);
                        else target = ct == typeof(Transform) ? (object)t : t.gameObject.AddComponent(ct);
                    }
                    else if (target != null && !Set(target, w[i].Substring(0, eq), w[i].Substring(eq + 1), root))
                        Debug.LogWarning("Parts of " + root.name + ": can't set " + w[i] + " on " + target);
                }
            }
        }

        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        static Type TypeNamed(string name)
        {
            Type t;
            if (s_types.TryGetValue(name, out t)) return t;
            t = typeof(Object).Assembly.GetType("UnityEngine." + name);
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) if (t == null) t = a.GetType(name);
            return s_types[name] = t != null && typeof(Component).IsAssignableFrom(t) ? t : null;
        }

        static bool Set(object target, string member, string value, GameObject root)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, Members);
                if (f != null) { object v = Value(f.FieldType, value, root); if (v == null) return false; f.SetValue(target, v); return true; }
                PropertyInfo p = t.GetProperty(member, Members);
                if (p != null && p.CanWrite) { object v = Value(p.PropertyType, value, root); if (v == null) return false; p.SetValue(target, v, null); return true; }
            }
            return false;
        }

        static object Value(Type type, string s, GameObject root)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            if (type == typeof(string)) return s;
            if (type.IsEnum) return Enum.Parse(type, s);
            if (type == typeof(Vector3) || type == typeof(Vector2))
            {
                string[] p = s.Split(',');
                float[] v = new float[3];
                for (int i = 0; i < p.Length && i < 3; i++) v[i] = float.Parse(p[i], inv);
                return type == typeof(Vector3) ? (object)new Vector3(v[0], v[1], v[2]) : new Vector2(v[0], v[1]);
            }
            if (type.IsPrimitive) return Convert.ChangeType(s, type, inv);
            Type element = type.IsArray ? type.GetElementType() : Object.IsList(type) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                string[] p = s.Split(',');
                IList list = type.IsArray ? Array.CreateInstance(element, p.Length) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < p.Length; i++)
                {
                    object e = Value(element, p[i], root);
                    if (type.IsArray) list[i] = e; else list.Add(e);
                }
                return list;
            }
            if (s.StartsWith("@") && (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
            {
                Transform t = s == "@." ? root.transform : root.transform.Find(s.Substring(1));
                if (t == null) return null;
                return type == typeof(GameObject) ? (object)t.gameObject : type == typeof(Transform) ? t : t.gameObject.GetComponent(type);
            }
            return null;
        }
    }
}
