// Stand-in game server: finds the client's message classes (src/ProtoMessage) by their preset msgID and
// reads/fills them by member name, so handlers work with whatever classes the folder holds at build time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ProtoMessage;

namespace GameServer
{
    public static class Proto
    {
        static readonly Dictionary<int, Type> s_byId = new Dictionary<int, Type>();

        static Proto()
        {
            foreach (Type t in typeof(MID).Assembly.GetTypes())
            {
                if (t.Namespace != "ProtoMessage" || !t.IsClass || t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) continue;
                PropertyInfo p = t.GetProperty("msgID");
                if (p == null || p.PropertyType != typeof(MID)) continue;
                try
                {
                    int id = (int)(MID)p.GetValue(Activator.CreateInstance(t));
                    if (!s_byId.ContainsKey(id)) s_byId[id] = t;
                }
                catch (Exception) { }
            }
            // The launch-race ranking is asked for in its answer's class (RankNotice.RequestRank).
            s_byId[(int)MID.ReqOpenServiceRanking] = typeof(ResOpenServiceRankingMessage);
        }

        public static int Count { get { return s_byId.Count; } }

        /// <summary>Decodes the requests with this id in the class the client sends them in.</summary>
        public static void Register(int id, Type t) { s_byId[id] = t; }

        public static Type TypeOf(int id)
        {
            Type t;
            return s_byId.TryGetValue(id, out t) ? t : null;
        }

        public static object Decode(Type t, byte[] body)
        {
            using (var ms = new MemoryStream(body))
                return ProtoBuf.Serializer.NonGeneric.Deserialize(t, ms);
        }

        public static byte[] Encode(object msg)
        {
            using (var ms = new MemoryStream())
            {
                ProtoBuf.Serializer.NonGeneric.Serialize(ms, msg);
                return ms.ToArray();
            }
        }

        /// <summary>A new message of the class whose preset id is <paramref name="id"/>, or null when that class is not there yet.</summary>
        public static object New(MID id)
        {
            Type t = TypeOf((int)id);
            if (t == null) Program.Log("  (no message class with id " + id + " yet)");
            return t == null ? null : Activator.CreateInstance(t);
        }

        static PropertyInfo Prop(object o, string name)
        {
            Type t = o.GetType();
            return t.GetProperty(name) ?? t.GetProperties().FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public static object Get(object o, string name)
        {
            PropertyInfo p = o == null ? null : Prop(o, name);
            return p == null ? null : p.GetValue(o);
        }

        public static long Long(object o, string name) { object v = Get(o, name); return v == null ? 0 : Convert.ToInt64(v); }
        public static string Str(object o, string name) { return Get(o, name) as string ?? string.Empty; }

        /// <summary>Sets a member by name, converting numbers and enums; a list member gets the items added.</summary>
        public static void Set(object o, string name, object value)
        {
            PropertyInfo p = o == null ? null : Prop(o, name);
            if (p == null)
            {
                if (o != null) Program.Log("  (" + o.GetType().Name + " has no member " + name + ")");
                return;
            }
            if (!p.CanWrite)
            {
                var list = p.GetValue(o) as IList;
                if (list != null && value is IEnumerable)
                    foreach (object item in (IEnumerable)value) list.Add(item);
                return;
            }
            Type pt = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            if (value != null && !pt.IsInstanceOfType(value))
                value = pt.IsEnum ? Enum.ToObject(pt, value) : Convert.ChangeType(value, pt);
            p.SetValue(o, value);
        }

        /// <summary>A new instance of the member's class, stored in the member (a list member gets it added).</summary>
        public static object Child(object o, string name)
        {
            PropertyInfo p = o == null ? null : Prop(o, name);
            if (p == null) return null;
            Type pt = p.PropertyType;
            if (pt.IsGenericType && typeof(IList).IsAssignableFrom(pt))
            {
                object item = Activator.CreateInstance(pt.GetGenericArguments()[0]);
                ((IList)p.GetValue(o)).Add(item);
                return item;
            }
            object child = Activator.CreateInstance(pt);
            if (p.CanWrite) p.SetValue(o, child);
            return child;
        }

        /// <summary>One log line: the class and its non-empty members.</summary>
        public static string Describe(object o)
        {
            if (o == null) return "null";
            var sb = new StringBuilder(o.GetType().Name).Append('{');
            bool first = true;
            foreach (PropertyInfo p in o.GetType().GetProperties())
            {
                if (p.Name == "msgID" || p.GetIndexParameters().Length > 0) continue;
                object v = p.GetValue(o);
                if (v == null || (v is string && (string)v == "") || (v is IList && ((IList)v).Count == 0)) continue;
                if (v is IList) v = "[" + ((IList)v).Count + "]";
                else if (!(v is string) && !v.GetType().IsPrimitive && !v.GetType().IsEnum) v = "{..}";
                else if (v is ValueType && v.Equals(Activator.CreateInstance(v.GetType()))) continue;
                sb.Append(first ? "" : ", ").Append(p.Name).Append('=').Append(v);
                first = false;
            }
            return sb.Append('}').ToString();
        }
    }
}
