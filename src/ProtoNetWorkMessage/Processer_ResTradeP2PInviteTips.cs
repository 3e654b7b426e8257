/*
 * Stores the inviting player's id and nickname on the trade info manager, then raises the invite
 * tips event with the whole message. The fields are set first, so they are already on the manager
 * when listeners run.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_ResTradeP2PInviteTips : ProcesserBase<ResTradeP2PInviteTips, Processer_ResTradeP2PInviteTips>
    {
        public const int ID = 233010;

        public Processer_ResTradeP2PInviteTips()
        { 
        }

		public override void process()
		{
            BaseManager<TradeInfoManager>.instance.targetPlayerId = m_ProtoObj.playerId;
            BaseManager<TradeInfoManager>.instance.targetPlayerName = m_ProtoObj.userNickName;
            SingleInstance<GameEventManager>.instance.OnEvent<ResTradeP2PInviteTips>(GameEventEnum.ResTradeP2PInviteTips_Update, m_ProtoObj);
        }
    }
}
