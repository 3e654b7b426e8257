/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:公会成员列表响应
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResMemberListMessage
    /// 公会成员列表响应 
    /// </summary>
    public class ProcesserGuild_ResMemberListMessage : Util.Network.NetWorkMessage.ProcesserBase<ResMemberListMessage, ProcesserGuild_ResMemberListMessage>
    {
        /// <summary>
        /// Message number for the guild member list response.
        /// </summary>
        public const int ID = 230008;

        public ProcesserGuild_ResMemberListMessage()
        {

        }

        public override void process()
        {
            // Only the members field is handed over. It is stored before the event, so
            // Guild_Members_Update handlers read the new list.
            GuildInfoManager.instance.ReceiveMemberList(this.m_ProtoObj.members);
            // Raised with no payload.
            GameEventManager.Instance.OnEvent(GameEventEnum.Guild_Members_Update);
        }
    }
}
