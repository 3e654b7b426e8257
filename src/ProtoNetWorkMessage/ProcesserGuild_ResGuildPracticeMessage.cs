/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:家族修炼列表响应
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildPracticeMessage
    /// 家族修炼列表响应
    /// </summary>
    public class ProcesserGuild_ResGuildPracticeMessage : Util.Network.NetWorkMessage.ProcesserBase<ResGuildPracticeMessage, ProcesserGuild_ResGuildPracticeMessage>
    {
        /// <summary>
        /// Message number for the guild practice list response.
        /// </summary>
        public const int ID = 230031;

        public ProcesserGuild_ResGuildPracticeMessage()
        {

        }

        public override void process()
        {
            // Passes attack and defense practice together with source_type, so the manager can
            // tell which source the data came from.
            GuildInfoManager.instance.ReceiveGuildPractice(this.m_ProtoObj.attackPractice, this.m_ProtoObj.defensePractice, this.m_ProtoObj.source_type);
            // The same source_type is the event payload, as an int, so handlers of
            // Guild_Practice_Update can tell apart updates from different sources.
            GameEventManager.instance.OnEvent<int>(GameEventEnum.Guild_Practice_Update, this.m_ProtoObj.source_type);
        }
    }
}
