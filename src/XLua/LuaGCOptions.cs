/*
 * Numbers lua_gc's option codes by position from 0, so the member order must match Lua's.
 */
using UnityEngine;
using XLua;

namespace XLua
{
    public enum LuaGCOptions
    {
        LUA_GCSTOP,
        LUA_GCRESTART,
        LUA_GCCOLLECT,
        LUA_GCCOUNT,
        LUA_GCCOUNTB,
        LUA_GCSTEP,
        LUA_GCSETPAUSE,
        LUA_GCSETSTEPMUL,
    }
}
