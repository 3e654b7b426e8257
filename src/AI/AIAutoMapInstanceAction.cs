///副本中默认的自动战斗操作指令
namespace AI
{
    public enum AIAutoMapInstanceAction
    {
        /// <summary>
        /// None is 0, the default when no action is chosen.
        /// </summary>
        None,
        Fight,//打怪
        Collect,//采集
    }

}
