/*
 * Forwards the withdrawable stall info reply to listeners through the stall money info event as a
 * typed argument. No state is kept here.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

/// <summary>
/// 可提现的摊位信息
/// </summary>
namespace ProtoNetWorkMessage
{
    public class Processer_StallWithdrawInfoResponse : ProcesserBase<StallWithdrawInfoResponse, Processer_StallWithdrawInfoResponse>
    {
        public const int ID = 228108;

        public Processer_StallWithdrawInfoResponse()
        { 
        }

		public override void process()
		{
            GameEventManager.Instance.OnEvent<StallWithdrawInfoResponse>(GameEventEnum.GetStallMoneyInfo, m_ProtoObj);
        }
    }
}
