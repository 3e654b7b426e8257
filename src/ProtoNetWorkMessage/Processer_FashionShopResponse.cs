/*
 * Passes the shop field to FashionInfoManager.ReceiveFashionUp and raises no event; the
 * shop-update push handler runs identical code.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 玩家创建时装商店返回
    /// </summary>
    public class Processer_FashionShopResponse : ProcesserBase<FashionShopResponse, Processer_FashionShopResponse>
    {
        public new const int ID = 212101;
        public override void process()
        {
            FashionInfoManager.instance.ReceiveFashionUp(m_ProtoObj.shop);
        }
    }
}
