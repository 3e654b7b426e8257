/*
 * Forwards the trade record list reply to listeners through the market record event, typed as the
 * response class. Nothing is stored or read here.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

/// <summary>
/// 历史成交记录（目前返回统一唯一交易物品接口）
/// </summary>
namespace ProtoNetWorkMessage
{
    public class Processer_StallTradeRecordListResponse : ProcesserBase<StallTradeRecordListResponse, Processer_StallTradeRecordListResponse>
    {
        public const int ID = 228106;

        public Processer_StallTradeRecordListResponse()
        { 
        }

		public override void process()
		{
            GameEventManager.Instance.OnEvent<StallTradeRecordListResponse>(GameEventEnum.GetMarketRecord, m_ProtoObj);
        }
    }
}
