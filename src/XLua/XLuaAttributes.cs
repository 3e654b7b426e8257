/*
 * Declares the option enums that xLua's attributes take: GenFlag for LuaCallCSharp, with
 * HotfixFlag and OptimizeFlag as bit sets.
 */
using System;

namespace XLua
{   
    public enum GenFlag
    {
        No = 0,
        [ObsoleteAttribute("use GCOptimizeAttribute instead")]
        GCOptimize
    }

    /// <summary>
    /// Members combine with |; for example, ValueTypeBoxing | IgnoreProperty is 6.
    /// </summary>
    [Flags]
    public enum HotfixFlag
    {
        Stateless = 0,
        /// <summary>
        /// It is marked obsolete with error set to true, so any use of Stateful fails to build.
        /// </summary>
        [Obsolete("use xlua.util.state instead!", true)]
        Stateful = 1,
        ValueTypeBoxing = 2,
        IgnoreProperty = 4,
        IgnoreNotPublic = 8,
        Inline = 16,
        IntKey = 32,
        AdaptByDelegate = 64,
        IgnoreCompilerGenerated = 128,
        NoBaseProxy = 256,
    }

    [Flags]
    public enum OptimizeFlag
    {
        Default = 0,
        PackAsTable = 1,
    }
}
