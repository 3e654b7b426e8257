using System;
using System.Collections.Generic;
using Game;
using ProtoBuf;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Jobs 34 to 48: HUD, travel, loot, gathering, tasks, auto-fight, instances, PvP, rankings.</summary>
    public class WorldAndPvpTests
    {
        public WorldAndPvpTests()
        {
            Launch.Prepare();
        }

        static MainCharacterBase Me(long id = 7001)
        {
            var me = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            me.mInfo.ID = id;
            return me;
        }

        /// <summary>Replies with msg and pumps until the handler raises ev with it.</summary>
        static T Raises<T>(WirePeer peer, MID id, T msg, GameEventEnum ev) where T : class, IExtensible
        {
            T got = null;
            Action<T> on = m => got = m;
            var events = SingleInstance<GameEventManager>.Instance;
            events.AddEvent(ev, on);
            try { peer.Reply(id, msg); WirePeer.Pump(() => got != null); }
            finally { events.RemoveEvent(ev, on); }
            return got;
        }

        // Two players on a map: another player's model asks for the hiding and spirit looks while the role defaults
        // are still loading; those calls wait for them instead of throwing out of the player's entry.
        [Fact]
        public void HidingAndSpiritLooksWaitForTheRoleDefaults()
        {
            var mesh = new UnityEngine.GameObject("OtherPlayer").AddComponent<CharacterMeshContrll>();
            typeof(CharacterMeshContrll).GetField("defaultParams", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            mesh.SetHidingState(true, true);
            mesh.SetSpiritState(true);
        }

        // Job 34: the HUD PK button asks for a mode; the server's attribute change sets the manager's current mode.
        [Fact]
        public void PkModeRequestAndAttributeChangeSetTheCurrentMode()
        {
            using var peer = new WirePeer();
            var me = Me();
            me.mInfo.PKState = PK_Model.PEACE_MODEL;
            BaseManager<PKInfoManager>.instance.RequestPkStateChanged(PK_Model.FIGHT_MODEL);
            var req = peer.Expect<ReqCutPkStateMessage>(MID.ReqCutPkState);
            Assert.Equal((7001L, PK_Model.FIGHT_MODEL), (req.personId, req.pktype));

            var change = new ResPersonAttributeChangeMessage { personId = 7001 };
            change.ability.Add(new AttributeChanged { type = (int)Property_Type.PkState, value1 = (long)PK_Model.FIGHT_MODEL });
            peer.Reply(MID.ResPersonAttributeChange, change);
            WirePeer.Pump(() => me.mInfo.PKState == PK_Model.FIGHT_MODEL);
            Assert.Equal(PK_Model.FIGHT_MODEL, BaseManager<PKInfoManager>.instance.currentPkMode);
            BaseManager<PKInfoManager>.instance.currentPkMode = PK_Model.PEACE_MODEL;
        }

        // Job 34: the dead panel's free revive sends type 2 off the battlefields; the answer sets the revive count.
        [Fact]
        public void FreeReviveSendsTypeTwoAndTheAnswerSetsTheReviveCount()
        {
            using var peer = new WirePeer();
            var me = Me();
            new UnityEngine.GameObject().AddComponent<UIDeadPanel>().OnClickFree();
            Assert.Equal(2, peer.Expect<ReqPlayerReliveMessage>(MID.ReqPlayerRelive).type);
            peer.Reply(MID.ResPlayerRelive, new ResPlayerReliveMessage { reliveInfo = new ReliveInfo { targetID = 7001, hp = 50, alreadySesurrectionCount = 3 } });
            WirePeer.Pump(() => me.mInfo.m_reviveCount == 3);
        }

        // Job 35: the change-line panel reads the line list the server answers with.
        [Fact]
        public void LineListRequestStoresTheAnsweredLines()
        {
            using var peer = new WirePeer();
            BaseManager<NetWorkInfoManager>.instance.RequestLineInfoList();
            peer.Expect<MapLineInfoRequest>(MID.MapLineInfoReq);
            var res = new MapLineChangeResponse();
            res.lines.Add(new LineInfo { line = 1 });
            res.lines.Add(new LineInfo { line = 2, state = 1 });
            peer.Reply(MID.MapLineChangeRes, res);
            WirePeer.Pump(() => BaseManager<NetWorkInfoManager>.instance.GetLineInfoList().Count == 2);
        }

        // Job 35: changing line is refused locally outside peace mode, and sent in it.
        [Fact]
        public void ChangeLineIsRefusedOutsidePeaceMode()
        {
            using var peer = new WirePeer();
            Me().mInfo.FightState = false;
            var pk = BaseManager<PKInfoManager>.instance;
            pk.currentPkMode = PK_Model.FIGHT_MODEL;
            try
            {
                BaseManager<NetWorkInfoManager>.instance.RequestChangeLineRequest(2);
                Assert.True(peer.Silent(MID.ChangeLineReq));
                pk.currentPkMode = PK_Model.PEACE_MODEL;
                BaseManager<NetWorkInfoManager>.instance.RequestChangeLineRequest(2);
                Assert.Equal(2, peer.Expect<ChangeLineRequest>(MID.ChangeLineReq).line);
            }
            finally { pk.currentPkMode = PK_Model.PEACE_MODEL; }
        }

        static DropItemListResponse Drop(long dropId, long itemId, params long[] owners)
        {
            var res = new DropItemListResponse { dropId = dropId, ownerList = new DropOwnerList() };
            foreach (var o in owners) res.ownerList.dropOwner.Add(new DropOwner { ownerId = o });
            res.itemList.Add(new DropItem { id = itemId, defineId = 1, pickType = (int)DropPickType.Normal, pos = new ProtoMessage.Vector3() });
            return res;
        }

        // Job 36: a drop owned by the player is picked up in one batched request; a drop owned by others stays locked.
        [Fact]
        public void OwnedDropsArePickedAndOthersStayLocked()
        {
            using var peer = new WirePeer();
            var me = Me();
            me.transform.position = UnityEngine.Vector3.zero;
            var drops = BaseManager<DropItemManager>.instance;
            drops.dicDropItem.Clear();
            peer.Reply(MID.DropItemListRes, Drop(900, 901, 7001));
            peer.Reply(MID.DropItemListRes, Drop(910, 911, 8002));
            WirePeer.Pump(() => drops.dicDropItem.Count == 2);
            Assert.False(drops.dicDropItem[911].unlocked);

            drops.PickUpCheck();
            var pick = Assert.Single(peer.Expect<DropItemPickRequest>(MID.DropItemPickReq).itemPick);
            Assert.Equal((901L, 900L), (pick.itemId, pick.dropId));
        }

        // Job 36: need/greed choices are sent together once every item of the roll has one.
        [Fact]
        public void RollChoicesAreSentOnceAllAreMade()
        {
            using var peer = new WirePeer();
            var drops = BaseManager<DropItemManager>.instance;
            drops.AddDropItemOperation(5, 2, new DropShakeNumber { itemId = 1, isNeed = 1 });
            Assert.True(peer.Silent(MID.DropShakeNumberReq));
            drops.AddDropItemOperation(5, 2, new DropShakeNumber { itemId = 2, isNeed = 0 });
            var req = peer.Expect<DropShakeNumberRequest>(MID.DropShakeNumberReq);
            Assert.Equal(5, req.id);
            Assert.Equal(new long[] { 1, 2 }, req.number.ConvertAll(n => n.itemId));
        }

        // Job 37: starting a gather names the node; digging a treasure map raises the dig answer.
        [Fact]
        public void GatherStartAndTreasureDig()
        {
            using var peer = new WirePeer();
            BaseManager<CollectGatherManager>.instance.CollectStart(1234, 56);
            var gather = peer.Expect<GatherStartRequest>(MID.GatherStartReq);
            Assert.Equal((1234L, 56), (gather.id, gather.configId));

            BaseManager<TreasureManager>.instance.ReqDigTreasure();
            peer.Expect<TreasureDigRequest>(MID.TreasureDigReq);
            Raises(peer, MID.TreasureDigRes, new TreasureDigResponse(), GameEventEnum.Treasure_Dig);
        }

        // Job 38: accepting a task names the task and the NPC it is taken from.
        [Fact]
        public void AcceptTaskNamesTaskAndNpc()
        {
            using var peer = new WirePeer();
            BaseManager<TasksManager>.instance.RequestAcceptTask(10010, 3001);
            var req = peer.Expect<ReqAccpetTaskMessage>(MID.ReqAccpetTask);
            Assert.Equal((10010, 3001L), (req.modelID, req.id));
        }

        // Job 38: a walk started on arrival (the AI going on to the next spot) is stopped by the next walk, whose
        // arrival then reports that walk only.
        [Fact]
        public void AWalkStartedOnArrivalIsStoppedByTheNextWalk()
        {
            using var peer = new WirePeer();
            var me = Me();
            me.transform.position = UnityEngine.Vector3.zero;
            var nav = me.NavmeshFind;
            bool first = false, leg = false, other = false;
            nav.GetPath(new UnityEngine.Vector3(10, 0, 0), 0, true, () => { first = true; nav.GetPath(new UnityEngine.Vector3(10, 0, 40), 0, true, () => leg = true); });
            WirePeer.Pump(() => { UnityEngine.EngineLoop.Tick(); return first; });
            nav.GetPath(new UnityEngine.Vector3(-30, 0, 0), 0, true, () => other = true);
            WirePeer.Pump(() => { UnityEngine.EngineLoop.Tick(); return other; });
            for (int i = 0; i < 5; i++) UnityEngine.EngineLoop.Tick();
            Assert.False(leg);
            nav.Stop();
            me.ChangeState(CharacterStateType.IDLE_STATE);
        }

        // Job 38: a walk while flying (the AI's walk with wings out) that is given up reports its cancel to the caller.
        [Fact]
        public void AFlightGivenUpReportsItsCancel()
        {
            using var peer = new WirePeer();
            var me = Me();
            me.transform.position = UnityEngine.Vector3.zero;
            var ai = BaseManager<AI.MainCharacterAIHelper>.instance;
            var wings = BaseManager<MainCharacterMountHelper>.instance;
            bool cancelled = false;
            wings.CurrentFlyState = 1;
            try
            {
                ai.MoveToTargetPos(new UnityEngine.Vector3(40, 0, 0), 2f, null, () => cancelled = true);
                Assert.True(me.moveControl.GetState().KindOf(MoveStateEnum.AutoFly));
                ai.AIRecoverNone(1);
                Assert.True(cancelled);
            }
            finally { wings.CurrentFlyState = 0; }
        }

        // Job 38: the herbs (task 70003, gather point 70001) are turned on while the task is in progress; when the list
        // comes again (a reconnect) with it done and no task in progress, they are turned off.
        [Fact]
        public void GatherPointsAreTurnedOffWhenNoTaskIsInProgress()
        {
            using var peer = new WirePeer();
            WirePeer.Tables((SingleInstance<TaskDefManager>.instance, 70003), (SingleInstance<GoodsDefManager>.instance, 70002));
            var gather = BaseManager<CollectGatherManager>.instance;
            var herb = new UnityEngine.GameObject("herb").AddComponent<Collect>();
            herb.mInfoBase.ConfigID = 70001;
            gather.collectList.Add(herb);
            try
            {
                var list = new ResTaskListMessage();
                list.taskInfos.Add(new TaskRecord { modelID = 70003, state = (int)Task_State.Received });
                peer.Reply(MID.ResTaskList, list);
                WirePeer.Pump(() => herb.gatherEnable);
                list.taskInfos[0].state = (int)Task_State.Completed;
                peer.Reply(MID.ResTaskList, list);
                var done = new[] { Task_State.Completed };
                WirePeer.Pump(() => BaseManager<TasksManager>.instance.GetTasks(done, new[] { Task_Type.All_Task_Type }, 1).Count == 1);
                Assert.False(herb.gatherEnable);
            }
            finally { gather.collectList.Remove(herb); }
        }

        // Job 38: the bounty row, refreshed by the function list a level brings, still asks for the bounties once a tap.
        [Fact]
        public void RefreshedBountyRowAsksForTheBountiesOnce()
        {
            using var peer = new WirePeer();
            Me();
            WirePeer.Tables((SingleInstance<GlobalDefManager>.instance, 177));
            UnityEngine.GameObject main = null;
            SingleInstance<Util.Resources.ResourceManager>.instance.LoadGameObject("ui_main_panel", go => main = go, false);
            var row = UnityEngine.Object.Instantiate(main.transform.Find("uiMiniTaskItemPrefab").gameObject).GetComponent<UI.UIMiniTaskItem>();
            row.UpdateContent(new Task { miniTaskType = (int)MiniTaskType.OFFER });
            peer.Reply(MID.FunctionListRes, new FunctionListResponse());
            WirePeer.Pump(() => BaseManager<OpenFunctionData>.Instance.OpenIDs != null);
            UnityEngine.EventSystems.ExecuteEvents.Execute(row.buttonGoto.gameObject, new UnityEngine.EventSystems.PointerEventData(null), UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
            peer.Expect<ReqAccpetActivityTaskMessage>(MID.ReqAccpetActivityTask);
            Assert.True(peer.Silent(MID.ReqAccpetActivityTask));
            WirePeer.Unload("ui_offerTask_panel");
            UnityEngine.Object.Destroy(row.gameObject);
        }

        // Job 39: the auto-play panel's practice info answer sets the kill count.
        [Fact]
        public void PracticeRewardAnswerSetsTheKillCount()
        {
            using var peer = new WirePeer();
            BaseManager<MonsterKillManager>.instance.RequestUpdateInfo();
            peer.Expect<ReqPracticeRewardMessage>(MID.ReqPracticeReward);
            peer.Reply(MID.ResPracticeReward, new ResPracticeRewardMessage { killMonsterNum = 37 });
            WirePeer.Pump(() => BaseManager<MonsterKillManager>.instance.GetCurrentKilled() == 37);
        }

        // Job 40: entering a dungeon sends its id and fight type; an id with no config is refused locally.
        [Fact]
        public void EnterDungeonSendsModelAndUnknownIdIsRefused()
        {
            using var peer = new WirePeer();
            var data = BaseManager<MapInstanceData>.instance;
            data.ReqEnterMapInstance(999999);
            Assert.True(peer.Silent(MID.EnterMapInstanceReq));
            data.ReqEnterMapInstanceImmediaty(0, 30001, 0, 2);
            var req = peer.Expect<EnterMapInstanceRequest>(MID.EnterMapInstanceReq);
            Assert.Equal((30001, 2), (req.modelID, req.fightType));
        }

        // Job 40: the dungeon records answer rebuilds the table, first record per id wins.
        [Fact]
        public void DungeonRecordsRebuildTheTable()
        {
            using var peer = new WirePeer();
            var data = BaseManager<MapInstanceData>.instance;
            data.mapInstanceRecordDic[1] = new MapInstanceData.MapInstanceRecord();
            data.ReqMapInstanceRecords();
            var res = new MapInstanceRecordsResponse();
            res.records.Add(new InstanceRecord { configId = 30001, count = 2 });
            res.records.Add(new InstanceRecord { configId = 30001, count = 9 });
            Raises(peer, (MID)2041032, res, GameEventEnum.Update_MapInstanceRecords);
            Assert.Equal(2, Assert.Single(data.mapInstanceRecordDic).Value.count);
        }

        // Job 40: a dungeon event the server pushes runs once (a repeat sends nothing before the next event's report); a solo
        // player takes the first of its "captain;member" groups, whose light wall reports itself done.
        [Fact]
        public void ServerEventRunsOnceAndASoloPlayerTakesTheCaptainsGroup()
        {
            using var peer = new WirePeer();
            var triggers = MonoSingleInstanceDontDestroy<TriggerManager>.instance;
            triggers.Clear();
            triggers.triggeredIdList.Clear();
            triggers.RecieveTriggerData(new TriggerEventInfo { id = 10, type = (int)Trigger_Type.None, triggerid = "11;12" });
            triggers.RecieveTriggerData(new TriggerEventInfo { id = 11, type = (int)Trigger_Type.Light_Wall });
            triggers.RecieveTriggerData(new TriggerEventInfo { id = 12, type = (int)Trigger_Type.Light_Wall });
            peer.Reply(MID.MapInstanceServerEventRes, new MapInstanceServerEventResponse { evenId = 10 });
            WirePeer.Pump(() => triggers.triggeredIdList.Contains(10));
            Assert.Equal(11, peer.Expect<MapInstanceEventRequest>(MID.MapInstanceEventReq).evenId);
            peer.Reply(MID.MapInstanceServerEventRes, new MapInstanceServerEventResponse { evenId = 10 });
            peer.Reply(MID.MapInstanceServerEventRes, new MapInstanceServerEventResponse { evenId = 12 });
            WirePeer.Pump(() => triggers.triggeredIdList.Contains(12));
            Assert.Equal(12, peer.Expect<MapInstanceEventRequest>(MID.MapInstanceEventReq).evenId);
            triggers.Clear();
        }

        // Job 40, JuLing: the server's spot (npcId 0) is where the JuLing task's AI goes; a gatherer's id replaces it; the
        // pill's time is kept for the buff list and counts down.
        [Fact]
        public void JuLingSpotAndGathererAreKeptAndThePillTimeStored()
        {
            using var peer = new WirePeer();
            var data = BaseManager<MapInstanceData>.instance;
            peer.Reply(MID.JuLingNpcRefreshRes, new JuLingNpcRefreshResponse { mapId = 1002, position = new ProtoMessage.Vector3 { x = -4, z = 8 }, taskId = 95001 });
            WirePeer.Pump(() => data.julingTask.mapid == 1002);
            Assert.Equal((0L, -4f, 8f), (data.julingTask.npcid, data.julingTask.pos.x, data.julingTask.pos.z));
            peer.Reply(MID.JuLingNpcRefreshRes, new JuLingNpcRefreshResponse { npcId = 800000012, mapId = 1002 });
            WirePeer.Pump(() => data.julingTask.npcid == 800000012);
            // The pill's countdown runs on the UI root's EffectQueuePlay, as in the game.
            var root = UnityEngine.GameObject.Find("UIRootCanvas") ?? new UnityEngine.GameObject("UIRootCanvas");
            if (root.GetComponent<EffectQueuePlay>() == null) root.AddComponent<EffectQueuePlay>();
            Raises(peer, MID.JuLingPillTimeRes, new JuLingPillTimeResponse { modelId = 95002, endTime = 3600, addRate = 50 }, GameEventEnum.Update_JuLingPillTime);
            Assert.Equal(95002, data.GetJuLingPillTimeResponse().modelId);
            Assert.InRange(data.GetJulingTime(), 3590, 3600);
            data.SetJuLingPillTimeResponse(null);
        }

        // Job 41: sky tower info and award, LianXianLu single claim marks only a successful claim.
        [Fact]
        public void LadderAwardsMarkOnlySuccessfulClaims()
        {
            using var peer = new WirePeer();
            var data = BaseManager<MapInstanceData>.instance;
            data.ReqBabelBaseInfo();
            peer.Expect<BabelBaseInfoRequest>(MID.BabelBaseInfoReq);
            Raises(peer, MID.BabelBaseInfoRes, new BabelBaseInfoResponse(), GameEventEnum.Update_BabelBaseInfo);

            data.lianXianLuDetailInfo = new LianXianLuDetailInfoResponse();
            data.lianXianLuDetailInfo.info.Add(new LianXianLuDetailInfo { configId = 11, status = 1 });
            data.lianXianLuDetailInfo.info.Add(new LianXianLuDetailInfo { configId = 12, status = 1 });
            data.ReqLianXianLuGetAward(0, 11);
            var req = peer.Expect<LianXianLuGetAwardRequest>(MID.LianXianLuGetAwardReq);
            Assert.Equal((0, 11), (req.type, req.configId));
            Raises(peer, MID.LianXianLuGetAwardRes, new LianXianLuGetAwardResponse { configId = 11 }, GameEventEnum.Update_LianXianLuGetAward);
            Raises(peer, MID.LianXianLuGetAwardRes, new LianXianLuGetAwardResponse { configId = 12, result = 1 }, GameEventEnum.Update_LianXianLuGetAward);
            Assert.Equal(new[] { 2, 1 }, data.lianXianLuDetailInfo.info.ConvertAll(i => i.status));
        }

        // Job 42: the world boss panel asks for the boss info and gets it through the update event.
        [Fact]
        public void WorldBossInfoIsAnswered()
        {
            using var peer = new WirePeer();
            BaseManager<MapInstanceData>.instance.ReqWorldBossInfo();
            peer.Expect<WorldBossInfoRequest>(MID.WorldBossInfoReq);
            Raises(peer, MID.WorldBossInfoRes, new WorldBossInfoResponse(), GameEventEnum.WorldBoss_Update);
        }

        // Job 43: applying opens the guild boss; the guild progress list is ranked by damage and cut to five.
        [Fact]
        public void GuildBossApplyAndProgressRanking()
        {
            using var peer = new WirePeer();
            var boss = BaseManager<GuildBossInfoManager>.instance;
            boss.ReqGuildBossApply();
            peer.Expect<GuildBossApplyRequest>(MID.GuildBossApplyReq);
            Raises(peer, MID.GuildBossApplyRes, new GuildBossApplyResponse(), GameEventEnum.GuildBossApply_Update);

            var res = new GuildBossDamageResponse { type = 1 };
            foreach (var d in new[] { 30, 80, 10, 50, 70, 20, 60 }) res.records.Add(new DamageRecord { playerId = d, releaseDamage = d });
            peer.Reply(MID.GuildBossDamageRes, res);
            WirePeer.Pump(() => boss.worldGuildPercentList.Count == 5);
            Assert.Equal(new[] { 80, 70, 60, 50, 30 }, boss.worldGuildPercentList.ConvertAll(i => i.damage));
            Assert.Equal(5, boss.worldGuildPercentList[4].rank);
        }

        // Job 44: the arena lists challengers; career awards take each state by id, unknown ids read 0.
        [Fact]
        public void ArenaChallengersAndAwardStates()
        {
            using var peer = new WirePeer();
            var arena = BaseManager<ArenaManager>.instance;
            arena.ReqArenaOneChallengePlayers();
            peer.Expect<ArenaOneChallengePlayersRequest>(MID.ArenaOneChallengePlayersReq);
            Raises(peer, MID.ArenaOneChallengePlayersRes, new ArenaOneChallengePlayersResponse(), GameEventEnum.Update_ArenaOneChallengePlayers);

            arena.ReqArenaOneEnter(42, 3);
            var enter = peer.Expect<ArenaOneEnterRequest>(MID.ArenaOneEnterReq);
            Assert.Equal((42L, 3), (enter.id, enter.rank));

            var rank = new ArenaOneCarerrRankResponse();
            rank.awardInfo.Add(new IntegralAwardInfo { configId = 501, status = 2 });
            peer.Reply(MID.ArenaOneCarerrRankRes, rank);
            WirePeer.Pump(() => arena.GetRewardState(501) == 2);
            Assert.Equal(0, arena.GetRewardState(502));
        }

        // Job 44: the challengers answered again, in another order, before their models came: each card shows its own
        // challenger's model (a card's late model for its earlier challenger threw, and the card waiting on that model
        // got none).
        [Fact]
        public void ArenaCardsReusedBeforeTheirModelsCameShowTheirOwn()
        {
            using var peer = new WirePeer();
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_arena_one_panel");
            var a = new ArenaOneChallengePlayer { id = 1, job = (int)Career_Type.Assist, sex = (int)Sex_Type.Woman };
            var b = new ArenaOneChallengePlayer { id = 2, job = (int)Career_Type.Controler, sex = (int)Sex_Type.Woman };
            var first = new ArenaOneChallengePlayersResponse();
            first.player.AddRange(new[] { a, b });
            var again = new ArenaOneChallengePlayersResponse();
            again.player.AddRange(new[] { b, a });
            Raises(peer, MID.ArenaOneChallengePlayersRes, first, GameEventEnum.Update_ArenaOneChallengePlayers);
            Raises(peer, MID.ArenaOneChallengePlayersRes, again, GameEventEnum.Update_ArenaOneChallengePlayers);
            var content = ui.GetPanel("ui_arena_one_panel").GetComponentInChildren<UnityEngine.UI.ScrollRect>().content;
            bool Shows(int card, string model)
            {
                foreach (UnityEngine.Transform m in content.GetChild(card).GetComponent<UI.UIArenaFighterSelectItem>().modelPos)
                    if (m.name.StartsWith(model)) return true;
                return false;
            }
            try { Assert.True(UnityEngine.EngineLoop.RunUntil(() => Shows(0, "zhujue_fashi_nv_01") && Shows(1, "zhujue_qinshi_nv_01"), 120)); }
            finally { WirePeer.Unload("ui_arena_one_panel"); }
        }

        // Job 45: entering a battlefield solo sends its type; the answer sets the player's side.
        [Fact]
        public void EnterBattlefieldSetsTheTeamSide()
        {
            using var peer = new WirePeer();
            var me = Me();
            BaseManager<TeamInfoManager>.instance.GetSelfTeamInfo().teamId = 0; // not in a team
            BaseManager<BattleManager>.instance.ReqEnterBattle(1);
            Assert.Equal(1, peer.Expect<EnterBattleRequest>(MID.EnterBattleReq).type);
            peer.Reply(MID.EnterBattleRes, new EnterBattleResponse { battleInfo = new BattleInfo { configId = 1 }, teamSide = 2 });
            WirePeer.Pump(() => me.mInfo.TeamSide == 2);
        }

        // Job 46: applying for the flag battle is answered through its update event.
        [Fact]
        public void FlagApplyIsAnswered()
        {
            using var peer = new WirePeer();
            BaseManager<BattleManager>.instance.ReqFlagApply();
            peer.Expect<FlagApplyRequest>(MID.FlagApplyReq);
            Raises(peer, MID.FlagApplyRes, new FlagApplyResponse(), GameEventEnum.Update_FlagApply);
        }

        // Job 46: a pushed pick-up marks the player as carrying the enemy flag; a flag stand brings it home only while he
        // stands in his own area (the stand of another area sends nothing).
        [Fact]
        public void CarriedFlagIsBroughtHomeOnlyInsideTheOwnArea()
        {
            using var peer = new WirePeer();
            var me = Me();
            peer.Reply(MID.FlagStatusRes, new FlagStatusResponse { playerId = 7001, status = (int)Flag_Status.Flag_Picked });
            WirePeer.Pump(() => me.flagStatus == Flag_Status.Flag_Picked);
            var enter = typeof(TriggerFlag).GetMethod("OnTriggerEnter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var enemyStand = new UnityEngine.GameObject("FlagB").AddComponent<TriggerFlag>();
            enemyStand.curTeam = Team.TeamB;
            BaseManager<BattleManager>.instance.curFlagArea = Trigger_Flag_Area.Enemy_Area;
            enter.Invoke(enemyStand, new object[] { me.m_CharacterController });
            BaseManager<BattleManager>.instance.curFlagArea = Trigger_Flag_Area.Self_Area;
            enter.Invoke(new UnityEngine.GameObject("FlagA").AddComponent<TriggerFlag>(), new object[] { me.m_CharacterController });
            var req = peer.Expect<FlagStatusRequest>(MID.FlagStatusReq);
            Assert.Equal((1, (int)Flag_Status.Suceess_Back), (req.teamSide, req.status));
            me.flagStatus = Flag_Status.Self;
        }

        // Job 47: declaring war carries the limits; the city-war table keeps rounds in order and finds who went on.
        [Fact]
        public void DeclareWarAndChallengeRounds()
        {
            using var peer = new WirePeer();
            var battle = BaseManager<BattleManager>.instance;
            battle.ReqDeclareGuild(77, 10, 20);
            var req = peer.Expect<DeclareGuildRequest>(MID.DeclareGuildReq);
            Assert.Equal((77L, 10, 20), (req.declareGuildId, req.killLimit, req.peopleLimit));

            var res = new GuildChallengeBattleInfoResponse();
            var r1 = new ChallengeBattleInfo { round = 1 };
            r1.ChallengeInfoList.Add(new ChallengeInfo { battleAId = 11, battleBId = 12 });
            r1.ChallengeInfoList.Add(new ChallengeInfo { battleAId = 13, battleBId = 14 });
            var r2 = new ChallengeBattleInfo { round = 2 };
            r2.ChallengeInfoList.Add(new ChallengeInfo { battleAId = 13, battleBId = 11 });
            res.ChallengeBattleInfo.Add(r1);
            res.ChallengeBattleInfo.Add(r2);
            Raises(peer, MID.GuildChallengeBattleInfoRes, res, GameEventEnum.Update_GuildChallengeBattleInfo);
            Assert.Equal(new long[] { 11, 13 }, battle.GetWinnerIds(2));
        }

        // Job 48: a ranking page is cached; loading more asks for the next page with that page's time, and stops when full.
        [Fact]
        public void RankingPagesAreMergedAndLoadMoreStopsWhenFull()
        {
            using var peer = new WirePeer();
            var ranking = BaseManager<RankingManager>.instance;
            ranking.RequestRankingMessage(1, 101, 0, 2, false);
            var first = peer.Expect<ReqRankingMessage>(MID.ReqRanking);
            Assert.Equal((101, 0, 2, 0), (first.type, first.subType, first.typeTab, first.page));

            var page = new ResRankingMessage { type = 101, typeTab = 2, size = 3, time = "t1" };
            page.rankingList.Add(new Ranking { sort = 1 });
            page.rankingList.Add(new Ranking { sort = 2 });
            peer.Reply(MID.ResRanking, page);
            WirePeer.Pump(() => ranking.GetRankingMessage(101, 2)?.rankingList.Count == 2);
            ranking.RequestRankingMessage(1, 101, 0, 2, true);
            var more = peer.Expect<ReqRankingMessage>(MID.ReqRanking);
            Assert.Equal((2, "t1"), (more.page, more.time));

            var last = new ResRankingMessage { type = 101, typeTab = 2, size = 3, time = "t1" };
            last.rankingList.Add(new Ranking { sort = 3 });
            peer.Reply(MID.ResRanking, last);
            WirePeer.Pump(() => ranking.GetRankingMessage(101, 2).rankingList.Count == 3);
            ranking.RequestRankingMessage(1, 101, 0, 2, true);
            Assert.True(peer.Silent(MID.ReqRanking));
        }

        // Job 48: worshipping is answered with the worship state the panel reads.
        [Fact]
        public void WorshipAnswerIsStored()
        {
            using var peer = new WirePeer();
            BaseManager<WorshipManager>.instance.ReqWorship();
            peer.Expect<WorshipRequest>(MID.WorshipReq);
            peer.Reply(MID.WorshipInActionRes, new WorshipInActionResponse { worshipAlreadyNum = 4 });
            WirePeer.Pump(() => BaseManager<WorshipManager>.instance.response?.worshipAlreadyNum == 4);
        }

        // Job 46: the chat's sign row is refreshed on every push; a sign pushed again with a later end keeps one
        // countdown (the earlier one ran on, hid the row and marked the new sign finished at the old end).
        [Fact]
        public void RepushedSignKeepsOnlyItsLatestCountdown()
        {
            var row = new UnityEngine.GameObject("Item_FLAG_BATTLE_BUTTON").AddComponent<UI.BattleItem>();
            row.textBattleName = row.gameObject.AddComponent<UnityEngine.UI.Text>();
            row.textBattleEndTime = new UnityEngine.GameObject().AddComponent<UnityEngine.UI.Text>();
            row.bntItem = new UnityEngine.GameObject().AddComponent<UnityEngine.UI.Button>();
            long now = TimeHelper.UnixTimeMSec();
            row.UpdateContent(new BattleSignInfo { battleSignType = InhaulCableEnum.FLAG_BATTLE_BUTTON, type = 3, endTime = now + 50 });
            var later = new BattleSignInfo { battleSignType = InhaulCableEnum.FLAG_BATTLE_BUTTON, type = 3, endTime = now + 600000 };
            row.UpdateContent(later);
            for (int i = 0; i < 30; i++) UnityEngine.EngineLoop.Tick();
            Assert.Equal((true, 3), (row.gameObject.activeSelf, later.type));
            UnityEngine.Object.Destroy(row.gameObject);
        }

        // Job 48: closing the worship bar while it fills ends the worship: no request follows and the player is idle again.
        [Fact]
        public void ClosingTheWorshipBarEndsTheWorship()
        {
            using var peer = new WirePeer();
            WirePeer.Tables((SingleInstance<WorshipDefManager>.instance, 1001));
            BaseManager<WorshipManager>.instance.response = new WorshipInActionResponse();
            var go = new UnityEngine.GameObject("WorshipProgress");
            foreach (var n in new[] { "ButtonGO", "ButtotWorship" }) new UnityEngine.GameObject(n).transform.SetParent(go.transform);
            var effect = new UnityEngine.GameObject("Effect");
            effect.AddComponent<UnityEngine.RectTransform>();
            effect.transform.SetParent(go.transform);
            foreach (var n in new[] { "Progress", "Count" })
            {
                var c = new UnityEngine.GameObject(n);
                c.transform.SetParent(go.transform);
                if (n == "Progress") c.AddComponent<UnityEngine.UI.Image>(); else c.AddComponent<UnityEngine.UI.Text>();
            }
            var bar = go.AddComponent<WorshipProgress>();
            bar.OnClickWorship();
            for (int i = 0; i < 10; i++) UnityEngine.EngineLoop.Tick();
            bar.OnClickClose();
            for (int i = 0; i < 300; i++) UnityEngine.EngineLoop.Tick();
            Assert.True(peer.Silent(MID.WorshipReq));
            Assert.Equal(CharacterStateType.IDLE_STATE, Me().GetState());
            UnityEngine.Object.Destroy(go);
        }

        // Job 41: the sky tower panel shown for a dungeon with no main rewards (the guild arena) after the tower hides
        // the tower's reward icons.
        [Fact]
        public void ASkyTowerWithoutMainRewardsHidesTheEarlierRewards()
        {
            using var peer = new WirePeer();
            var defs = SingleInstance<MapinstanceDefManager>.instance;
            WirePeer.Tables((defs, 120031), (SingleInstance<GoodsDefManager>.instance, 2000002));
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            UnityEngine.Transform rewards = null;
            int Shown() { int n = 0; foreach (UnityEngine.Transform c in rewards) if (c.gameObject.activeSelf) n++; return n; }
            try
            {
                foreach (int id in new[] { 120011, 120031 })
                {
                    ui.ShowUI("ui_mapInstance_skytower_panel", defs.GetDataByID(id));
                    rewards = UITools.RecursionSearch(ui.GetPanel("ui_mapInstance_skytower_panel").transform, "RewardItems");
                    peer.Reply(MID.MapInstanceRecordsRes, new MapInstanceRecordsResponse());
                    WirePeer.Pump(() => UITools.RecursionSearch(rewards.parent, "TextName").GetComponent<UnityEngine.UI.Text>().text.StartsWith(defs.GetDataByID(id).m_name));
                    if (id == 120011) Assert.Equal(1, Shown());
                    ui.HideUI("ui_mapInstance_skytower_panel");
                }
                Assert.Equal(0, Shown());
            }
            finally { ui.HideAllOpenPanel(); }
        }

        // Job 38: two rows counted up by one task change (a boar for the bounty, a herb for the guild bounty) and then
        // refreshed by a function opening: the first row stays the bounty's (it kept the list's one refresh task, by then
        // the guild bounty's, and showed and started that).
        [Fact]
        public void CountedRowKeepsItsOwnTask()
        {
            using var peer = new WirePeer();
            Me();
            WirePeer.Tables((SingleInstance<TaskDefManager>.instance, 70301), (SingleInstance<GoodsDefManager>.instance, 70003), (SingleInstance<GlobalDefManager>.instance, 177));
            var list = new ResTaskListMessage();
            list.taskInfos.Add(new TaskRecord { modelID = 70113, state = (int)Task_State.Received });
            list.taskInfos.Add(new TaskRecord { modelID = 70301, state = (int)Task_State.Received });
            peer.Reply(MID.ResTaskList, list);
            var tasks = BaseManager<TasksManager>.instance;
            WirePeer.Pump(() => tasks.GetTask(70113) != null && tasks.GetTask(70301) != null);
            UnityEngine.GameObject main = null;
            SingleInstance<Util.Resources.ResourceManager>.instance.LoadGameObject("ui_main_panel", go => main = go, false);
            var panel = main.GetComponent<UI.UIMainPanel>();
            var rows = (List<UI.UIMiniTaskItem>)typeof(UI.UIMainPanel).GetField("miniTaskList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel);
            foreach (int id in new[] { 70113, 70301 })
            {
                var row = UnityEngine.Object.Instantiate(main.transform.Find("uiMiniTaskItemPrefab").gameObject).GetComponent<UI.UIMiniTaskItem>();
                row.UpdateContent(tasks.GetTask(id));
                rows.Add(row);
            }
            var change = new List<TaskRecord> { new TaskRecord { modelID = 70113, state = (int)Task_State.Received, curValue = 1 },
                new TaskRecord { modelID = 70301, state = (int)Task_State.Received, curValue = 1 } };
            try
            {
                typeof(UI.UIMainPanel).GetMethod("OnTaskOnlyNumberChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(panel, new object[] { change });
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.OpenFunction);
                Assert.Equal(70113, rows[0].configId);
            }
            finally
            {
                foreach (var row in rows) UnityEngine.Object.Destroy(row.gameObject);
                rows.Clear();
                tasks.RemoveTaskByMessage(70113);
                tasks.RemoveTaskByMessage(70301);
            }
        }
    }
}
