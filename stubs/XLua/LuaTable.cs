// Stand-in for the xLua runtime's LuaTable (xLua is not served by a registry), over an NLua table.
using System;

namespace XLua
{
    public class LuaTable : IDisposable
    {
        readonly LuaEnv env;
        internal readonly NLua.LuaTable table;

        internal LuaTable(LuaEnv env, NLua.LuaTable table)
        {
            this.env = env;
            this.table = table;
        }

        public TValue Get<TValue>(string key)
        {
            return (TValue)env.Convert(table[key], typeof(TValue));
        }

        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            value = (TValue)env.Convert(table[key], typeof(TValue));
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            table[key] = LuaEnv.Unwrap(value);
        }

        /// <summary>Reads a dotted path such as "a.b.c" through nested tables.</summary>
        public T GetInPath<T>(string path)
        {
            return (T)env.Convert(table[path], typeof(T));
        }

        public T Cast<T>()
        {
            return (T)env.Convert(table, typeof(T));
        }

        public void SetMetaTable(LuaTable metaTable)
        {
            ((NLua.LuaFunction)env.lua["setmetatable"]).Call(table, metaTable.table);
        }

        public void Dispose()
        {
            table.Dispose();
        }
    }
}
