// Stand-in for the xLua runtime's code-generation tags (xLua is not served by a registry).
// They only mark types; nothing reads them here, since the Lua bridge (NLua) binds by reflection.
// The flag enums (GenFlag, OptimizeFlag) live in the client's src/XLua, so the flag is kept as object.
using System;

namespace XLua
{
    [AttributeUsage(AttributeTargets.Delegate | AttributeTargets.Interface | AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class CSharpCallLuaAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Property | AttributeTargets.Field)]
    public class LuaCallCSharpAttribute : Attribute
    {
        public object Flag { get; }

        public LuaCallCSharpAttribute(object flag = null)
        {
            Flag = flag;
        }
    }

    [AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public class GCOptimizeAttribute : Attribute
    {
        public object Flag { get; }

        public GCOptimizeAttribute(object flag = null)
        {
            Flag = flag;
        }
    }
}
