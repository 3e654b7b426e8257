/*
 * Turns the friend notice response into a bare Friend_Audit_Notice event; no field of the message
 * is read and no manager state changes.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求通知
    /// </summary>
    public class ProcesserFriend_ResFeriendsNoticeMessage : ProcesserBase<ResFeriendsNoticeMessage, ProcesserFriend_ResFeriendsNoticeMessage>
    {
        public new const int ID = 2500017;
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Friend_Audit_Notice);
        }
    }
}
