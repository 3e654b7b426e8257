/*
 * Stores the search result playerList through ReceiveSearchResultList with source value 1, then
 * raises Friend_Search_Update. The shortcut-search handler makes the same calls with 2 instead.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求搜索返回
    /// </summary>
    public class ProcesserFriend_ResSearchPlayerMessage : ProcesserBase<ResSearchPlayerMessage, ProcesserFriend_ResSearchPlayerMessage>
    {
        public new const int ID = 2500010;
        public override void process()
        {
            FriendInfoManager.instance.ReceiveSearchResultList(m_ProtoObj.playerList, 1);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Friend_Search_Update);//通知
        }
    }
}
