/*
 * Passes a single market item reply to the market data and then raises the preview event with the
 * same message, so the setter runs before listeners do.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

/// <summary>
/// 单个物品信息
/// </summary>
namespace ProtoNetWorkMessage
{
    public class Processer_StallGoodsResponse : ProcesserBase<StallGoodsResponse, Processer_StallGoodsResponse>
    {
        public const int ID = 228110;

        public Processer_StallGoodsResponse()
        { 
        }

		public override void process()
		{
            BaseManager<MarketData>.Instance.SetItemSingleServerMarket(m_ProtoObj);
            GameEventManager.Instance.OnEvent<StallGoodsResponse>(GameEventEnum.PreviewInSingleData,m_ProtoObj);
        }
    }
}
