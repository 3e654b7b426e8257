/*
 * Sample types that xLua makes callable from Lua through the LuaCallCSharp attribute, including
 * extension methods that Lua can call on objects as if they were members.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

using XLua;

namespace Tutorial
{
    [LuaCallCSharp]
    public class BaseClass
    {
        public int BMF
        {
            get;
            set;
        }

        /// <summary>
        /// Static field that BSFunc prints.
        /// </summary>
        public static int BSF = 1;

        public static void BSFunc()
        {
            Debug.Log("Derived Static Func, BSF = " + BSF);
        }

        public void BMFunc()
        {
            Debug.Log("Derived Member Func, BMF = " + BMF);
        }
    }

    [LuaCallCSharp]
    public static class DerivedClassExtensions
    {
        public static int GetSomeData(this DerivedClass obj)
        {
            Debug.Log("GetSomeData ret = " + obj.DMF);
            return obj.DMF;
        }

        /// <summary>
        /// Because it extends BaseClass, this also applies to any object derived from BaseClass.
        /// </summary>
        public static int GetSomeBaseData(this BaseClass obj)
        {
            Debug.Log("GetSomeBaseData ret = " + obj.BMF);
            return obj.BMF;
        }

        /// <summary>
        /// Calls GenericMethod with string as the fixed type argument, which gives Lua a
        /// non-generic method it can call.
        /// </summary>
        public static void GenericMethodOfString(this DerivedClass obj)
        {
            obj.GenericMethod<string>();
        }
    }
}
