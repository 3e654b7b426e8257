/*
 * Stores the goods list through ShopManager.RecieveShopList first and then raises ShopList_Update,
 * so the event comes after the list has changed.
 */
using ProtoMessage;
using Game;
using Util.Network.NetWorkMessage;
using Util;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// [服务器 -> 客户端] 发送商品列表
    /// </summary>
    public class Processer_ShopListResponse : ProcesserBase<ResShopListMessage, Processer_ShopListResponse>
    {
        public const int ID = 218002;
        public override void process()
        {
            ShopManager.instance.RecieveShopList(m_ProtoObj);
            GameEventManager.Instance.OnEvent(GameEventEnum.ShopList_Update);
        }
    }
}
