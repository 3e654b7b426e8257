/*
 * Applies a new copy of the player's own team and reacts to what changed. Before replacing the
 * stored TeamInfo, it compares the old copy with the incoming one. Joining a team, becoming
 * captain, and the member count crossing five each lead to auto-mapping requests or a prompt.
 * After storing the new team, it raises TeamSelf_Update and redraws the HUD of every old and new
 * member. Finally it tells MercenaryManager whether the player just became captain.
 */
namespace ProtoNetWorkMessage
{
    using Game;
    using ProtoMessage;
    using System.Collections.Generic;
    using UI;
    using UIFrameWork;
    using Util;
    using Util.Network.NetWorkMessage;
    using UnityEngine;

    /// <summary>
    /// [服务器-> 客户端] 返回我的队伍
    /// </summary>
    public class ProcesserRelation_ResMyTeamInfo : ProcesserBase<ResMyTeamInfoMessage, ProcesserRelation_ResMyTeamInfo>
    {
        public const int ID = 217102;       // 返回我的队伍

        public override void process()
        {
            // True only when the captain changes inside an existing team (old teamId not 0) and
            // the new captain is the main character. Founding a new team does not count.
            bool becomeCaptain = false;
            TeamInfo _old = TeamInfoManager.instance.GetSelfTeamInfo();
            if (_old.captainId != m_ProtoObj.teamInfo.captainId && _old.teamId != 0L && m_ProtoObj.teamInfo.captainId == MainCharacterBase.instance.mInfo.id)
            {
                becomeCaptain = true;
            }
            // Going from teamId 0 to a team sends (2, 2). A new captain also gets (2, 1) from the
            // block below, so both requests go out.
            if (_old.teamId == 0L && m_ProtoObj.teamInfo.teamId != 0L) 
            {
                TeamInfoManager.instance.RequestAutoMappingTeam(2, 2);
            }
            if (m_ProtoObj.teamInfo.captainId == MainCharacterBase.instance.mInfo.id)
            {
                // A captain does not follow anyone, so any open follow invitation is closed and
                // Team_FollowState_Change is raised with false.
                if (TeamInfoManager.Instance.InviteFollow)
                {
                    //关闭跟随邀请框
                    UIManager.instance.HideUI(UIPrefab.TIPS_PANEL);
                    TeamInfoManager.Instance.InviteFollow = false;
                }
                GameEventManager.instance.OnEvent(GameEventEnum.Team_FollowState_Change, false);
                if (_old.teamId == 0L && m_ProtoObj.teamInfo.teamId != 0L) 
                {
                    TeamInfoManager.instance.RequestAutoMappingTeam(2,1);
                }
                // Growing from under five to five or more members sends (2, 1).
                if (_old.relationObjects.Count < 5 && m_ProtoObj.teamInfo.relationObjects.Count >= 5) 
                {
                    TeamInfoManager.instance.RequestAutoMappingTeam(2, 1);
                }
                // Dropping from exactly five to four or fewer asks the captain through a prompt.
                // The first callback sends (1, 1) and the second sends (2, 1). A drop from six to
                // four does not match this test.
                if (_old.relationObjects.Count == 5 && m_ProtoObj.teamInfo.relationObjects.Count <= 4) 
                {
                    UITipsPanel.DoSimple(Util.Helper.GetLanguage(50010549), true, state => 
                    {
                        TeamInfoManager.instance.RequestAutoMappingTeam(1, 1);
                    }, () => 
                    {
                        TeamInfoManager.instance.RequestAutoMappingTeam(2,1);
                    }, false, string.Empty, string.Empty);
                }
            }
            MainCharacterBase.instance.PlayHUD(HUDShowMode.NoChange);
            // Merges old and new member ids with no duplicates. Players who just left therefore
            // get their HUD redrawn as well.
            List<long> _memberIds = new List<long>();
            foreach (RelationObject _oldObj in _old.relationObjects) 
            {
                if (!_memberIds.Contains(_oldObj.id)) 
                {
                    _memberIds.Add(_oldObj.id);
                }
            }
            foreach (RelationObject _newObj in m_ProtoObj.teamInfo.relationObjects) 
            {
                if (!_memberIds.Contains(_newObj.id))
                {
                    _memberIds.Add(_newObj.id);
                }
            }
            // Every comparison with _old is done above this call, which replaces the stored team.
            TeamInfoManager.Instance.ReceiveMyTeamInfo(m_ProtoObj.teamInfo);
            GameEventManager.Instance.OnEvent(GameEventEnum.TeamSelf_Update);
            foreach (var pid in _memberIds) 
            {
                OtherPlayer _other = CharacterManager.instance.GetPlayer(pid);
                if (_other != null) 
                {
                    _other.PlayHUD(HUDShowMode.NoChange);
                }
            }

            MercenaryManager.Instance.BeginingMercenary(becomeCaptain);
        }
    }
}
