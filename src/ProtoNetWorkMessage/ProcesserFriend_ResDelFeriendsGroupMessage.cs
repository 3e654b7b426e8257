/*
 * Passes the response's moveGroupID to FriendInfoManager.ReceiveDeleteGroup, then raises
 * Friend_All_Update with no argument; no other field of the message is read.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求删除分组
    /// </summary>
    public class ProcesserFriend_ResDelFeriendsGroupMessage : ProcesserBase<ResDelFeriendsGroupMessage, ProcesserFriend_ResDelFeriendsGroupMessage>
    {
        public new const int ID = 2500016;
        public override void process()
        {
            FriendInfoManager.instance.ReceiveDeleteGroup(m_ProtoObj.moveGroupID);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Friend_All_Update);//通知
        }
    }
}
