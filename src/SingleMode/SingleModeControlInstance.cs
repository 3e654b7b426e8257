/*
 * Empty subclass of MonoSingleInstance bound to SingleModeControl; all behaviour comes from that
 * base.
 */
using Util;
using Util.SingleInstance;

namespace SingleMode
{
    public class SingleModeControlInstance : MonoSingleInstance<SingleModeControl>
    {
    }
}
