/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:加入公会返回
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResJoinGuildMessage
    /// 加入公会返回
    /// </summary>
    public class ProcesserGuild_ResJoinGuildMessage : Util.Network.NetWorkMessage.ProcesserBase<ResJoinGuildMessage, ProcesserGuild_ResJoinGuildMessage>
    {
        /// <summary>
        /// Message number for the join guild response.
        /// </summary>
        public const int ID = 230012;

        public ProcesserGuild_ResJoinGuildMessage()
        {

        }

        public override void process()
        {
            // Only status is sent, typed as int. No membership data is stored here, so listeners
            // of Guild_Join_Result decide what follows.
            GameEventManager.instance.OnEvent<int>(GameEventEnum.Guild_Join_Result, this.m_ProtoObj.status);
        }
    }
}
