/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:提升修炼结果
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildPracticeUpMessage
    /// 提升修炼结果
    /// </summary>
    public class ProcesserGuild_ResGuildPracticeUpMessage : Util.Network.NetWorkMessage.ProcesserBase<ResGuildPracticeUpMessage, ProcesserGuild_ResGuildPracticeUpMessage>
    {
        /// <summary>
        /// Message number for the practice level-up result.
        /// </summary>
        public const int ID = 230033;

        public ProcesserGuild_ResGuildPracticeUpMessage()
        {

        }

        public override void process()
        {
            // Only status is sent, as an int. The practice data is not changed here; new values
            // come through the practice list response.
            GameEventManager.instance.OnEvent<int>(GameEventEnum.Guild_Practice_Update_Levelup, this.m_ProtoObj.status);
        }
    }
}
