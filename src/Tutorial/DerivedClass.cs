using UnityEngine;
using XLua;

namespace Tutorial
{
    /// <summary>
    /// Tutorial type that DerivedClassExtensions extends for Lua.
    /// </summary>
    [LuaCallCSharp]
    public class DerivedClass : BaseClass
    {
        public int DMF
        {
            get;
            set;
        }

        public void GenericMethod<T>()
        {
            Debug.Log("GenericMethod<" + typeof(T) + ">");
        }
    }
}
