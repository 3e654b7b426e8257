/*
 * Keeps the client's state for battle maps and sends every battle-related request to the server
 * over the shared TCP connection. Server replies come in through the SetInfo overloads and
 * AddBattleSignInfo. These fill the battle definition, three server-time counters, the player's
 * team side, the guild names, the per-round challenge lists and the cable/signal dictionary. The
 * query methods then read that state for UI and gameplay checks. Each Req method only builds a
 * protobuf message and sends it with its message ID, without waiting for a reply. Several checks
 * need the scene type to be Fight_Map and battleDef to have been set by
 * SetInfo(EnterBattleResponse) first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.SingleInstance;
using ProtoBuf;
using Util.Network;
using ProtoMessage;
using UI;
using Game;
using Random = UnityEngine.Random;

namespace Game {
    /// <summary>
    /// The single shared manager, reached through the BaseManager instance accessors. Some methods
    /// go through BattleManager.instance or Instance rather than this, so they act on that shared
    /// object's fields.
    /// </summary>
    public class BattleManager : Util.BaseManager<BattleManager> {

        #region DATA

        /// <summary>
        /// The three counters are filled only by SetInfo(EnterBattleResponse), from the server's
        /// end, start and create times.
        /// </summary>
        private ServerUnixTimeCounter m_endCounter = new ServerUnixTimeCounter();
        private ServerUnixTimeCounter m_startCounter = new ServerUnixTimeCounter();
        private ServerUnixTimeCounter m_createCounter = new ServerUnixTimeCounter();
        
        public int clickTaskIndex; //点击任务的索引
        /// <summary>
        /// Stays null until SetInfo(EnterBattleResponse) runs, and stays null if the config id is
        /// not in the table. GetWaitTime, GetResultTime and CurBattleType check for null;
        /// GetTotalTime does not, so call it only once this is set.
        /// </summary>
        public BattleDef battleDef;
        public int reliveCount;
        public Trigger_Flag_Area curFlagArea;
        public GameObject flagA;
        public GameObject flagB;
        public bool isFlagAReturned = false;
        public bool isFlagBReturned = false;

        //战旗相关
        public bool IsSelfA = false;
        public bool IsSelfB = false;
        /// <summary>
        /// Both guild names are set by SetInfo(GuildChallengeEnterResponse) and are left unchanged
        /// by the other SetInfo overloads.
        /// </summary>
        public string guildBattleAName;
        public string guildBattleBName;

        /// <summary>
        /// Keyed by the 1-based round number and rebuilt from scratch by
        /// SetInfo(GuildChallengeBattleInfoResponse).
        /// </summary>
        public Dictionary<int, List<ChallengeInfo>> challengeListInfoDic = new Dictionary<int, List<ChallengeInfo>>();
        /// <summary>
        /// Holds the number of round entries in the last challenge-info response, including entries
        /// that were skipped for being out of order.
        /// </summary>
        public int curRound;
        /// <summary>
        /// Cleared on every challenge-info update. GetPosIndexByID reads it and returns 0 for ids
        /// it does not hold.
        /// </summary>
        public Dictionary<long, int> posGuildIDDic = new Dictionary<long, int>();

        //命运战场相关
        public Dictionary<InhaulCableEnum, BattleSignInfo> battleSignDic = new Dictionary<InhaulCableEnum, BattleSignInfo>(); //保存命运战场信号弹的信息
        public int createTime = 0;
        /// <summary>
        /// Backing field for IsEnterBattle; starts false.
        /// </summary>
        bool isEnterBattle = false;
        public bool isLaSuo = false; //命运战场是否显示拉索界面

        #endregion


        #region Getter/Setter

        /// <summary>
        /// These properties hand out the counter objects themselves, so they reflect whatever
        /// SetInfo last wrote into them.
        /// </summary>
        public ServerUnixTimeCounter EndTime {
            get { return m_endCounter; }
        }

        public ServerUnixTimeCounter StartTime {
            get { return m_startCounter; }
        }
        public ServerUnixTimeCounter CreateTime {
            get { return m_createCounter; }
        }
        #endregion

        #region BaseManager Implement
        /// <summary>
        /// The BaseManager lifecycle hooks do nothing here, so battle state carries over until the
        /// next server message overwrites it.
        /// </summary>
        public override void Dispose() {

        }

        public override void Free() {

        }

        public override void Init() {

        }
        #endregion

        #region BATTLESIGN

        /// <summary>
        /// 添加拉索信息
        /// </summary>
        public void AddBattleSignInfo(ResInhaulCableMessage msg) {
            // An existing entry is updated in place, so anyone holding that BattleSignInfo sees
            // the new end time and type. Otherwise a new entry is stored under the cable enum.
            // Writing battleSignType keeps the entry's field equal to its key.
            if (battleSignDic.ContainsKey(msg.inhaulCable)) {
                BattleSignInfo info = battleSignDic[msg.inhaulCable];
                info.battleSignType = msg.inhaulCable;
                info.endTime = msg.endTime;
                info.type = msg.type;
            } else {
                BattleSignInfo info = new BattleSignInfo();
                info.battleSignType = msg.inhaulCable;
                info.endTime = msg.endTime;
                info.type = msg.type;

                battleSignDic.Add(msg.inhaulCable, info);
            }
        }

        /// <summary>
        /// 移除信号弹信息（拉索状态完成时服务器会将状态变成2-完成, 客户端这里需要删除这个拉索状态）
        /// </summary>
        public void RemoveBattleSignInfo(BattleSignInfo info) {
            // Only the fields of the passed object change; the dictionary keeps the entry. type is
            // set to 2 before GetCableNum runs, so this entry no longer counts as type 3. For
            // example, with two type-3 entries, removing one gives a count of 1 and no event.
            // Removing the last gives 0 and fires Hide_LaSuo_Push. endTime is reset after the
            // count, which does not affect it.
            if (battleSignDic.ContainsKey(info.battleSignType)) {
                info.type = 2;
                int count = BattleManager.instance.GetCableNum();
                info.endTime = 0;
                if (count <= 0) {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Hide_LaSuo_Push);
                }
            }
        }

        /// <summary>
        /// The loop only changes fields of the values, not the dictionary, so the enumeration stays
        /// valid. Entries that are already type 2 or have endTime 0 are processed again on each
        /// call, and each such call can fire the hide event again when no type-3 entries remain.
        /// </summary>
        public void UpdateBattleSignInfoDic() {
            foreach (var item in battleSignDic) {
                if (item.Value.type == 2 || item.Value.endTime == 0) { //hide
                    RemoveBattleSignInfo(item.Value);
                }
            }
        }

        /// <summary>
        /// Returns null when the server has sent no info for this cable.
        /// </summary>
        public BattleSignInfo GetInhaulCable(InhaulCableEnum inhaulEnum) {
            if (battleSignDic.ContainsKey(inhaulEnum)) {
                return battleSignDic[inhaulEnum];
            }
            return null;
        }

        /// <summary>
        /// True only for type 1 (pulling in progress). Type 2 (finished) and type 3 (available to
        /// pull, as counted by GetCableNum) both return false.
        /// </summary>
        public bool IsInCableTime(InhaulCableEnum inhaulEnum) {
            if (battleSignDic.ContainsKey(inhaulEnum)) {
                if (battleSignDic[inhaulEnum].type == 1) { // 1-在拉索中 
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 自己是否已进入战场
        /// </summary>
        public bool IsEnterBattle {
            get { return isEnterBattle; }
            set { isEnterBattle = value; }
        }
        #endregion



        #region INFO

        /// <summary>
        /// A missing config only logs an error and does not stop the method. The counters and team
        /// side are still written even when battleDef ends up null.
        /// </summary>
        public void SetInfo(EnterBattleResponse info) {
            battleDef = SingleInstance<BattleDefManager>.instance.GetDataByID(info.battleInfo.configId);
            if (battleDef == null) {
                Debug.LogError("不存在战场ID：" + info.battleInfo.configId);
            }

            m_endCounter.SetEndTime(info.battleInfo.endTime);
            m_startCounter.SetStartTime(info.battleInfo.startTime);
            m_createCounter.SetCreateTime(info.battleInfo.createTime);

            // The team side stored on the main character is what CheckFlagIsCurTeamByName and
            // IsShowBattleFieldRedName later compare against.
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamSide = info.teamSide;
        }

        /// <summary>
        /// 设置战旗
        /// </summary>
        /// <param name="info"></param>
        public void SetInfo(GuildChallengeEnterResponse info) {
            // Also sets the main character's team side, the same way the EnterBattleResponse
            // overload does.
            guildBattleAName = info.guildAName;
            guildBattleBName = info.guildBName;
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamSide = info.teamSide;
        }

        public int GetTotalTime() {
            // Adds the two millisecond values before converting to whole seconds. For example,
            // 30000 + 600000 = 630000 ms gives 630. Adding first keeps sub-second parts together:
            // 1500 + 1500 gives 3, where dividing each part first would give 2.
            return (battleDef.m_wait_time + battleDef.m_exist_time) / 1000;
        }

        //战场等待时间
        public int GetWaitTime() {
            // Integer division truncates, so 2500 ms gives 2 seconds. Without a battle definition
            // the result is 0.
            if (battleDef != null) {
                return battleDef.m_wait_time / 1000;
            }
            return 0;
        }

        public int GetResultTime() {
            if (battleDef != null) {
                return battleDef.m_result_show_time / 1000;
            }
            return 0;
        }


        #endregion

        #region Utility

        /// <summary>
        /// Off a Fight_Map scene, or when no definition is loaded, the result is None. Otherwise
        /// the table's m_type number is cast straight to BattleType.
        /// </summary>
        public BattleType CurBattleType {
            get {
                BattleType result = BattleType.None;
                if (SingleInstance<SceneManager>.instance.CurSceneType == ProtoMessage.Map_Type.Fight_Map) {
                    if (battleDef == null) {
                        result = BattleType.None;
                    } else {
                        result = (BattleType)battleDef.m_type;
                    }
                } else {
                    result = BattleType.None;
                }
                return result;
            }
        }

        #endregion

        #region REQUEST

        //命运战场、拉索战场
        public void ReqBattleInfo(int type) {
            // Types 1 and 5 both fetch destiny-battle info and type 2 fetches flag-battle info.
            // Any other value sends nothing.
            switch (type) {
                case 1:
                case 5:
                    BattleManager.instance.ReqDestinyBattleInfo();
                    break;
                case 2:
                    BattleManager.instance.ReqFlagBattleInfo();
                    break;
            }
        }


        public void ReqEnterBattle(int type) {
            // While the player is in a team, no entry request is sent. A tip (language 50010535)
            // is shown instead, and its callback only asks to leave the team, so entering needs
            // another call afterwards.
            if (BaseManager<TeamInfoManager>.instance.HasJoinedTeam()) {
                string content = Helper.GetLanguage(50010535);
                UITipsPanel.DoSimple(content, true, (bool status) => {
                    BaseManager<TeamInfoManager>.Instance.RequestQuitTeamImmediaty();
                });
            } else {
                var dest = new EnterBattleRequest() {
                    type = type
                };
                SingleInstance<TCPConnection>.instance.Send(MID.EnterBattleReq, dest);
            }
        }


        /// <summary>
        /// Always asks for type 2 and, unlike ReqEnterBattle, skips the team check.
        /// </summary>
        public void ReqEnterFlagBattle() {
            var dest = new EnterBattleRequest() {
                type = 2,
            };
            SingleInstance<TCPConnection>.instance.Send(MID.EnterBattleReq, dest);

        }
        /// <summary>
        /// Sends the given type as is, with no team check.
        /// </summary>
        public void ReqEnterGuildBattle(int type) {
            var dest = new EnterBattleRequest() {
                type = type,
            };
            SingleInstance<TCPConnection>.instance.Send(MID.EnterBattleReq, dest);
        }

        public void ReqEnterLifeBattle(int type,bool bEnter=false) {
            var dest = new EnterBattleRequest() {
                type = type,
            };
            // Same team gate as ReqEnterBattle but with tip text 50010536. The request is built
            // before the check yet is sent only when the player is not in a team.
            if (BaseManager<TeamInfoManager>.instance.HasJoinedTeam()) {
                string content = Helper.GetLanguage(50010536);
                UITipsPanel.DoSimple(content, true, (bool status) => {
                    BaseManager<TeamInfoManager>.Instance.RequestQuitTeamImmediaty();
                });
            } else {
                SingleInstance<TCPConnection>.instance.Send(MID.EnterBattleReq, dest);
            }
        }
        /// <summary>
        /// Sends the same message ID and empty request as ReqGuildChallengeApply further down.
        /// </summary>
        public void ReqGuildGroupChallengeApply() {
            var dest = new GuildChallengeApplyRequest() {
            };
            SingleInstance<TCPConnection>.instance.Send(MID.GuildChallengeApplyReq, dest);
        }


        /// <summary>
        /// 进入落地点请求
        /// </summary>
        /// <param name="type">落地类型：开始铺垫,开始拉索，结束铺垫，结束拉索</param>
        public void ReqEnterBattleConfirm(int type) {
            var dest = new EnterBattleConfirmRequest() {
                type = type
            };
            SingleInstance<TCPConnection>.instance.Send(MID.EnterBattleConfirmReq, dest);
        }

        public void ReqLeaveBattleField() {
            var dest = new QuitBattleRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.QuitBattleReq, dest);
        }

        public void ReqBattleDamageRecord() {
            var dest = new BattleDamageRecordRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.BattleDamageRecordReq, dest);
        }

        //命运战场协议
        public void ReqDestinyBattleInfo() {
            var dest = new DestinyBattleInfoRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.DestinyBattleInfoReq, dest);
        }

        public void ReqDestinyBattleStatistics() {
            var dest = new DestinyBattleStatisticsRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.DestinyBattleStatisticsReq, dest);
        }

        public void ReqDestinyBattleTaskList() {
            var dest = new DestinyBattleTaskListRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.DestinyBattleTaskListReq, dest);
        }

        public void ReqDestinyBattleTaskAccept(int id) {
            var dest = new DestinyBattleTaskAcceptRequest() {
                taskId = id
            };
            SingleInstance<TCPConnection>.instance.Send(MID.DestinyBattleTaskAcceptReq, dest);
        }

        public void ReqBattleIntegralAwardInfo() {
            var dest = new BattleIntegralAwardInfoRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.BattleIntegralAwardInfoReq, dest);
        }

        public void ReqBattleIntegralAwardGet(int configId) {
            var dest = new BattleIntegralAwardGetRequest() {
                configId = configId
            };
            SingleInstance<TCPConnection>.instance.Send(MID.BattleIntegralAwardGetReq, dest);
        }

        public void ReqDestinyBattleRanking() {
            var dest = new DestinyBattleRankingRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.DestinyBattleRankingReq, dest);
        }

        //战旗协议
        public void ReqFlagBattleInfo() {
            var dest = new FlagBattleInfoRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.FlagBattleInfoReq, dest);
        }

        public void ReqFlagBoxAwardGet(int configid) {
            var dest = new FlagBoxAwardGetRequest() {
                configId = configid
            };
            SingleInstance<TCPConnection>.instance.Send(MID.FlagBoxAwardGetReq, dest);
        }

        public void ReqFlagApply() {
            var dest = new FlagApplyRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.FlagApplyReq, dest);
        }
        /// <summary>
        /// 军团战统计
        /// </summary>
        public void ReqFlagBattleStatistics() {
            var dest = new FlagBattleStatisticsRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.FlagBattleStatisticsReq, dest);
        }

        /// <summary>
        /// 战旗战( 单挑)统计 
        /// </summary>
        public void ReqFlagBattleSingle() {
            var dest = new FlagBattleSingleRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.FlagBattleSingleReq, dest);
        }

        /// <summary>
        /// 战旗状态修改(如果这里不传就是上旗)
        /// </summary>
        public void ReqFlagStatus(int team, int status) {
            var dest = new FlagStatusRequest() {
                teamSide = team,
                status = status//战旗状态,9：上旗中，1:完成；2：驻扎中；10：放下,11:读条中
            };
            SingleInstance<TCPConnection>.instance.Send(MID.FlagStatusReq, dest);
        }

        /// <summary>
        /// 判断战旗是否是自己阵营
        /// </summary>
        public bool CheckFlagIsCurTeamByName(string name) {
            // Matches the exact object name: side 1 owns "monster_zhanqi01" and side 2 owns
            // "monster_zhanqi02". Any other side value, including 0, returns false for every name.
            var curTeamSide = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamSide;
            if (curTeamSide == 1) {
                if (name == "monster_zhanqi01") {
                    return true;
                } else {
                    return false;
                }
            } else if (curTeamSide == 2) {
                if (name == "monster_zhanqi02") {
                    return true;
                } else {
                    return false;
                }
            }
            return false;
        }

        #endregion


        //战场战骑可以可以
        public bool BateleFieldCanRide() {
            // Riding is refused only when all three hold: the scene is Fight_Map, the battle type
            // is Flag, and the main character has picked up a flag. Every other case, including
            // non-battle maps, returns true.
            if (SingleInstance<SceneManager>.instance.CurSceneType == ProtoMessage.Map_Type.Fight_Map) {
                if (BattleManager.instance.CurBattleType == BattleType.Flag) {
                    if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.flagStatus == Flag_Status.Flag_Picked) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 是否显示战场红名
        /// </summary>
        public bool IsShowBattleFieldRedName(int teamSide) {
            //战场不显示优先级
            var curTeamSide = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamSide;
            // True only on a Fight_Map when the given side differs from the player's. The player's
            // side is read before the scene check, so the main character instance must exist even
            // outside battle maps.
            if (SingleInstance<SceneManager>.instance.CurSceneType == ProtoMessage.Map_Type.Fight_Map) {
                if (curTeamSide != teamSide) {
                    return true;
                }
            } else {
                return false;
            }
            return false;
        }


        /// <summary>
        /// Walks the table in its enumeration order and collects the rows of this battle type. It
        /// returns the first such row whose m_integral is at least the score, so each row's
        /// integral acts as an upper bound. For example, with rows 100, 300, 600 in that order, a
        /// score of 250 returns the 300 row. A score of 700 matches none and falls to the last row.
        /// At least one row of the type must exist, or indexing the empty list throws.
        /// </summary>
        public Battle_rankDef GetRankDef(int type, int score) {
            var data = SingleInstance<Battle_rankDefManager>.instance.data;
            List<Battle_rankDef> tempList = new List<Battle_rankDef>();
            foreach (var item in data) {
                if (type == item.Value.m_battle_type) {
                    tempList.Add(item.Value);
                    if (score <= item.Value.m_integral) {
                        return item.Value;
                    }
                }
            }
            if (score >= tempList[tempList.Count - 1].m_integral) {
                return tempList[tempList.Count - 1];
            }
            return tempList[0];
        }

        /// <summary>
        /// Returns the first row whose m_rank equals the level. Otherwise it falls back to the
        /// entry that data yields for index 0.
        /// </summary>
        public Battle_rankDef GetRankDef(int battleLevel) {
            var data = SingleInstance<Battle_rankDefManager>.instance.data;
            foreach (var item in data) {
                if (item.Value.m_rank == battleLevel) {
                    return item.Value;
                }
            }
            return data[0];
        }

        //军团战

        //战团战reqst
        public void ReqGuildDeclareWarInfo() {
            var dest = new GuildDeclareWarInfoRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.GuildDeclareWarInfoReq, dest);
        }

        /// <summary>
        /// killLimit and peopleLimit are passed through unchanged as the declaration's conditions.
        /// </summary>
        public void ReqDeclareGuild(long guildid, int kill, int people) {
            var dest = new DeclareGuildRequest() {
                declareGuildId = guildid,
                killLimit = kill,
                peopleLimit = people
            };
            SingleInstance<TCPConnection>.instance.Send(MID.DeclareGuildReq, dest);
        }

        public void ReqDeclareGuildNoticeList() {
            var dest = new DeclareGuildNoticeListRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.DeclareGuildNoticeListReq, dest);
        }

        public void ReqGuildDeclareWarNoticeHandle(long guildid, int type) {
            var dest = new GuildDeclareWarNoticeHandleRequest() {
                declareGuildId = guildid,
                type = type
            };
            SingleInstance<TCPConnection>.instance.Send(MID.GuildDeclareWarNoticeHandleReq, dest);

        }

        //军团对决

        public void ReqGuildChallengeApply() {
            var dest = new GuildChallengeApplyRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.GuildChallengeApplyReq, dest);
        }

        public void ReqGuildChallengeBattleInfo() {
            var dest = new GuildChallengeBattleInfoRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.GuildChallengeBattleInfoReq, dest);
        }

        public void ReqGuildChallengeReplace(int type, long playerid) {
            var dest = new GuildChallengeReplaceRequest() {
                targetPlayerId = playerid,
                type = type
            };
            SingleInstance<TCPConnection>.instance.Send(MID.GuildChallengeReplaceReq, dest);
        }

        public void ReqGuildChellengeMemberList() {
            var dest = new GuildChallengeMemberListRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.GuildChallengeMemberListReq, dest);
        }

        public void ReqGuildChallengeResult() {
            var dest = new GuildChallengeResultRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.GuildChallengeResultReq, dest);
        }

        /// <summary>
        /// An entry is kept only when its round field equals its 1-based position, so the server
        /// list must start at round 1 and run in order. For example, rounds [1, 2, 4] store keys 1
        /// and 2, drop the third entry, and still set curRound to 3. Items are copied into a new
        /// list, so the stored list is not the message's own list.
        /// </summary>
        public void SetInfo(GuildChallengeBattleInfoResponse msg) {
            curRound = msg.ChallengeBattleInfo.Count;
            Instance.challengeListInfoDic.Clear();
            Instance.posGuildIDDic.Clear();
            
            for (int i = 0; i < msg.ChallengeBattleInfo.Count; i++) {
                var tempList = new List<ChallengeInfo>();
                int round = i + 1;
                if (msg.ChallengeBattleInfo[i].round == round) {
                    foreach (ChallengeInfo item in msg.ChallengeBattleInfo[i].ChallengeInfoList) {
                        tempList.Add(item);
                    }

                    if (!challengeListInfoDic.ContainsKey(round)) {
                        challengeListInfoDic.Add(i + 1, tempList);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored list itself, so a caller that changes it changes the stored round. An
        /// unknown round gives a new empty list.
        /// </summary>
        public List<ChallengeInfo> GetCurRoundChallengeInfo(int round) {
            List<ChallengeInfo> tempList = new List<ChallengeInfo>();
            if (challengeListInfoDic.ContainsKey(round)) {
                tempList = challengeListInfoDic[round];
            }
            return tempList;
        }

        /// <summary>
        /// Returns the int value widened to long, or 0 when the id is not held.
        /// </summary>
        public long GetPosIndexByID(long id) {
            if (Instance.posGuildIDDic.ContainsKey(id)) {
                return Instance.posGuildIDDic[id];
            }
            return 0;
        }


        /// <summary>
        /// Finds the guilds that advanced into a round: ids seen in the previous round that also
        /// appear in the requested one. Round 1 has no previous round and returns null. Values
        /// outside 1–5 return an empty list.
        /// </summary>
        public List<long> GetWinnerIds(int round) {
            List<ChallengeInfo> round1Challenges = GetCurRoundChallengeInfo(1);
            List<ChallengeInfo> round2Challenges = GetCurRoundChallengeInfo(2);
            List<ChallengeInfo> round3Challenges = GetCurRoundChallengeInfo(3);
            List<ChallengeInfo> round4Challenges = GetCurRoundChallengeInfo(4);
            List<ChallengeInfo> round5Challenges = GetCurRoundChallengeInfo(5);
            List<long> guildIdList = new List<long>();
            List<long> round1GuildIds = new List<long>();
            List<long> round2GuildIds = new List<long>();
            List<long> round3GuildIds = new List<long>();
            List<long> round4GuildIds = new List<long>();
            List<long> round5GuildIds = new List<long>();

            // All five rounds are collected on every call, whatever round is asked. Ids of 0 are
            // skipped in each.
            if (round1Challenges != null) {
                foreach (var item in round1Challenges) {
                    if (item.battleAId != 0) {
                        round1GuildIds.Add(item.battleAId);
                    }

                    if (item.battleBId != 0) {
                        round1GuildIds.Add(item.battleBId);
                    }
                }
            }
            if (round2Challenges != null) {
                foreach (var item in round2Challenges) {
                    if (item.battleAId != 0) {
                        round2GuildIds.Add(item.battleAId);
                    }

                    if (item.battleBId != 0) {
                        round2GuildIds.Add(item.battleBId);
                    }
                }
            }
            if (round3Challenges != null) {
                foreach (var item in round3Challenges) {
                    if (item.battleAId != 0) {
                        round3GuildIds.Add(item.battleAId);
                    }

                    if (item.battleBId != 0) {
                        round3GuildIds.Add(item.battleBId);
                    }
                }
            }
            if (round4Challenges != null) {
                foreach (var item in round4Challenges) {
                    if (item.battleAId != 0) {
                        round4GuildIds.Add(item.battleAId);
                    }

                    if (item.battleBId != 0) {
                        round4GuildIds.Add(item.battleBId);
                    }
                }
            }
            if (round5Challenges != null) {
                foreach (var item in round5Challenges) {
                    if (item.battleAId != 0) {
                        round5GuildIds.Add(item.battleAId);
                    }

                    if (item.battleBId != 0) {
                        round5GuildIds.Add(item.battleBId);
                    }
                }
            }


            // The result keeps the previous round's order, and an id listed twice there is added
            // twice. For example, round 1 pairs (10 vs 20) and (30 vs 40), then round 2 pair (10
            // vs 30): asking for round 2 returns [10, 30].
            switch (round) {
                case 1:
                    guildIdList = null;
                    break;
                case 2:
                    foreach (long item in round1GuildIds) {
                        if (round2GuildIds.Contains(item)) {
                            guildIdList.Add(item);
                        }
                    }

                    break;
                case 3:
                    foreach (long item in round2GuildIds) {
                        if (round3GuildIds.Contains(item)) {
                            guildIdList.Add(item);
                        }
                    }
                    break;
                case 4:
                    foreach (long item in round3GuildIds) {
                        if (round4GuildIds.Contains(item)) {
                            guildIdList.Add(item);
                        }
                    }
                    break;
                case 5:
                    foreach (long item in round4GuildIds) {
                        if (round5GuildIds.Contains(item)) {
                            guildIdList.Add(item);
                        }
                    }
                    break;
                default:

                    break;
            }
            return guildIdList;
        }

        /// <summary>
        /// m_competition_time must hold exactly two comma-separated parts, each starting with a
        /// date followed by a space. Any other part count returns an empty string.
        /// </summary>
        public string GetSeasonTime(int season) {
            var tempDef = SingleInstance<Battle_seasonDefManager>.instance.GetDataByID(season);
            var time = tempDef.m_competition_time;
            string[] timeArr = time.Split(',');
            if (timeArr.Length == 2){
                //6月17日20点 - 6月18日20点
                
                string[] timeArr1 = timeArr[0].Split(' ');
                // Only the date before the first space is kept. Its hyphens are replaced with
                // localized text and localized suffix text 50010559 is appended. The end part is
                // built the same way, and the two are joined with a plain "-".
                string start = timeArr1[0].Replace("-", Helper.GetLanguage(50010557)).Replace("-", Helper.GetLanguage(50010558)) + Helper.GetLanguage(50010559);
                string[] timeArr2 = timeArr[1].Split(' ');
                string end = timeArr2[0].Replace("-", Helper.GetLanguage(50010557)).Replace("-", Helper.GetLanguage(50010558)) + Helper.GetLanguage(50010559);
                return start + "-" + end; ;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取打开拉索界面的按钮上显示的数字
        /// </summary>
        /// <returns></returns>
        public int GetCableNum() {
            // Counts entries of type 3. RemoveBattleSignInfo uses this count to decide when to
            // hide the cable panel.
            int count = 0;
            foreach (var item in battleSignDic) {
                if (item.Value.type == 3) { // 3-可拉索
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Does nothing, so the dictionaries, battleDef and the counters keep their values until a
        /// later SetInfo or AddBattleSignInfo replaces them.
        /// </summary>
        public void Clear() {

        }
    }   
}
