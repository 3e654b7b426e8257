/*
 * Mirrors Lua's C type tags and thread status codes as enums, and the shape of a C function Lua
 * can call: it takes the state pointer and returns the number of results it pushed.
 */
using System;

namespace XLua
{
    public enum LuaTypes
    {
        /// <summary>
        /// LuaTypes members are listed out of order but carry Lua's own numbers, so a cast value
        /// matches what lua_type returns.
        /// </summary>
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TBOOLEAN = 1,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
        LUA_TLIGHTUSERDATA = 2,
    }

    public enum LuaThreadStatus
    {
        LUA_RESUME_ERROR = -1,
        LUA_OK = 0,
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5,
    }
}

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);
}
