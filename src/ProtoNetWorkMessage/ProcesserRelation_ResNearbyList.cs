/*
 * Stores the nearby list through ReceiveNearbyList, then raises TeamNearBy_Update followed by
 * Team_Near. Both events therefore fire after the list has been stored.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// [服务器-> 客户端] 返回在线队伍附近(同地图的人玩家)
    /// </summary>
    public class ProcesserRelation_ResNearbyList : ProcesserBase<ResNearbyListMessage, ProcesserRelation_ResNearbyList>
    {
        public const int ID = 217606;
        public override void process()
        {
            TeamInfoManager.instance.ReceiveNearbyList(m_ProtoObj);
            GameEventManager.Instance.OnEvent(GameEventEnum.TeamNearBy_Update);
            GameEventManager.Instance.OnEvent(GameEventEnum.Team_Near);
        }
    }
}
