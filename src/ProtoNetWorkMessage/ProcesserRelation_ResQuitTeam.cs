/*
 * Clears local team state when the player leaves a team. It closes an open follow invitation,
 * resets follow state and both auto-mapping flags, and redraws the HUD of each former member. Then
 * it records the quit and replaces the team with an empty TeamInfo. Last, it raises
 * TeamSelf_Update and Team_Quit and clears the mercenary AI.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    using UIFrameWork;
    using UI;

    /// <summary>
    /// [服务器-> 客户端] 返回离开队伍
    /// </summary>
    public class ProcesserRelation_ResQuitTeam : ProcesserBase<ResQuitTeamMessage, ProcesserRelation_ResQuitTeam>
    {
        public const int ID = 217105;
        public override void process()
        {
            if (TeamInfoManager.Instance.InviteFollow) 
            {
                //关闭跟随邀请框
                UIManager.instance.HideUI(UIPrefab.TIPS_PANEL);
                TeamInfoManager.Instance.InviteFollow = false;
            }
            TeamInfoManager.Instance.ResetFollow();
            TeamInfoManager.instance.isAutoMappingTeam = false;
            // Read here, before ReceiveMyTeamInfo(new TeamInfo()) below replaces the stored team,
            // so the former members are still listed.
            TeamInfo _old = TeamInfoManager.instance.GetSelfTeamInfo();
            foreach (RelationObject _oldObj in _old.relationObjects)
            {
                OtherPlayer _other = CharacterManager.instance.GetPlayer(_oldObj.id);
                if (_other != null)
                {
                    _other.PlayHUD(HUDShowMode.NoChange);
                }
            }
            TeamInfoManager.instance.isAutoMappingPlayer = false;
            TeamInfoManager.Instance.ReceiveQuitTeamInfo(m_ProtoObj);
            TeamInfoManager.Instance.ReceiveMyTeamInfo(new TeamInfo());
            GameEventManager.Instance.OnEvent(GameEventEnum.TeamSelf_Update);
            GameEventManager.Instance.OnEvent(GameEventEnum.Team_Quit);
            MercenaryManager.Instance.ClearAI();
        }
    }
}
