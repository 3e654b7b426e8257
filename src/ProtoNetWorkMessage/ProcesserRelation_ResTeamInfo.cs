/*
 * Stores the received team list through ReceiveTeamInfo and then raises TeamList_Update, so the
 * event fires after the list has been updated.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// [服务器-> 客户端] 返回组队列表
    /// </summary>
    public class ProcesserRelation_ResTeamInfo : ProcesserBase<ResTeamInfoMessage, ProcesserRelation_ResTeamInfo>
    {
        public const int ID = 217101;
        public override void process()
        {
            TeamInfoManager.instance.ReceiveTeamInfo(m_ProtoObj.teamInfo);
            GameEventManager.Instance.OnEvent(GameEventEnum.TeamList_Update);
        }
    }
}
