/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:公会转让聊天权限响应
///前置条件：无
///处理流程：如果转让成功，前端刷新是否有聊天权限，界面上添加、删除转让按钮；转让失败，弹出对应的提示信息

/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildMoveChatJurisdictionMessage
    /// 公会转让聊天权限响应
    ///前置条件：无
    ///处理流程：如果转让成功，前端刷新是否有聊天权限，界面上添加、删除转让按钮；转让失败，弹出对应的提示信息
    /// </summary>
    public class ProcesserGuild_ResGuildMoveChatJurisdictionMessage : Util.Network.NetWorkMessage.ProcesserBase<ResGuildMoveChatJurisdictionMessage, ProcesserGuild_ResGuildMoveChatJurisdictionMessage>
    {
        /// <summary>
        /// Message number for the chat permission transfer response.
        /// </summary>
        public const int ID = 230050;

        public ProcesserGuild_ResGuildMoveChatJurisdictionMessage()
        {

        }

        public override void process()
        {
            // Writes chatJurisdiction onto the cached own-guild entity every time, with no status
            // check. GetSelfGuildEntity must return a non-null entity here, or this line throws a
            // NullReferenceException before any event is raised.
            GuildInfoManager.instance.GetSelfGuildEntity().chatJurisdiction = this.m_ProtoObj.chatJurisdiction;
            // Raised after the write with the whole response, so listeners see the updated entity
            // and can still read the message's other fields.
            GameEventManager.Instance.OnEvent<ResGuildMoveChatJurisdictionMessage>(GameEventEnum.ResGuildMoveChatJurisdiction, this.m_ProtoObj);
        }
    }
}
