/*
 * Passes the list of the player's own stall goods, unchanged, to the market data's stall setter.
 * No event is raised here.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Game;

//我摆摊的物品列表（228105号消息）
namespace ProtoNetWorkMessage
{
    public class Processer_StallMyGoodsListResponse : ProcesserBase<StallMyGoodsListResponse, Processer_StallMyGoodsListResponse>
    {
        public const int ID = 228105;

        public Processer_StallMyGoodsListResponse()
        { 
        }

		public override void process()
		{
            BaseManager<MarketData>.Instance.SetAllStall(m_ProtoObj);
        }
    }
}
