/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:提升科技结果
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildScienceUpMessage
    /// 提升科技结果
    /// </summary>
    public class ProcesserGuild_ResGuildScienceUpMessage : Util.Network.NetWorkMessage.ProcesserBase<ResGuildScienceUpMessage,
        ProcesserGuild_ResGuildScienceUpMessage>
    {
        /// <summary>
        /// Message number for the science level-up result.
        /// </summary>
        public const int ID = 230037;

        public ProcesserGuild_ResGuildScienceUpMessage()
        {

        }

        public override void process()
        {
            // Only status is sent, as an int. No science data is changed here; changed values
            // arrive through the list and notice responses.
            GameEventManager.instance.OnEvent<int>(GameEventEnum.Guild_Science_Levelup_Result, this.m_ProtoObj.status);
        }
    }
}
