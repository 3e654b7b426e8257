// Stand-in for the xLua runtime's LuaEnv (xLua is not served by a registry): the Lua text is handed
// on to NLua (Lua 5.4). Scripts reach C# types through CS.Namespace.Type, as under xLua.
using System;
using System.Reflection;

namespace XLua
{
    public class LuaEnv : IDisposable
    {
        internal readonly NLua.Lua lua;

        public LuaTable Global { get; }

        // CS.A.B resolves to the C# type A.B (loading its assembly into NLua first), else to a deeper namespace table.
        const string csBootstrap = @"
local import_type, load_assembly, assembly_of = luanet.import_type, luanet.load_assembly, __xlua_assembly_of
__xlua_assembly_of = nil
local function ns(path)
    return setmetatable({}, { __index = function(t, k)
        local full = path and (path .. '.' .. k) or k
        local ty = import_type(full)
        if ty == nil then
            local asm = assembly_of(full)
            if asm then load_assembly(asm); ty = import_type(full) end
        end
        ty = ty or ns(full)
        rawset(t, k, ty)
        return ty
    end })
end
CS = ns(nil)";

        public LuaEnv()
        {
            lua = new NLua.Lua();
            lua.LoadCLRPackage();
            lua.RegisterFunction("__xlua_assembly_of", typeof(LuaEnv).GetMethod(nameof(AssemblyOf), BindingFlags.NonPublic | BindingFlags.Static));
            lua.DoString(csBootstrap, "xlua_cs");
            Global = new LuaTable(this, (NLua.LuaTable)lua.DoString("return _G")[0]);
        }

        static string AssemblyOf(string fullName)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                if (!asm.IsDynamic && asm.GetType(fullName) != null)
                    return asm.FullName;
            return null;
        }

        /// <summary>Runs a chunk; with env, the chunk sees env as its globals (_ENV).</summary>
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            if (env == null)
                return Wrap(lua.DoString(chunk, chunkName));
            var loaded = ((NLua.LuaFunction)lua["load"]).Call(chunk, chunkName, "t", env.table);
            var fn = loaded[0] as NLua.LuaFunction;
            if (fn == null)
                throw new Exception(loaded.Length > 1 ? loaded[1] as string : "load failed: " + chunkName);
            return Wrap(fn.Call());
        }

        public LuaTable NewTable()
        {
            return new LuaTable(this, (NLua.LuaTable)lua.DoString("return {}")[0]);
        }

        /// <summary>Called each frame by the owner: lets Lua's collector take a step.</summary>
        public void Tick()
        {
            lua.State.GarbageCollector(KeraLua.LuaGC.Step, 0);
        }

        public void Dispose()
        {
            lua.Dispose();
        }

        internal object[] Wrap(object[] values)
        {
            if (values == null)
                return null;
            for (int i = 0; i < values.Length; i++)
                values[i] = Wrap(values[i]);
            return values;
        }

        internal object Wrap(object value)
        {
            if (value is NLua.LuaTable t)
                return new LuaTable(this, t);
            if (value is NLua.LuaFunction f)
                return new LuaFunction(this, f);
            return value;
        }

        internal static object Unwrap(object value)
        {
            if (value is LuaTable t)
                return t.table;
            if (value is LuaFunction f)
                return f.function;
            return value;
        }

        /// <summary>Turns a value from Lua into the C# type asked for (numbers, enums, tables, functions to delegates).</summary>
        internal object Convert(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            value = Wrap(value);
            if (type.IsInstanceOfType(value))
                return value;
            if (value is LuaFunction f && typeof(Delegate).IsAssignableFrom(type))
                return f.ToDelegate(type);
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum)
                return Enum.ToObject(target, value);
            return System.Convert.ChangeType(value, target);
        }
    }
}
