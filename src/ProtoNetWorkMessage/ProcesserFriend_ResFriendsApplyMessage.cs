/*
 * Updates the friend audit list and always raises Friend_Audit_Update. It first raises
 * Friend_Audit_Add when the incoming list is longer than the stored one.
 */
using Game;
using ProtoMessage;
using System.Collections.Generic;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求审核列表返回
    /// </summary>
    public class ProcesserFriend_ResFriendsApplyMessage : ProcesserBase<ResFriendsApplyMessage, ProcesserFriend_ResFriendsApplyMessage>
    {
        public new const int ID = 250006;
        public override void process()
        {
            List<FriendItem> auditList = FriendInfoManager.instance.GetAuditList();
            // This check runs before ReceiveAuditResultList, so it compares against the previously
            // stored list. For example, 2 stored and 3 received fires Friend_Audit_Add, 3 and 3
            // does not, and a null stored list always fires it.
            if (auditList == null || auditList.Count < m_ProtoObj.applyList.Count)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Friend_Audit_Add);//通知
            }
            FriendInfoManager.instance.ReceiveAuditResultList(m_ProtoObj.applyList);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Friend_Audit_Update);
        }
    }
}
