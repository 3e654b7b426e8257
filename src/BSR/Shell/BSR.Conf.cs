/*
 * Declares BSRRobotConf as an empty class with no data or behaviour.
 */
using Util;
using XLua;

namespace BSR.Shell
{
    public class BSRRobotConf
    {
    }
}
