/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:退出公会返回
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResExitGuildMessage
    /// 退出公会返回
    /// </summary>
    public class ProcesserGuild_ResExitGuildMessage : Util.Network.NetWorkMessage.ProcesserBase<ResExitGuildMessage, ProcesserGuild_ResExitGuildMessage>
    {
        /// <summary>
        /// Message number for the leave guild response.
        /// </summary>
        public const int ID = 230018;

        public ProcesserGuild_ResExitGuildMessage()
        {

        }

        public override void process()
        {
            // Sends status as an int payload. The local guild data is left untouched here, so
            // handling the result is up to the listeners.
            GameEventManager.instance.OnEvent<int>(GameEventEnum.Guild_Exit_Result, this.m_ProtoObj.status);
        }
    }
}
