/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:修改家族公告返回
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResGuildUpdateNoticeMessage
    /// 修改家族公告返回
    /// </summary>
    public class ProcesserGuild_ResGuildUpdateNoticeMessage : Util.Network.NetWorkMessage.ProcesserBase<ResGuildUpdateNoticeMessage, ProcesserGuild_ResGuildUpdateNoticeMessage>
    {
        /// <summary>
        /// Message number for the result of editing the guild notice.
        /// </summary>
        public const int ID = 230023;

        public ProcesserGuild_ResGuildUpdateNoticeMessage()
        {

        }

        public override void process()
        {
            // Only status is sent, as an int. The notice text is not stored here, so any local
            // copy stays as it was until new guild data arrives.
            GameEventManager.Instance.OnEvent<int>(GameEventEnum.Guild_Update_Notice_Result, this.m_ProtoObj.status);
        }
    }
}
