/*
 * Keeps the client's copy of team state: the public team list, the ids of nearby teams and
 * players, and the local player's own team with its members, captain and applicants. Request
 * methods check local conditions such as a single-player copy map, the team function being
 * unlocked, or already being in a team, and then send protocol messages over TCPConnection.
 * Receive methods are called with server replies and overwrite the cached state. Joining by link
 * takes two steps: RequestJoinTeamByLink stores linkRequestId and asks for the team list, and
 * ReceiveTeamInfo sends the join application only if that team appears in the refreshed list.
 * Captain and follow checks read mainPanelObjects, which ReceiveStateUpdate replaces, while member
 * lookups read selfTeamInfo.relationObjects. Repeated invites, follow notices and captain
 * applications are throttled by DOTween delay tweens, whose remaining time is shown to the player.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using DG.Tweening;
using ProtoMessage;
using UIFrameWork;
using AI;
using Util;
using Util.SingleInstance;
using Util.Network;
using UI;

namespace Game
{
    /// <summary>
    /// Singleton obtained through BaseManager; Init must run before any other member, because every
    /// collection and selfTeamInfo are created there and most methods dereference them without a
    /// null check.
    /// </summary>
    public class TeamInfoManager : BaseManager<TeamInfoManager>
    {
        // 队伍列表（公开，别人可见）
        private Dictionary<long, TeamInfo> dicAllTeams;
        // 周围玩家列表
        private List<RelationObject> playerListNearBy;
        // 自己的队伍信息（包含成员信息，私密）
        private TeamInfo selfTeamInfo;
        // 当前玩家选择
        private long curPlayerIdSelect;
        // 周围队伍ID列表
        private List<long> teamIdListNearBy;
        // 最近选择的招募内容历史
        private List<string> recruitContentHistoryList;
        // 队伍目标
        public bool isAutoMappingPlayer { get; set; }
        public bool isAutoMappingTeam { get; set; }

        /// <summary>
        /// Target and level range of the own team, copied from server data in ReceiveMyTeamInfo and
        /// sent back by RequestUpdateTeamSetting, RequestAutoMappingTeam and the list refresh in
        /// ReceiveQuitTeamInfo.
        /// </summary>
        public TeamTarget teamTarget { get; set; }
        public int oldTeamTarget { get; set; }
        public int oldTeamlevelMin { get; set; }
        public int oldTeamlevelMax { get; set; }
        public float timerTeamFollowUpdate = 0f;
        private readonly int MAX_TEAM_MEMBER_NUMBER = 5;
        /// <summary>
        /// selfTeamInfo is created non-null here, which HasJoinedTeam, FindPlayerInTeam and the
        /// request methods rely on. The TeamRecruit handler registered here is removed in Dispose
        /// with the same delegate, so Init and Dispose must be paired.
        /// </summary>
        public override void Init()
        {
            dicAllTeams = new Dictionary<long, TeamInfo>();
            playerListNearBy = new List<RelationObject>();
            teamIdListNearBy = new List<long>();
            recruitContentHistoryList = new List<string>();
            selfTeamInfo = new TeamInfo();
            teamTarget = new TeamTarget();
            SingleInstance<GameEventManager>.Instance.AddEvent<string>(GameEventEnum.TeamRecruit, OnTeamClickMsg);
        }
        /// <summary>
        /// Expects a message with at least two '|' fields, the second holding "teamId,targetId";
        /// for example "x|12345,7" gives linkId 12345 and targetId 7. Both parts are parsed with
        /// long.Parse and int.Parse, so non-numeric text throws.
        /// </summary>
        private void OnTeamClickMsg(string msg)
        {
            // The unlock check uses the local player's current level; when the function is locked,
            // a tip is shown and nothing is sent.
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.ZUDUI, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(455));
                return;
            }
            var param = msg.Split('|');
            long linkId = long.Parse(param[1].Split(',')[0]);
            int targetId = int.Parse(param[1].Split(',')[1]);
            var def = SingleInstance<TeamTargetDefManager>.Instance.GetDataByID(targetId);
            if (def != null)
            {
                // Both range ends are inclusive: with m_levelMin 30 and m_levelMax 50, levels 30
                // and 50 pass and 29 is rejected. An unknown targetId skips the level check
                // entirely.
                if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level > def.m_levelMax || MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level < def.m_levelMin)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(48));
                    return;
                }
            }
            // Team membership and copy-map checks are left to RequestJoinTeamByLink.
            RequestJoinTeamByLink(linkId);
        }
        private bool IsAutoFighting
        {
            get { return !MainCharacterAIHelper.isAutoRunning; }
        }
        /// <summary>
        /// Per-player invite cooldown: an entry exists only while its delay tween runs, because the
        /// tween's callback removes it, so ContainsKey means "still cooling down".
        /// </summary>
        private Dictionary<long, Tweener> recentRequestInvite = new Dictionary<long, Tweener>();
        public bool IsJoining { get; set; }
        public bool InviteFollow { get; set; }
        /// <summary>
        /// While true, GetFollowingState reports not following.
        /// </summary>
        public bool IsUpdateTeam { get; set; }
        /// <summary>
        /// Returns true only when no scene is loading, no team update is flagged, the captain is
        /// found in mainPanelObjects with a non-zero map, the local follow flag is set, the player
        /// is in a team and is not the captain. A side effect may be a request to leave the current
        /// copy map.
        /// </summary>
        public bool GetFollowingState()
        {
            if (SingleInstance<SceneManager>.Instance.IsLoading || IsUpdateTeam)
            {
                return false;
            }
            RelationObject captain;
            if (FindCaptain(out captain) && captain.mapModelId != 0)
            {
                var capMap = SingleInstance<MapDefManager>.Instance.GetDataByID(captain.mapModelId);
                if (capMap.m_type == 1)
                {
                    // For a captain on a type-1 map, following is off unless the player is on that
                    // same map id.
                    if (SingleInstance<SceneManager>.Instance.CurSceneMapId != capMap.m_id)
                    { //比如退出秘境，或者切换下线，这么会导致跟随
                        return false;
                    }
                }
                // The captain is on a type-0 map while the player is still inside a different
                // Copy_Map, so the player is asked to leave the instance first;
                // waitLeaveMapInstance makes that request go out once instead of on every poll.
                if (this.isFollowing && capMap.m_type == 0 && SingleInstance<SceneManager>.Instance.CurSceneType == Map_Type.Copy_Map && SingleInstance<SceneManager>.Instance.CurSceneMapId != capMap.m_id)
                {
                    if (!waitLeaveMapInstance)
                    {
                        waitLeaveMapInstance = true;
                        BaseManager<MapInstanceData>.Instance.ReqLeaveMapInstance();
                    }
                    return false;
                }
                return this.isFollowing && HasJoinedTeam() && selfTeamInfo.captainId != MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id;
            }
            return false;
        }

        /// <summary>
        /// Returns a new list of the cached teams, so callers may reorder or trim it without
        /// touching dicAllTeams; order follows dictionary enumeration.
        /// </summary>
        public List<TeamInfo> GetSquareTeamList()
        {
            List<TeamInfo> ret = new List<TeamInfo>();
            foreach (var team in dicAllTeams.Values)
            {
                ret.Add(team);
            }
            return ret;
        }
        /// <summary>
        /// Resolves the nearby ids against dicAllTeams; ids with no cached team, such as teams
        /// dropped in ReceiveTeamInfo for having no members, are skipped, so the result can be
        /// shorter than teamIdListNearBy.
        /// </summary>
        public List<TeamInfo> GetTeamListNearBy()
        {
            List<TeamInfo> ret = new List<TeamInfo>();
            foreach (var teamId in teamIdListNearBy)
            {
                if (dicAllTeams.ContainsKey(teamId) && dicAllTeams != null)
                {
                    ret.Add(dicAllTeams[teamId]);
                }
            }
            return ret;
        }
        // 队伍内找玩家
        public bool FindPlayerInTeam(long playerId, out RelationObject obj)
        {
            bool ret = false;
            obj = null;
            foreach (var item in selfTeamInfo.relationObjects)
            {
                if (item.id == playerId)
                {
                    ret = true;
                    obj = item;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// A captain on the player's current map is always followable. Otherwise the captain's map
        /// must exist, allow team follow and have m_limitlevel no higher than the player's level,
        /// and the player's current map must also allow team follow. Example: captain on a map with
        /// m_limitlevel 40 and player level 35 gives false.
        /// </summary>
        public bool IsCaptainFollowAble()
        {
            bool isFollowAble = false;
            RelationObject captain;
            if (!FindCaptain(out captain))
            {
                return false;
            }
            if (captain.id == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
            {
                return false;
            }
            if (captain.mapModelId == SingleInstance<SceneManager>.Instance.CurScene.MapID)
            {
                isFollowAble = true;
            }
            else
            {
                var cMap = SingleInstance<MapDefManager>.Instance.GetDataByID(captain.mapModelId);
                if (cMap == null || cMap.m_team_follow == 0)
                {
                    return false;
                }
                if (cMap.m_limitlevel > MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level)
                {
                    return false;
                }
                cMap = SingleInstance<MapDefManager>.Instance.GetDataByID(SingleInstance<SceneManager>.instance.CurScene.MapID);
                if (cMap == null || cMap.m_team_follow == 0)
                {
                    return false;
                }
                isFollowAble = true;
            }
            return isFollowAble;
        }
        /// <summary>
        /// Same rules as the overload above, but a failure caused by level alone sets reason to 1
        /// and targetMap to the captain's map so the caller can name it; every other failure leaves
        /// reason -1 and targetMap null.
        /// </summary>
        public bool IsCaptainFollowAble(out int reason, out MapDef targetMap)
        {
            targetMap = null;
            bool isFollowAble = false;
            reason = -1;
            RelationObject captain;
            if (!FindCaptain(out captain))
            {
                return isFollowAble;
            }
            if (captain.id == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
            {
                return isFollowAble;
            }
            if (captain.mapModelId == SingleInstance<SceneManager>.Instance.CurScene.MapID)
            {
                isFollowAble = true;
            }
            else
            {
                var cMap = SingleInstance<MapDefManager>.Instance.GetDataByID(captain.mapModelId);
                if (cMap == null || cMap.m_team_follow == 0)
                {
                    return isFollowAble;
                }
                if (cMap.m_limitlevel > MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level)
                {
                    reason = 1;
                    targetMap = cMap;
                }
                else
                {
                    cMap = SingleInstance<MapDefManager>.Instance.GetDataByID(SingleInstance<SceneManager>.instance.CurScene.MapID);
                    if (cMap == null || cMap.m_team_follow == 0)
                    {
                        return isFollowAble;
                    }
                    isFollowAble = true;
                }
            }
            return isFollowAble;
        }
        /// <summary>
        /// Set by GetFollowingState after it sends the leave-instance request.
        /// </summary>
        public bool waitLeaveMapInstance = false;
        /// <summary>
        /// Looks the captain id up in mainPanelObjects, not in relationObjects, so the captain is
        /// found only once ReceiveStateUpdate has delivered a list containing him.
        /// </summary>
        public bool FindCaptain(out RelationObject captain)
        {
            if (selfTeamInfo == null)
            {
                captain = null;
                return false;
            }
            if (FindPlayerStateInTeam(selfTeamInfo.captainId, out captain))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Compares only the id with captainId; the player does not need to be in any member list.
        /// </summary>
        public bool IsTargetCaptain(long id)
        {
            if (selfTeamInfo == null)
            {
                return false;
            }
            return selfTeamInfo.captainId == id;
        }
        /// <summary>
        /// Same search as the out overload, for callers that need only the yes or no answer.
        /// </summary>
        public bool FindPlayerInTeam(long playerId)
        {
            bool ret = false;
            foreach (var item in selfTeamInfo.relationObjects)
            {
                if (item.id == playerId)
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Searches mainPanelObjects, the state list from the latest ReceiveStateUpdate, which
        /// FindCaptain, RequestCaptainChange and ReceiveBecomeCaptainRequest use to get names and
        /// map ids.
        /// </summary>
        private bool FindPlayerStateInTeam(long playerId, out RelationObject obj)
        {
            bool ret = false;
            obj = null;
            foreach (var item in mainPanelObjects)
            {
                if (item.id == playerId)
                {
                    ret = true;
                    obj = item;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns the live list; ReceiveNearbyList swaps in a new list instead of refilling it, so
        /// a reference kept from an earlier call does not see later updates.
        /// </summary>
        public List<RelationObject> GetPlayerListNearBy()
        {
            return playerListNearBy;
        }
        public TeamInfo GetSelfTeamInfo()
        {
            return selfTeamInfo;
        }
        /// <summary>
        /// Counts relationObjects, so the count reflects the last ReceiveStateUpdate; it is 0 only
        /// when selfTeamInfo is null.
        /// </summary>
        public int GetSelfTeamMemberCount()
        {
            if (selfTeamInfo != null)
            {
                return selfTeamInfo.relationObjects.Count;
            }
            return 0;
        }
        // 获得队伍里选择的玩家（目前用于队长踢人）
        public bool GetTeamTargetSelect(out RelationObject retObj)
        {
            bool ret = false;
            retObj = null;
            foreach (var item in selfTeamInfo.relationObjects)
            {
                if (item.id == curPlayerIdSelect)
                {
                    retObj = item;
                    ret = true;
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns the current mainPanelObjects reference, which ReceiveStateUpdate replaces and
        /// ReceiveQuitTeamInfo clears in place.
        /// </summary>
        public List<RelationObject> GetMainPanelTeamItems()
        {
            return mainPanelObjects;
        }
        /// <summary>
        /// Cooldown tween for RequestTeamFollowNotify; null or not playing means a new notice may
        /// be sent.
        /// </summary>
        private Tweener recentRequestFollow;
        /**********************周围队伍信息的数据协议回调 begin*******************/
        public void ReceiveTeamInfo(List<TeamInfo> infoList)
        {
            dicAllTeams.Clear();
            foreach (var item in infoList)
            {
                if (!dicAllTeams.ContainsKey(item.teamId))
                {
                    if (item.relationObjects != null && item.relationObjects.Count > 0)
                    {
                        dicAllTeams.Add(item.teamId, item);
                    }
                }
            }
            // A non-zero linkRequestId means this list answers a join-by-link request; the
            // application goes out only if the linked team is in the fresh list, otherwise a tip
            // is shown.
            if (linkRequestId != 0)
            {
                if (dicAllTeams.ContainsKey(linkRequestId))
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(450));
                    var msg = new ReqApplyJoinTeamMessage();
                    msg.teamId = linkRequestId;
                    SingleInstance<TCPConnection>.Instance.Send(MID.ReqApplyJoinTeam, msg);
                }
                else
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(1393008)); // 队长没在线,您可以联系队长再尝试加入
                }
            }
            // Cleared on every reply, so a later list refresh cannot resend the same link
            // application.
            linkRequestId = 0;
        }
        /**********************周围队伍信息的数据协议回调 end*******************/
        public bool HasJoinedTeam()
        {
            return selfTeamInfo.teamId != 0;
        }
        public bool IsCaptain()
        {
            return GetSelfTeamInfo() != null && GetSelfTeamInfo().captainId == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id;
        }
        // 请求传送到队长身边
        public void RequestTeamPlayerTransmit()
        {
            TransmitToCaptainRequest ui;
        }
        // 请求队伍信息
        public void RequestTeamInfo(int target = 0)
        {
            ReqTeamInfoMessage msg = new ReqTeamInfoMessage();
            msg.reqType = 1; //0.全部，1.按target,2.按target和level
            msg.target = target; //目标ID
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqTeamInfo, msg);
        }
        /// <summary>
        /// Sends a follow notice to the whole team at most once per TEAM_REQUEST_FOLLOW_INTERVAL;
        /// the tween's callback clears the field when the interval ends.
        /// </summary>
        public void RequestTeamFollowNotify()
        {
            if (recentRequestFollow == null || !recentRequestFollow.IsPlaying())
            {
                recentRequestFollow = Helper.AddDelayAction(GameDefine.TEAM_REQUEST_FOLLOW_INTERVAL, () =>
                {
                    recentRequestFollow = null;
                });
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(1350191));
                ReqInformMemberFollowMessage msg = new ReqInformMemberFollowMessage();
                msg.teamId = selfTeamInfo.teamId;
                msg.informType = 1;
                SingleInstance<TCPConnection>.instance.Send(MID.ReqInformMemberFollow, msg);
            }
            else
            {
                // Remaining seconds are total duration minus elapsed plus one, formatted without
                // decimals: with a 10-second interval and 3.4 seconds elapsed, 10 - 3.4 + 1 = 7.6
                // shows as "8", and a running cooldown never shows 0.
                string tips = string.Format(Helper.GetLanguage(1350190), (recentRequestFollow.Duration(true) - recentRequestFollow.fullPosition + 1).ToString("0"));
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, tips);
            }

        }
        public void RequestTeamFollowSingleNotify(long playerId)
        {
            ReqInformMemberFollowMessage msg = new ReqInformMemberFollowMessage();
            msg.teamId = selfTeamInfo.teamId;
            // informType 2 targets the one player in inviteObject, while RequestTeamFollowNotify
            // uses informType 1 for the whole team; this path has no cooldown.
            msg.informType = 2;
            msg.inviteObject = playerId;
            SingleInstance<TCPConnection>.instance.Send(MID.ReqInformMemberFollow, msg);
        }
        // 设置本地跟随状态
        public void SetFollowState(bool state)
        {
            if (!state)
            {
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.CanFollow.Reset();
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.moveControl.ChangeState(MoveStateEnum.None);
            }
            this.isFollowing = state;
        }
        // 刷新队伍信息里个人的状态信息（只需要发一条协议，服务器会广播队伍里所有人）
        public void RequestTeamStateUpdate()
        {
            if (selfTeamInfo.teamId == 0)
            {
                return;
            }
            requestTeamUpdate.teamId = selfTeamInfo.teamId;
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqUpdateTeamState, requestTeamUpdate);

        }
        // 创建队伍
        public void RequestCreateTeam(int targetId, int minLevel, int maxLevel, int maxNum = 5)
        {
            if (BaseManager<MapInstanceData>.instance.IsInSingleCopyMap())
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(49));
                return;
            }
            ReqCreateOrganizationMessage msg = new ReqCreateOrganizationMessage();
            msg.target = targetId;
            msg.captainId = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id;
            msg.minLevel = minLevel;
            msg.maxLevel = maxLevel;
            msg.maxNum = maxNum;
            msg.reqType = 1;
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqCreateOrganization, msg);
        }
        //更新条件
        public void RequestUpdateTeam(int targetId, int minLevel, int maxLevel, int maxNum = 5)
        {
            ReqCreateOrganizationMessage msg = new ReqCreateOrganizationMessage();
            msg.target = targetId;
            msg.minLevel = minLevel;
            msg.maxLevel = maxLevel;
            msg.maxNum = maxNum;
			msg.reqType = 2;
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqCreateOrganization, msg);
        }
        //更新队伍自动喊话设置
        public void RequestUpdateTeamSetting(int level,int power, bool isAuto)
        {
            ReqCreateOrganizationMessage msg = new ReqCreateOrganizationMessage();
            msg.target = teamTarget.target;
            msg.minLevel = teamTarget.levelMin;
            msg.maxLevel = teamTarget.levelMax;
            msg.maxNum = 5;
            msg.reqType = 2;
            msg.teamLevel = level;
            msg.teamPower = power;
            msg.isAutoAgree = isAuto;
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqCreateOrganization, msg);
        }
        // 点击队伍通过链接加入队伍
        public void RequestJoinTeamByLink(long teamId)
        {
            if (HasJoinedTeam()
                && selfTeamInfo.teamId == teamId)
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(51));
                return;
            }
            if (HasJoinedTeam())
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50));
                return;
            }
            if (BaseManager<MapInstanceData>.instance.IsInSingleCopyMap())
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(49));
                return;
            }
            linkRequestId = teamId;
            RequestTeamInfo();
        }
        // 申请加入队伍
        public void RequestJoinTeam(long teamId)
        {
            if (HasJoinedTeam()
                && selfTeamInfo.teamId == teamId)
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(51));
                return;
            }
            if (HasJoinedTeam())
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50));
                return;
            }
            if (BaseManager<MapInstanceData>.instance.IsInSingleCopyMap())
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(49));
                return;
            }
            var req = new ReqApplyJoinTeamMessage();
            req.teamId = teamId;
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqApplyJoinTeam, req);
        }
        // 申请自动匹配队伍
        public void RequestAutoMappingTeam(int mappingType, int reqType)
        {
            var msg = new ReqAutoMappingMessage();
            msg.target = teamTarget.target;
            msg.mappingType = mappingType;
            msg.reqType = reqType;
            msg.teamId = selfTeamInfo.teamId;
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqAutoMapping, msg);
        }
        // 同意入队申请
        public void RequestAcceptTeamApply(long playerId, int reqType)
        {
            if (BaseManager<MapInstanceData>.instance.IsInSingleCopyMap())
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(49));
                return;
            }
            var msg = new ReqAcceptJoinTeamMessage();
            msg.playerid = playerId;
            msg.teamId = selfTeamInfo.teamId;
            msg.reqType = reqType;
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqAcceptJoinTeam, msg);
        }
        // 清空入队申请
        public void RequestClearTeamApply()
        {
            var msg = new ReqAcceptJoinTeamMessage();
            msg.playerid = 0;
            msg.teamId = selfTeamInfo.teamId;
            msg.reqType = 2;
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqAcceptJoinTeam, msg);
        }
        // 退出队伍
        public void RequestQuitTeam()
        {
            UITipsPanel.DoSimple("确定离开队伍？", true, (state) =>
            {
                var msg = new ReqQuitTeamMessage();
                msg.teamId = selfTeamInfo.teamId;
                SingleInstance<TCPConnection>.Instance.Send(MID.ReqQuitTeam, msg);
            });
        }
        /// <summary>
        /// Same request without the confirmation dialog.
        /// </summary>
        public void RequestQuitTeamImmediaty()
        {
            var msg = new ReqQuitTeamMessage();
            msg.teamId = selfTeamInfo.teamId;
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqQuitTeam, msg);
        }
        // 刷新队伍列表
        public void RequestNearByList(int reqType)
        {
            var msg = new ReqNearbyListMessage();
            msg.reqType = reqType;
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqNearbyList, msg);
        }
        // 请求队长踢人
        public void RequestKickOutTeam(long playerId)
        {
            UITipsPanel.DoSimple("确认移除该玩家", true, (state) =>
            {
                var msg = new ReqKickOutTeamMessage();
                msg.teamId = selfTeamInfo.teamId;
                msg.playerid = playerId;
                SingleInstance<TCPConnection>.Instance.Send(MID.ReqKickOutTeam, msg);
            });
        }
        // 转让队长
        public void RequestCaptainChange(long playerId)
        {
            RelationObject targetPlayer;
            if (FindPlayerStateInTeam(playerId, out targetPlayer))
            {
                try
                {
                    var language = Helper.GetLanguage(458);
                    var tips = string.Format(language, targetPlayer.name);
                    UITipsPanel.DoSimple(tips, true, (state) =>
                    {
                        var msg = new ReqCaptainChangeMessage();
                        msg.playerid = playerId;
                        msg.teamId = selfTeamInfo.teamId;
                        SingleInstance<TCPConnection>.Instance.Send(msg.msgID, msg);
                    });
                }
                catch (Exception)
                {
                    Debug.Log("检查LanguageId = 458");
                    throw;
                }
            }
        }
        // 发起邀请
        public bool RequestInviteTeam(long playId, int level, int inviteType = 1)
        {
            if (BaseManager<MapInstanceData>.instance.IsInSingleCopyMap())
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(49));
                return false;
            }
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.ZUDUI, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(455));
                return false;
            }
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.ZUDUI, level, false))
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(53));
                return false;
            }
            // First invite to this player within the interval: the cooldown entry is added before
            // sending, so a second call in the same frame already hits the cooldown branch.
            if (!recentRequestInvite.ContainsKey(playId))
            {
                Tweener t = Helper.AddDelayAction(GameDefine.TEAM_REQUEST_INVITE_INTERVAL, () =>
                {
                    if (recentRequestInvite != null && recentRequestInvite.ContainsKey(playId))
                        recentRequestInvite.Remove(playId);
                });
                recentRequestInvite.Add(playId, t);
                ReqInviteTeamMessage req = new ReqInviteTeamMessage();
                req.inviteType = 1;
                req.playerid.Add(playId);
                SingleInstance<TCPConnection>.Instance.Send(MID.ReqInviteTeam, req);
                // Captain and team-less players see the same tip; an ordinary member sees a
                // different one.
                if (IsCaptain())
                {
                    SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(463));
                }
                else if (HasJoinedTeam())
                {
                    SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(464));
                }
                else
                {
                    SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(463));
                }
            }
            else
            {
                // The stored tween supplies the remaining time, computed the same way as in
                // RequestTeamFollowNotify.
                Tweener t = recentRequestInvite[playId];
                string tips = string.Format(Helper.GetLanguage(1350190), (t.Duration(true) - t.fullPosition + 1).ToString("0"));
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, tips);
                return false;
            }
            return true;
        }
        // 一键邀请
        public void RequestInviteTeamOneKey(List<long> playerId)
        {
            if (BaseManager<MapInstanceData>.instance.IsInSingleCopyMap())
            {
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(49));
                return;
            }
            ReqInviteTeamMessage req = new ReqInviteTeamMessage();
            foreach (var id in playerId)
            {
                req.playerid.Add(id);
            }
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqInviteTeam, req);

        }
        /// <summary>
        /// Cooldown tween for RequestBecomeCaptain, cleared by its own callback when the interval
        /// ends.
        /// </summary>
        private Tweener recentRequestCaptain;
        // 本人请求成队长
        public void RequestBecomeCaptain()
        {
            if (selfTeamInfo == null || selfTeamInfo.captainId == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
            {
                return;
            }
            if (recentRequestCaptain == null || !recentRequestCaptain.IsPlaying())
            {
                recentRequestCaptain = Helper.AddDelayAction(GameDefine.TEAM_REQUEST_CAPTAIN_INTERVAL, () =>
                {
                    recentRequestCaptain = null;
                });
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(1350192));
                ReqApplyTeamMessage msg = new ReqApplyTeamMessage();
                msg.captainId = selfTeamInfo.captainId;
                msg.applyId = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id;
                SingleInstance<TCPConnection>.Instance.Send(MID.ReqApplyTeam, msg);
            }
            else
            {
                string tips = string.Format(Helper.GetLanguage(1350190), (recentRequestCaptain.Duration(true) - recentRequestCaptain.fullPosition + 1).ToString("0"));
                SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, tips);
            }
        }
        /// <summary>
        /// type 1 is sent from the first dialog callback in ReceiveBecomeCaptainRequest and type 2
        /// from the second.
        /// </summary>
        private void RequestApplyBecomeCaptain(int type, long playerId)
        {
            ReqAffirmApplyTeamMessage msg = new ReqAffirmApplyTeamMessage();
            msg.type = type;
            msg.applyId = playerId;
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqAffirmApplyTeam, msg);
        }

        /// <summary>
        /// Acts only when the local player is the captain addressed and the applicant appears in
        /// mainPanelObjects. Both dialog callbacks check the team again when clicked, because
        /// membership or captaincy may have changed while the dialog was open.
        /// </summary>
        public void ReceiveBecomeCaptainRequest(long playerId, long captainId)
        {
            if (captainId == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
            {
                RelationObject teamObj;
                if (FindPlayerStateInTeam(playerId, out teamObj))
                {
                    string language = string.Format(Helper.GetLanguage(1350193), teamObj.name);
                    UITipsPanel.DoSimple(language, true, (b) =>
                    {
                        if (!FindPlayerInTeam(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id) || selfTeamInfo.captainId != MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                        {
                            SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(1350195));
                        }
                        else if (!FindPlayerInTeam(playerId))
                        {
                            string tips = string.Format(Helper.GetLanguage(1350194), teamObj.name);
                            SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, tips);
                        }
                        else
                        {
                            RequestApplyBecomeCaptain(1, playerId);
                        }
                    }, () =>
                    {
                        if (!FindPlayerInTeam(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id) || selfTeamInfo.captainId != MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                        {
                            SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(1350195));
                        }
                        else if (FindPlayerInTeam(playerId))
                        {
                            RequestApplyBecomeCaptain(2, playerId);
                        }
                    }, false, Helper.GetLanguage(50010345), Helper.GetLanguage(60000061));
                }
            }
        }

        /*************周围玩家列表更新 begin*****************/
        public void ReceiveNearbyList(ResNearbyListMessage msg)
        {
            teamIdListNearBy.Clear();
            if (msg.teamId != null)
            {
                foreach (var item in msg.teamId)
                {
                    teamIdListNearBy.Add(item);
                }
            }
            if (msg.playerid != null)
            {
                playerListNearBy = msg.playerid;
            }
        }
        /*************周围玩家列表更新 end*****************/

        /*************收到邀请 begin*****************/
        // ReqInviteTeamAckMessage
        public void ReceiveInviteTeam(ResInviteTeamMessage msg)
        {
            if (HasJoinedTeam() || BaseManager<MapInstanceData>.instance.IsInSingleCopyMap() || !SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.ZUDUI, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                return;
            }
            var info = msg.inviteObject;
            var name = info.name;
            var def = SingleInstance<TeamTargetDefManager>.Instance.GetDataByID(msg.target);
            // With no definition for the target, the name is left empty and the sender's level
            // range is shown. For a non-zero target, the sender's level range replaces the range from
            // the definition.
            string tips = def == null ? string.Format(Helper.GetLanguage(1393003), name, "", msg.minLevel, msg.maxLevel) : string.Format(Helper.GetLanguage(1393003), name, def.m_name, def.m_levelMin, def.m_levelMax);
            if (msg.target != 0 && def != null)
                tips = string.Format(Helper.GetLanguage(1393003), name, def.m_name, msg.minLevel, msg.maxLevel);
            UITipsPanel.DoCountDown(tips, 10, () =>
            {
                UIManager.Instance.HideUI("ui_tips_panel", false);
                ReqConsentJoinTeamMessage req = new ReqConsentJoinTeamMessage();
                req.playerid = info.id;
                req.reqType = 2;
                SingleInstance<TCPConnection>.Instance.Send(MID.ReqConsentJoinTeam, req);
            }, Helper.GetLanguage(60000061), "同意加入", () =>
            {
                UIManager.Instance.HideUI("ui_tips_panel", false);
                ReqConsentJoinTeamMessage req = new ReqConsentJoinTeamMessage();
                req.playerid = info.id;
                req.reqType = 2;
                SingleInstance<TCPConnection>.Instance.Send(MID.ReqConsentJoinTeam, req);
            }, () =>
            {
                UIManager.Instance.HideUI("ui_tips_panel", false);
                ReqConsentJoinTeamMessage req = new ReqConsentJoinTeamMessage();
                req.playerid = info.id;
                req.reqType = 1;
                SingleInstance<TCPConnection>.Instance.Send(MID.ReqConsentJoinTeam, req);
            });
        }
        /*************收到邀请 end*****************/

        /*************本人的队伍信息 begin*****************/
        public void ReceiveMyTeamInfo(TeamInfo info)
        {
            selfTeamInfo = info;
            teamTarget.target = info.target;
            teamTarget.levelMin = info.minLevel;
            teamTarget.levelMax = info.maxLevel;
            teamTarget.TeamLevel = info.teamLevel;
            teamTarget.TeamPower = info.teamPower;
            teamTarget.IsAutoOpenApply = info.isAutoAgree;
            if (selfTeamInfo.teamId == 0)
            {
                teamTarget.target = 0;
                var def = SingleInstance<TeamTargetDefManager>.instance.GetDataByID(0);
                if (def != null)
                {
                    teamTarget.levelMin = def.m_levelMin;
                    teamTarget.levelMax = def.m_levelMax;
                }
            }
        }
        /// <summary>
        /// Clears the own team in place, including mainPanelObjects, which is the same list object
        /// the last ReceiveStateUpdate received. The public list is refreshed only while the team
        /// panel is open, filtered by the current target.
        /// </summary>
        public void ReceiveQuitTeamInfo(ResQuitTeamMessage msg)
        {
            selfTeamInfo.teamId = 0;
            selfTeamInfo.relationObjects.Clear();
            mainPanelObjects.Clear();
            selfTeamInfo.candidateObjects.Clear();
            if (UIManager.Instance.IsShowPanel("ui_team_panel"))
            {
                RequestTeamInfo(teamTarget.target);
            }
        }

        // 收到队伍状态更新通知
        // ResUpdateTeamStateAckMessage
        private List<RelationObject> mainPanelObjects = new List<RelationObject>();
        /// <summary>
        /// mainPanelObjects takes the caller's list by reference, while
        /// selfTeamInfo.relationObjects gets the same elements copied into its own list, so later
        /// changes to one list do not change the other.
        /// </summary>
        public void ReceiveStateUpdate(List<RelationObject> relationObjects)
        {
            mainPanelObjects = relationObjects;
            // 更新selfTeamInfo
            selfTeamInfo.relationObjects.Clear();
            foreach (var obj in relationObjects)
            {
                selfTeamInfo.relationObjects.Add(obj);
            }
        }
        /// <summary>
        /// Single shared request object, filled and sent by RequestTeamStateUpdate.
        /// </summary>
        ProtoMessage.ReqUpdateTeamStateMessage requestTeamUpdate = new ProtoMessage.ReqUpdateTeamStateMessage();

        public override void Dispose()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent<string>(GameEventEnum.TeamRecruit, OnTeamClickMsg);
        }

        public override void Free()
        {
        }


        /// <summary>
        /// Adds a red point only when the function is unlocked, the player is captain and at least
        /// one applicant is waiting. When the player is not captain or no one is waiting, an empty
        /// list is still passed to AddData.
        /// </summary>
        public void CheckRedData()
        {
            if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.ZUDUI, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                return;
            }
            List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
            TeamInfo info = BaseManager<TeamInfoManager>.Instance.GetSelfTeamInfo();
            if (info != null && info.captainId == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id && info.candidateObjects.Count > 0)
            {
                reds.Add(new RedPointsDataManager.Red(RedType.Team_Apply, "0"));
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Team_Apply, reds);

        }

        // 同步跟随状态
        public void SendFollowTargetREQ(bool state)
        {
            ReqCancelFollowMessage msg = new ReqCancelFollowMessage();
            msg.followState = state ? 1 : 0;
            SingleInstance<TCPConnection>.Instance.Send(MID.ReqCancelFollow, msg);
        }

        /// <summary>
        /// Broadcasts Team_Follow false and clears the flag; unlike SetFollowState(false) it does
        /// not reset CanFollow or the move state.
        /// </summary>
        public void ResetFollow()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<bool>(GameEventEnum.Team_Follow, false);
            this.isFollowing = false;
        }

        /// <summary>
        /// Local follow flag read by GetFollowingState and written only by SetFollowState and
        /// ResetFollow.
        /// </summary>
        bool isFollowing = false;
        private long linkRequestId = 0; // 通过链接加入需要先请求队伍信息，在回调里再发一次申请消息
        #region 雇佣佣兵的逻辑
        /// <summary>
        /// When the instance allows mercenaries, the player is in a team and has fewer members than
        /// m_min_players, it offers to hire the difference; with m_min_players 5 and 3 members, 2
        /// are requested. Otherwise call runs at once, so call must not be null. On the hiring path
        /// call is only stored in recruitResultCall, not run here.
        /// </summary>
        public void RecruitMercenary(MapinstanceDef def, Action call)
        {
            //还缺多少人
            int myTeamPersons = GetSelfTeamMemberCount();
            if (def != null && def.m_has_mercenary == 1 && HasJoinedTeam() && myTeamPersons < def.m_min_players)
            {
                recruitResultCall = call;
                //可以雇佣佣兵
                UITipsPanel.DoCountDown(Helper.GetLanguage(1393011), 3F,() => {
                    BaseManager<MapInstanceData>.Instance.SendHireRobotRequest(def.m_min_players - myTeamPersons);
                }, "招募", Helper.GetLanguage(60000080), () => {
                    BaseManager<MapInstanceData>.Instance.SendHireRobotRequest(def.m_min_players - myTeamPersons);
                    // Instance types 15 and 2 also cancel the circle task, and only in this
                    // callback, not in the first one.
                    if (def.m_type == 15 || def.m_type == 2)
                    {
                        BaseManager<TasksManager>.instance.CancelCircleTask();
                    }
                });
            }
            else
            {
                call.Invoke();
            }
        }
        /// <summary>
        /// Continuation saved by RecruitMercenary when hiring is offered; this class stores it but
        /// never invokes it.
        /// </summary>
        public Action recruitResultCall;
        #endregion
    }
}
