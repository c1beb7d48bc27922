// Stands in for the game's login and game server (a plain stand-in; no game rules rebuilt).
// Which message class goes with which id, protobuf encoding, and the generic reply.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;
using ProtoBuf.Meta;

namespace GameServerStandIn
{
    using proto.new_message;

    /// <summary>Id → class: the message_id member MSG_ID_X pairs with the class c2s_X / s2c_X / X
    /// (case-insensitive); messages.txt lists the ids whose names do not pair.</summary>
    public class MessageMap
    {
        readonly Dictionary<int, string> names = new Dictionary<int, string>();
        readonly Dictionary<int, Type> classes = new Dictionary<int, Type>();

        public MessageMap(string overrides)
        {
            var byName = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            Type[] all;
            try { all = typeof(message_id).Assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
            foreach (var t in all)
                if (t.Namespace == "proto.new_message" && t.IsClass && t.IsDefined(typeof(ProtoContractAttribute), false))
                    byName[t.Name] = t;
            foreach (message_id v in Enum.GetValues(typeof(message_id)))
            {
                string n = v.ToString(), s = n.StartsWith("MSG_ID_") ? n.Substring(7) : n;
                names[(int)v] = n;
                Type t;
                if (byName.TryGetValue("c2s_" + s, out t) || byName.TryGetValue("s2c_" + s, out t) || byName.TryGetValue(s, out t))
                    classes[(int)v] = t;
            }
            if (!File.Exists(overrides)) return;
            foreach (var line in File.ReadAllLines(overrides))
            {
                var f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                Type t;
                if (f.Length < 2 || f[0].StartsWith("#")) continue;
                // A full name points at a class of another namespace (the old google_proto tree).
                if (byName.TryGetValue(f[1], out t) || (t = typeof(message_id).Assembly.GetType(f[1])) != null) classes[int.Parse(f[0])] = t;
                else ServerLog.Line("messages.txt: no class " + f[1]);
            }
        }

        public Type Class(int id)
        {
            Type t;
            return classes.TryGetValue(id, out t) ? t : null;
        }

        public string Name(int id)
        {
            var t = Class(id);
            string n;
            return t != null ? t.Name : names.TryGetValue(id, out n) ? n : "(unknown id)";
        }

        /// <summary>A request gets a reply when its id names a request and the next id names a response
        /// (2656 ClientGameReady is followed by a request, so it gets none).</summary>
        public bool HasReply(int id)
        {
            string a, b;
            if (!names.TryGetValue(id, out a) || !names.TryGetValue(id + 1, out b)) return false;
            b = b.ToLowerInvariant();
            return a.ToLowerInvariant().Contains("request") && (b.Contains("respon") || b.Contains("repon"));
        }

        public object Decode(int id, byte[] body)
        {
            var t = Class(id);
            if (t == null) return null;
            try { return RuntimeTypeModel.Default.Deserialize(new MemoryStream(body), null, t); }
            catch (Exception e) { ServerLog.Line("cannot decode " + t.Name + ": " + e.Message); return null; }
        }

        public byte[] Encode(object msg)
        {
            if (msg == null) return new byte[0];
            Complete(msg, 0);
            var ms = new MemoryStream();
            try { RuntimeTypeModel.Default.Serialize(ms, msg); }
            catch (Exception e) { ServerLog.Line("cannot encode " + msg.GetType().Name + ": " + e.Message); return new byte[0]; }
            return ms.ToArray();
        }

        static IEnumerable<PropertyInfo> Fields(Type t)
        {
            return t.GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                                                && p.IsDefined(typeof(ProtoMemberAttribute), false));
        }

        /// <summary>The reply of the next id: the request's same-named fields copied over, error codes
        /// left 0 (success), every string, list and sub-message present.</summary>
        public object Generic(int id, object req)
        {
            var t = Class(id + 1);
            if (t == null) return null;
            object r = Activator.CreateInstance(t);
            if (req != null)
            {
                var from = Fields(req.GetType()).ToDictionary(p => p.Name);
                foreach (var p in Fields(t))
                {
                    PropertyInfo q;
                    if (!from.TryGetValue(p.Name, out q)) continue;
                    object v = q.GetValue(req, null);
                    try
                    {
                        if (v == null || p.PropertyType.IsAssignableFrom(q.PropertyType)) p.SetValue(r, v, null);
                        else if (v is IConvertible && !p.PropertyType.IsEnum && p.PropertyType.IsPrimitive)
                            p.SetValue(r, Convert.ChangeType(v, p.PropertyType), null);
                    }
                    catch (Exception) { }
                }
            }
            return r;
        }

        /// <summary>Fills what is null, so a handler that reads a sub-message or string finds one.</summary>
        public static void Complete(object msg, int depth)
        {
            if (msg == null || depth > 3) return;
            foreach (var p in Fields(msg.GetType()))
            {
                var t = p.PropertyType;
                object v = p.GetValue(msg, null);
                if (v == null)
                {
                    if (t == typeof(string)) v = "";
                    else if (t.IsClass && t.GetConstructor(Type.EmptyTypes) != null &&
                             (typeof(IList).IsAssignableFrom(t) || t.IsDefined(typeof(ProtoContractAttribute), false)))
                        v = Activator.CreateInstance(t);
                    if (v == null) continue;
                    p.SetValue(msg, v, null);
                }
                var list = v as IList;
                if (list != null) { foreach (var e in list) Complete(e, depth + 1); }
                else if (t.IsDefined(typeof(ProtoContractAttribute), false)) Complete(v, depth + 1);
            }
        }
    }
}
