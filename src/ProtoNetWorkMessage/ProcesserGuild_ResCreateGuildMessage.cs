/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:创建公会返回
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResCreateGuildMessage
    /// 创建公会返回
    /// </summary>
    public class ProcesserGuild_ResCreateGuildMessage : Util.Network.NetWorkMessage.ProcesserBase<ResCreateGuildMessage, ProcesserGuild_ResCreateGuildMessage>
    {
        /// <summary>
        /// Message number for the create guild response.
        /// </summary>
        public const int ID = 230004;

        public ProcesserGuild_ResCreateGuildMessage()
        {

        }

        public override void process()
        {
            // The generic argument is inferred from status, so listeners receive only that field.
            // Nothing about the new guild is stored here.
            GameEventManager.instance.OnEvent(GameEventEnum.Guild_Create_Response, this.m_ProtoObj.status);
        }
    }
}
