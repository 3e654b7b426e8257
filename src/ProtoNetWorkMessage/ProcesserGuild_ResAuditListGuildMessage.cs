/// ---------------------------------------------
/// Generator by ToolsFor_ProtoBuffNetWork v1.8.7.69
/// Date:2025/5/24 15:43:20
/// Description:公会加入申请审核列表
/// ---------------------------------------------

using ProtoMessage;
using System;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// ResAuditListGuildMessage
    /// 公会加入申请审核列表
    /// </summary>
    public class ProcesserGuild_ResAuditListGuildMessage : Util.Network.NetWorkMessage.ProcesserBase<ResAuditListGuildMessage, ProcesserGuild_ResAuditListGuildMessage>
    {
        /// <summary>
        /// Message number for the join request audit list response.
        /// </summary>
        public const int ID = 230021;

        public ProcesserGuild_ResAuditListGuildMessage()
        {

        }

        public override void process()
        {
            var old = GuildInfoManager.instance.GetMemberAuditList();
            // The hint fires only when the new list is non-empty and either there was no old list
            // or the new one is longer. For example, 2 old and 3 new gives a hint; 3 old and 3 new
            // gives none even if the entries differ; an empty new list never gives one.
            if (this.m_ProtoObj.auditList.Count != 0 && (null == old || old.Count < this.m_ProtoObj.auditList.Count))
            {
                GameEventManager.instance.OnEvent(GameEventEnum.Guild_Audit_List_Hint_Open);
            }

            // Stored after the comparison; storing first would compare the new list against
            // itself.
            GuildInfoManager.instance.ReceiveAuditListInfo(this.m_ProtoObj.auditList);
            // Raised on every response, including an empty list, so the audit view always
            // refreshes.
            GameEventManager.instance.OnEvent(GameEventEnum.Guild_Join_Audit_List_Update);
        }
    }
}
