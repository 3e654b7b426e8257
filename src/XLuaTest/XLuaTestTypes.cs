/*
 * Declares sample enums, structs, delegates and an interface that exercise xLua's marshalling.
 * They cover types Lua calls, value types marked with GCOptimize, and delegate and interface
 * shapes through which C# calls Lua functions.
 */
using System;
using UnityEngine;
using XLua;

namespace XLuaTest
{
    [LuaCallCSharp(GenFlag.No)]
    public enum MyEnum
    {
        E1,
        E2,
    }

    [GCOptimize(OptimizeFlag.Default)]
    [LuaCallCSharp(GenFlag.No)]
    public struct Pedding
    {
        public byte c;
    }

    [GCOptimize(OptimizeFlag.Default)]
    [LuaCallCSharp(GenFlag.No)]
    public struct MyStruct
    {
    }

    /// <summary>
    /// PackAsTable has this struct pushed to Lua as a table holding x and y instead of as userdata.
    /// </summary>
    [GCOptimize(OptimizeFlag.PackAsTable)]
    public struct PushAsTableStruct
    {
        public int x;
        public int y;
    }

    [CSharpCallLua]
    public delegate int IntParam(int p);

    [CSharpCallLua]
    public delegate Vector3 Vector3Param(Vector3 p);

    [CSharpCallLua]
    public delegate MyStruct CustomValueTypeParam(MyStruct p);

    [CSharpCallLua]
    public delegate MyEnum EnumParam(MyEnum p);

    [CSharpCallLua]
    public delegate decimal DecimalParam(decimal p);

    [CSharpCallLua]
    public delegate void ArrayAccess(Array arr);

    [CSharpCallLua]
    public interface IExchanger
    {
        void exchange(Array arr);
    }
}
