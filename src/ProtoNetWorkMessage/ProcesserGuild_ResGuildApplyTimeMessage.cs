/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:公会加入申请等待时间
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildApplyTimeMessage
    /// 公会加入申请等待时间
    /// </summary>
    public class ProcesserGuild_ResGuildApplyTimeMessage : Util.Network.NetWorkMessage.ProcesserBase<ResGuildApplyTimeMessage, ProcesserGuild_ResGuildApplyTimeMessage>
    {
        /// <summary>
        /// Message number for the join request wait time response.
        /// </summary>
        public const int ID = 230057;

        public ProcesserGuild_ResGuildApplyTimeMessage()
        {

        }

        public override void process()
        {
            // The whole message goes to the manager before the event is raised, so handlers of
            // Guild_Apply_Time can read the stored wait time.
            GuildInfoManager.instance.ReceiveGuildApplyTime(this.m_ProtoObj);
            // No payload; the value must be read back from GuildInfoManager.
            GameEventManager.Instance.OnEvent(GameEventEnum.Guild_Apply_Time);
        }
    }
}
