/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:提升科技结果通知
///前置条件：客户端连接未中断          
///处理流程：客户端属性科技相关数据，通知界面刷新
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildScienceUpNoticeMessage
    /// 提升科技结果通知
    ///前置条件：客户端连接未中断          
    ///处理流程：客户端属性科技相关数据，通知界面刷新
    /// </summary>
    public class ProcesserGuild_ResGuildScienceUpNoticeMessage : Util.Network.NetWorkMessage.ProcesserBase<ResGuildScienceUpNoticeMessage,
        ProcesserGuild_ResGuildScienceUpNoticeMessage>
    {
        /// <summary>
        /// Message number for the science level-up notice.
        /// </summary>
        public const int ID = 230042;

        public ProcesserGuild_ResGuildScienceUpNoticeMessage()
        {

        }

        public override void process()
        {
            // Passes the single upgraded science entry to the manager, which stores it before the
            // event fires.
            GuildInfoManager.instance.ReceiveGuildScienceup(this.m_ProtoObj.guildScience);
            // Reads guildScience.type, so guildScience must be non-null or this throws. The
            // payload is that type, which lets listeners refresh only the affected science.
            GameEventManager.instance.OnEvent(GameEventEnum.Guild_Science_Levelup, this.m_ProtoObj.guildScience.type);
        }
    }
}
