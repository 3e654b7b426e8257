/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:家族建筑升级结果
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildArchitectureUpMessage
    /// 家族建筑升级结果
    /// </summary>
    public class ProcesserGuild_ResGuildArchitectureUpMessage : Util.Network.NetWorkMessage.ProcesserBase<ResGuildArchitectureUpMessage, ProcesserGuild_ResGuildArchitectureUpMessage>
    {
        /// <summary>
        /// Message number for the building level-up result.
        /// </summary>
        public const int ID = 230029;

        public ProcesserGuild_ResGuildArchitectureUpMessage()
        {

        }

        public override void process()
        {
            // Only status is sent, as an int. The building list is not refreshed here; a new list
            // arrives through the separate building list response.
            GameEventManager.instance.OnEvent<int>(GameEventEnum.Guild_Building_Levelup_Result, this.m_ProtoObj.status);
        }
    }
}
