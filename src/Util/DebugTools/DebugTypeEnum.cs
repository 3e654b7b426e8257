using UnityEngine;
using XLua;

namespace Util.DebugTools
{
    /// <summary>
    /// 日志开关宏
    /// </summary>
    public enum DebugTypeEnum
    {
        /// <summary>
        /// Start and End only bound the range; add new categories between them.
        /// </summary>
        Start,
        Base, //基础，非常重要的日志
        ResourseLog, //资源相关日志
        PathLog, //寻路相关日志
        OtherLog, //其他部分日志
        RunningLog, //log
        DownLoadLog, //下载日志
        MsgLog, //协议相关日志
        NetWorkLog, //网络相关日志
        Skill, //技能相关
        End
    }
}
