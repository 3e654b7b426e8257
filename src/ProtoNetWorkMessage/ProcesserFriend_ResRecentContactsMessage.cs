/*
 * Stores the response's recentcontactList in FriendInfoManager, then raises Friend_Recent_Update
 * with no argument.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 最近联系人列表返回
    /// </summary>
    public class ProcesserFriend_ResRecentContactsMessage : ProcesserBase<ResRecentContactsMessage, ProcesserFriend_ResRecentContactsMessage>
    {
        public new const int ID = 250002;
        public override void process()
        {
            FriendInfoManager.instance.ReceiveRecentContacts(m_ProtoObj.recentcontactList);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Friend_Recent_Update);
        }
    }
}
