/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:解散公会返回
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResDissolveGuildMessage
    /// 解散公会返回
    /// </summary>
    public class ProcesserGuild_ResDissolveGuildMessage : Util.Network.NetWorkMessage.ProcesserBase<ResDissolveGuildMessage, ProcesserGuild_ResDissolveGuildMessage>
    {
        /// <summary>
        /// Message number for the dissolve guild response.
        /// </summary>
        public const int ID = 230027;

        public ProcesserGuild_ResDissolveGuildMessage()
        {

        }

        public override void process()
        {
            // Only status is sent, typed as int. No guild state is cleared in this handler; any
            // cleanup depends on the listeners of Guild_Dissolve_Guild_Result.
            GameEventManager.instance.OnEvent<int>(GameEventEnum.Guild_Dissolve_Guild_Result, this.m_ProtoObj.status);
        }
    }
}
