/*
 * Updates the local auto-mapping flags. reqType 1 sets the team flag, but only for the player's
 * own teamId. reqType 2 sets the player flag, but only for the main character's id. mappingType 1
 * means on, and any other value means off.
 */
namespace ProtoNetWorkMessage
{
    using Game;
    using ProtoMessage;
    using Util;
    using Util.Network.NetWorkMessage;

    public class ProcesserRelation_ResAutoMappingMessage : ProcesserBase<ResAutoMappingMessage, ProcesserRelation_ResAutoMappingMessage>
    {
        public const int ID = 217013;
        public override void process()
        {
            TeamInfo _info = TeamInfoManager.Instance.GetSelfTeamInfo();
            if (m_ProtoObj.reqType == 1 && _info.teamId == m_ProtoObj.teamId)
            {
                TeamInfoManager.instance.isAutoMappingTeam = (m_ProtoObj.mappingType == 1);
            }
            if (m_ProtoObj.reqType == 2 && MainCharacterBase.instance.mInfo.id == m_ProtoObj.playerid)
            {
                TeamInfoManager.instance.isAutoMappingPlayer = (m_ProtoObj.mappingType == 1);
            }
            // Raised even when neither flag changed, for example for another team's id.
            GameEventManager.instance.OnEvent(GameEventEnum.Team_AutoMapping_Change);
        }
    }
}
