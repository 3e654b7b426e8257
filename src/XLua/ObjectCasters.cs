/*
 * Declares delegates that check or convert the Lua value at stack index idx, an interface for a
 * wrapped object, and the kinds of member used for lazy lookup.
 */
using System;

namespace XLua
{
    public delegate bool ObjectCheck(IntPtr L, int idx);

    public delegate object ObjectCast(IntPtr L, int idx, object target);

    public interface RawObject
    {
        object Target { get; }
    }

    public enum LazyMemberTypes
    {
        Method,
        FieldGet,
        FieldSet,
        PropertyGet,
        PropertySet,
        Event,
    }
}
