/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:变更级职返回
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResPostUpOrDownMessage
    /// 变更级职返回
    /// </summary>
    public class ProcesserGuild_ResPostUpOrDownMessage : Util.Network.NetWorkMessage.ProcesserBase<ResPostUpOrDownMessage, ProcesserGuild_ResPostUpOrDownMessage>
    {
        /// <summary>
        /// Message number for the promote or demote result.
        /// </summary>
        public const int ID = 230025;

        public ProcesserGuild_ResPostUpOrDownMessage()
        {

        }

        public override void process()
        {
            // Only status is sent, as an int. Member posts are not updated locally here; a new
            // member list would come through its own response.
            GameEventManager.Instance.OnEvent<int>(GameEventEnum.Guild_Post_Modify_Result, this.m_ProtoObj.status);
        }
    }
}
