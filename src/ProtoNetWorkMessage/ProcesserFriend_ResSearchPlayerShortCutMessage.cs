/*
 * Stores the shortcut search playerList through ReceiveSearchResultList with source value 2, then
 * raises the same Friend_Search_Update event as the plain search handler, which passes 1.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求搜索不同的房间
    /// </summary>
    public class ProcesserFriend_ResSearchPlayerShortCutMessage : ProcesserBase<ResSearchPlayerShortCutMessage, ProcesserFriend_ResSearchPlayerShortCutMessage>
    {
        public new const int ID = 2500026;
        public override void process()
        {
            FriendInfoManager.instance.ReceiveSearchResultList(m_ProtoObj.playerList, 2);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Friend_Search_Update);//通知
        }
    }
}
