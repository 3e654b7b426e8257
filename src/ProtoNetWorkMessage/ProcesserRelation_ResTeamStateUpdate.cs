/*
 * Applies member state changes through ReceiveStateUpdate and then raises TeamState_Update.
 * IsUpdateTeam is set to false only after that, so it keeps its earlier value while the event's
 * listeners run.
 */
namespace ProtoNetWorkMessage
{
    using Game;
    using ProtoMessage;
    using Util;
    using Util.Network.NetWorkMessage;

    /// <summary>
    /// [服务器-> 客户端] 返回队员状态变化579
    /// </summary>
    public class ProcesserRelation_ResTeamStateUpdate : ProcesserBase<ResUpdateTeamStateMessage, ProcesserRelation_ResTeamStateUpdate>
    {
        public const int ID = 217111;
        public override void process()
        {
            TeamInfoManager.Instance.ReceiveStateUpdate(m_ProtoObj.relationObjects);
            GameEventManager.Instance.OnEvent(GameEventEnum.TeamState_Update);
            TeamInfoManager.Instance.IsUpdateTeam = false;
        }
    }
}
