/*
 * Forwards the stall withdrawal result to listeners through the stall money event, passing the
 * whole response. No field is read or stored.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

/// <summary>
/// 提现结果
/// </summary>
namespace ProtoNetWorkMessage
{
    public class Processer_StallWithdrawResponse : ProcesserBase<StallWithdrawResponse, Processer_StallWithdrawResponse>
    {
        public const int ID = 228109;

        public Processer_StallWithdrawResponse()
        { 
        }

		public override void process()
		{
            GameEventManager.Instance.OnEvent<StallWithdrawResponse>(GameEventEnum.GetStallMoney, m_ProtoObj);
        }
    }
}
