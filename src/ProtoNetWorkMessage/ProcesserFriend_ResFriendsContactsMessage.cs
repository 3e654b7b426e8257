/*
 * Stores the response's FriendsContactsList in FriendInfoManager, then raises Friend_All_Update
 * with no argument, the same event the group-delete handler raises.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求好友列表返回
    /// </summary>
    public class ProcesserFriend_ResFriendsContactsMessage : ProcesserBase<ResFriendsContactsMessage, ProcesserFriend_ResFriendsContactsMessage>
    {
        public new const int ID = 250004;
        public override void process()
        {
            FriendInfoManager.instance.ReceiveContacts(m_ProtoObj.FriendsContactsList);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Friend_All_Update);
        }
    }
}
