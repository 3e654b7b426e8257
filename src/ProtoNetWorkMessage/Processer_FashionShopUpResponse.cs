/*
 * Passes the pushed shop field to FashionInfoManager.ReceiveFashionUp, the same call the shop
 * response handler makes, and raises no event.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 服务器推送时装商店更新
    /// </summary>
    public class Processer_FashionShopUpResponse : ProcesserBase<FashionShopUpResponse, Processer_FashionShopUpResponse>
    {
        public new const int ID = 212102;
        public override void process()
        {
            FashionInfoManager.instance.ReceiveFashionUp(m_ProtoObj.shop);
        }
    }
}
