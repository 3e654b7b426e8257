/*
 * Logs the arrival of a market item detail reply and passes the whole message to the market data's
 * item detail setter. No event is raised here.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using UnityEngine;

//物品详情（228102号消息）
namespace ProtoNetWorkMessage
{
    public class Processer_StallGoodsDetailResponse : ProcesserBase<StallGoodsDetailResponse, Processer_StallGoodsDetailResponse>
    {
        public const int ID = 228102;

        public Processer_StallGoodsDetailResponse()
        { 
        }

		public override void process()
		{
            Debug.Log("集市详情消息回来");
            BaseManager<MarketData>.Instance.SetItemDetail(m_ProtoObj);
        }
    }
}
