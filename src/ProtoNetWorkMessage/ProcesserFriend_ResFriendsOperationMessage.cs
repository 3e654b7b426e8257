/*
 * Raises Friend_Opearation with the response's type and status as two separate arguments, without
 * touching FriendInfoManager.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 好友请求操作
    /// </summary>
    public class ProcesserFriend_ResFriendsOperationMessage : ProcesserBase<ResFriendsOperationMessage, ProcesserFriend_ResFriendsOperationMessage>
    {
        public new const int ID = 250008;
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Friend_Opearation, m_ProtoObj.type, m_ProtoObj.status);
        }
    }
}
