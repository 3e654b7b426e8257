/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:家族科技列表响应
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildScienceMessage
    /// 家族科技列表响应
    /// </summary>
    public class ProcesserGuild_ResGuildScienceMessage : Util.Network.NetWorkMessage.ProcesserBase<ResGuildScienceMessage,
        ProcesserGuild_ResGuildScienceMessage>
    {
        /// <summary>
        /// Message number for the guild science list response.
        /// </summary>
        public const int ID = 230035;

        public ProcesserGuild_ResGuildScienceMessage()
        {

        }

        public override void process()
        {
            // The status field is passed to the manager along with guildScienceList, so storing
            // the list can depend on it.
            GuildInfoManager.instance.ReceiveGuildScienceList(this.m_ProtoObj.guildScienceList, this.m_ProtoObj.status);
            // Raised with no payload after storing; listeners read the science list back from the
            // manager.
            GameEventManager.instance.OnEvent(GameEventEnum.Guild_Science_Update);
        }
    }
}
