/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:审核加入家族返回
/// ---------------------------------------------

using ProtoMessage;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResAuditJoinGuildMessage
    /// 审核加入家族返回
    /// </summary>
    public class ProcesserGuild_ResAuditJoinGuildMessage : Util.Network.NetWorkMessage.ProcesserBase<ResAuditJoinGuildMessage, ProcesserGuild_ResAuditJoinGuildMessage>
    {
        /// <summary>
        /// Message number for the result of auditing a join request.
        /// </summary>
        public const int ID = 230020;

        public ProcesserGuild_ResAuditJoinGuildMessage()
        {

        }

        public override void process()
        {
            // Only the status field is sent, typed as int. No guild data is stored here, so the
            // meaning of each status value is left to the listeners.
            GameEventManager.instance.OnEvent<int>(GameEventEnum.Guild_Join_Audit_Result, this.m_ProtoObj.status);
        }
    }
}
