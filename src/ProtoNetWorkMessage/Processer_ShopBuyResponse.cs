/*
 * Applies a purchase through ShopManager.RecieveShopBuy. It then raises Shop_Buy with the returned
 * ShopGoodsInfo, followed by BuyItem with the raw ResBuyGoodsMessage.
 */
using ProtoMessage;
using Game;
using Util.Network.NetWorkMessage;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// [服务器 -> 客户端] 购买商品
    /// </summary>
    public class Processer_ShopBuyResponse : ProcesserBase<ResBuyGoodsMessage, Processer_ShopBuyResponse>
    {
        public const int ID = 218004;
        public override void process()
        {
            ShopGoodsInfo _data = ShopManager.instance.RecieveShopBuy(m_ProtoObj);
            GameEventManager.Instance.OnEvent(GameEventEnum.Shop_Buy, _data);
            GameEventManager.Instance.OnEvent(GameEventEnum.BuyItem, m_ProtoObj);
        }
    }
}
