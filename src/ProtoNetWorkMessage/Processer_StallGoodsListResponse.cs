/*
 * Hands the server-wide market item list message to the market data in one call. This handler
 * raises no event and keeps no state.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

/// <summary>
/// 集市物品列表
/// </summary>
namespace ProtoNetWorkMessage
{
    public class Processer_StallGoodsListResponse : ProcesserBase<StallGoodsListResponse, Processer_StallGoodsListResponse>
    {
        public const int ID = 228101;

        public Processer_StallGoodsListResponse()
        { 
        }

		public override void process()
		{
            BaseManager<MarketData>.Instance.SetItemAllServerMarket(m_ProtoObj);
        }
    }
}
