/*
 * Forwards the goodsInfo list of limited-count goods unchanged as the payload of Shop_Num_List.
 * Nothing is stored by this handler.
 */
namespace ProtoNetWorkMessage
{
    using ProtoMessage;
    using Game;
    using Util.Network.NetWorkMessage;
    using Util;

    /// <summary>
    /// 服务器发送有限数量的商品
    /// </summary>
    public class Processer_ResShopNumListMessage : ProcesserBase<ResShopNumListMessage, Processer_ResShopNumListMessage>
    {
        public const int ID = 218105;
        public override void process()
        {
            GameEventManager.Instance.OnEvent(GameEventEnum.Shop_Num_List, m_ProtoObj.goodsInfo);
        }
    }
}
