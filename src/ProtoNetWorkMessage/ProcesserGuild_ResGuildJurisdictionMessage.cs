/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:公会权限返回
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildJurisdictionMessage
    /// 公会权限返回
    /// </summary>
    public class ProcesserGuild_ResGuildJurisdictionMessage : Util.Network.NetWorkMessage.ProcesserBase<ResGuildJurisdictionMessage, ProcesserGuild_ResGuildJurisdictionMessage>
    {
        /// <summary>
        /// Message number for the guild permission response.
        /// </summary>
        public const int ID = 230014;

        public ProcesserGuild_ResGuildJurisdictionMessage()
        {

        }

        public override void process()
        {
            // The whole response goes to the manager. It is stored before the event, so handlers
            // of Guild_Permission_Update read the new permissions rather than the old ones.
            GuildInfoManager.instance.ReceiveGuildPermission(this.m_ProtoObj);
            // No payload is sent.
            GameEventManager.Instance.OnEvent(GameEventEnum.Guild_Permission_Update);
        }
    }
}
