/*
 * Declares small sample types; ICalc and TestEnum are marked with LuaCallCSharp so Lua can call
 * them through xLua.
 */
using UnityEngine;
using XLua;

namespace Tutorial
{
    [LuaCallCSharp(GenFlag.No)]
    public interface ICalc
    {
        int add(int a, int b);
    }

    public struct Param1
    {
        public int x;
        public string y;
    };

    [LuaCallCSharp(GenFlag.No)]
    public enum TestEnum
    {
        E1,
        E2,
    };
}
