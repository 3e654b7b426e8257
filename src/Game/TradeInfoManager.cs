/*
 * Sends the client's side of a player-to-player trade. Each request method builds one protocol
 * message and sends it with its own msgID over the shared TCP connection. An invite carries the
 * invited player's id, while the invite reply is addressed to `targetPlayerId`, which callers must
 * fill in first because nothing in this class assigns it. The list upgrade sends the whole offered
 * object list together with a lock flag, and interrupt and confirm carry no payload. The lifecycle
 * overrides hold no state.
 */
using ProtoMessage;
using UnityEngine;

namespace Game
{
    public class TradeInfoManager : Util.BaseManager<TradeInfoManager>
    {
        /// <summary>
        /// 与OwnObjectBase中Packet人物数据对应
        /// </summary>

        private TradeP2PObject selfObject;
        private TradeP2PObject targetObject;

        #region Public Property

        public long targetPlayerId;
        public string targetPlayerName;

        #endregion




        public override void Init() { }

        public override void Dispose() { }

        public override void Free() { }

        /// <summary>
        /// 更新交易物品
        /// </summary>
        public void ReceiveListUpdate()
        {
        }

        #region 交易 协议
        /// <summary>
        /// The playerid passed here is not stored, so it does not become `targetPlayerId` for a
        /// later reply.
        /// </summary>
        public void ReqTradeP2PInvite(long playerid)
        {
            ReqTradeP2PInvite _Req = new ReqTradeP2PInvite();
            _Req.playerId = playerid;
            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(_Req.msgID, _Req);
        }

        public void ReqTradeP2PInviteReply(bool breply)
        {
            ReqTradeP2PInviteReply _Req = new ReqTradeP2PInviteReply();
            // The reply goes to whatever `targetPlayerId` holds at the time of the call, and its
            // default is 0.
            _Req.playerId = targetPlayerId;
            _Req.replyType = breply;
            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(_Req.msgID, _Req);
        }

        public void ReqTradeP2PListUpgrade(TradeP2PUpgradeObject tradeP2PObject, bool block)
        {
            ReqTradeP2PListUpgrade _Req = new ReqTradeP2PListUpgrade();
            // The full list is sent on every update rather than a change set, and `block` travels
            // as the message's flag.
            _Req.objectList = tradeP2PObject;
            _Req.flag = block;
            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(_Req.msgID, _Req);
        }

        public void ReqTradeP2PInterrupt()
        {
            ReqTradeP2PInterrupt _Req = new ReqTradeP2PInterrupt();
            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(_Req.msgID, _Req);
        }

        public void ReqTradeP2PConfirm()
        {
            ReqTradeP2PConfirm _Req = new ReqTradeP2PConfirm();
            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(_Req.msgID, _Req);
        }
        #endregion
    }

}
