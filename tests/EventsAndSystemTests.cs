using System;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Jobs 49-60: activities, welfare, events, settings, guide and the special modes.</summary>
    public class EventsAndSystemTests
    {
        static GameEventManager Events => SingleInstance<GameEventManager>.Instance;

        public EventsAndSystemTests()
        {
            Launch.Prepare();
        }

        /// <summary>Runs the client's network step for a while (for answers whose effect is a new request).</summary>
        static void Run(int ms)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            WirePeer.Pump(() => clock.ElapsedMilliseconds > ms);
        }

        // Job 49: the activity calendar asks for its list by type.
        [Fact]
        public void ActivityListIsRequestedByType()
        {
            using var peer = new WirePeer();
            BaseManager<ActivityData>.instance.SendActivityListREQ(2);
            Assert.Equal(2, peer.Expect<ActivityListRequest>(MID.ActivityListReq).type);
        }

        // Job 49: buying a chest without 30 ingots shows a tip and asks nothing.
        [Fact]
        public void ChestPurchaseWithoutIngotsIsRefusedLocally()
        {
            using var peer = new WirePeer();
            SingleInstance<CurrencyManager>.Instance.ChangeCurrency((int)Currency_Type.Ingot, 29);
            bool tip = false;
            Action<string> onTip = _ => tip = true;
            Events.AddEvent(GameEventEnum.MoveTips, onTip);
            try { BaseManager<ActivityManager>.instance.RequestPurchaseChest(1); }
            finally { Events.RemoveEvent(GameEventEnum.MoveTips, onTip); }
            Assert.True(tip);
            Assert.True(peer.Silent(MID.PurchaseTheChestReq));
        }

        // Job 51: check-in sends day and type, and the list answer is kept for the sign-in panel.
        [Fact]
        public void CheckInSendsDayAndKeepsTheAttendanceList()
        {
            using var peer = new WirePeer();
            BaseManager<VipManager>.instance.ReqAttendance(3, 1);
            var req = peer.Expect<AttendanceRequest>(MID.AttendanceReq);
            Assert.Equal((3, 1), (req.day, req.type));
            peer.Reply(MID.AttendanceListRes, new AttendanceListResponse { maxNum = 7, isAttendance = true });
            WirePeer.Pump(() => BaseManager<VipManager>.instance._attendanceListResponse?.maxNum == 7);
        }

        // Job 51: the double-reward claim goes out only when a double dungeon is chosen.
        [Fact]
        public void DoubleRewardClaimNeedsAChosenDungeon()
        {
            using var peer = new WirePeer();
            var welfare = BaseManager<WelfareManager>.instance;
            welfare.doubleActivityId = 0;
            welfare.RequestGetActivity();
            Assert.True(peer.Silent(MID.AwardDoubleAwardGetReq));
            welfare.doubleActivityId = 12;
            welfare.RequestGetActivity();
            Assert.Equal(12, peer.Expect<AwardDoubleAwardGetRequest>(MID.AwardDoubleAwardGetReq).activityId);
        }

        // Job 52: operating events merge by small type (a repeat replaces), details sorted, a removal drops one.
        [Fact]
        public void OperateActivitiesMergeBySmallTypeAndCanBeRemoved()
        {
            using var peer = new WirePeer();
            var vip = BaseManager<VipManager>.instance;
            vip.ReqOperateActivity();
            peer.Expect<OperateActivityRequest>(MID.OperateActivityReq);
            OperateActivity Act(int small, string value, params int[] ids)
            {
                var a = new OperateActivity { smallType = small, mainType = 901, value = value };
                foreach (int id in ids) a.activityList.Add(new OperateActivityDetail { modelID = id });
                return a;
            }
            var first = new OperateActivityResponse();
            first.activityList.Add(Act(9101, "old", 5));
            first.activityList.Add(Act(9102, "b", 30, 20));
            peer.Reply(MID.OperateActivityRes, first);
            var second = new OperateActivityResponse();
            second.activityList.Add(Act(9101, "new", 7));
            peer.Reply(MID.OperateActivityRes, second);
            WirePeer.Pump(() => vip.GetOperateActivityByType(9101)?.value == "new");
            Assert.Equal(20, vip.GetOperateActivityByType(9102).activityList[0].modelID);
            Assert.Equal(2, vip.GetOperateActivityList(901).Count);
            peer.Reply(MID.OperateActivityRemoveRes, new OperateActivityRemoveResponse { smallType = 9101 });
            WirePeer.Pump(() => vip.GetOperateActivityByType(9101) == null);
        }

        // Job 53: 7-day growth claims by model id; the full list sets day, points and the open flag.
        [Fact]
        public void GrowthAwardClaimAndListAnswer()
        {
            using var peer = new WirePeer();
            var growth = BaseManager<GrowthInfoManager>.instance;
            growth.RequestGetAward(7);
            Assert.Equal(7, peer.Expect<GrowthCourseReceiveRequest>(MID.GrowthCourseReceiveReq).modelId);
            peer.Reply(MID.GrowthCourseListRes, new GrowthCourseListResponse { openDay = 3, integral = 40, isOpen = true });
            WirePeer.Pump(() => growth.CurOpenDay == 3 && growth.CurPoint == 40 && growth.FunctionEnable);
        }

        // Job 53: a change for an unknown course still moves the points on.
        [Fact]
        public void GrowthChangeForUnknownCourseUpdatesPointsOnly()
        {
            using var peer = new WirePeer();
            var growth = BaseManager<GrowthInfoManager>.instance;
            peer.Reply(MID.GrowthCourseOneRes, new GrowthCourseOneResponse { integral = 55, growthCourse = new GrowthCourseUtil { modelId = 424242, status = 1 } });
            WirePeer.Pump(() => growth.CurPoint == 55);
            Assert.False(growth.GetGrowthCourseDic().ContainsKey(424242));
        }

        // Job 54: the token list is kept, a level change updates it, and claims follow level and premium.
        [Fact]
        public void XianWuTokenStateAndClaimRules()
        {
            using var peer = new WirePeer();
            var list = new XianwuTokenListResponse { level = 5, isOpen = true, isAdvanced = false };
            list.ordinaryRewardsList.Add(2);
            peer.Reply(MID.XianwuTokenListRes, list);
            var xw = XianWuManager.Instance;
            WirePeer.Pump(() => xw.data != null && xw.data.level == 5);
            peer.Reply(MID.XianwuTokenOneRes, new XianwuTokenOneResponse { level = 6, exp = 10 });
            WirePeer.Pump(() => xw.data.level == 6);
            Assert.True(xw.IsGetItem(6, false));
            Assert.False(xw.IsGetItem(2, false));
            Assert.False(xw.IsGetItem(7, false));
            Assert.False(xw.IsGetItem(3, true));
        }

        // Job 55: a setting is stored in the prefs under its own name and listeners hear of it.
        [Fact]
        public void DisplayCountIsSavedInPrefs()
        {
            var settings = BaseManager<SettingManager>.instance;
            UnityEngine.PlayerPrefs.DeleteKey("MaxPlayerShow");
            settings.InitSetting();
            Assert.Equal(30, settings.MaxShowNum);
            int heard = -1;
            Action<int> onNum = n => heard = n;
            Events.AddEvent(GameEventEnum.Game_Player_Num_Change, onNum);
            try { settings.MaxShowNum = 12; }
            finally { Events.RemoveEvent(GameEventEnum.Game_Player_Num_Change, onNum); }
            Assert.Equal(12, heard);
            string file = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "prefs.txt");
            Assert.Contains("i\tMaxPlayerShow\t12", System.IO.File.ReadAllText(file));
        }

        // Job 55: logging out names the player; the server's answer sends the player back to role choice.
        [Fact]
        public void LogOutThenBackToRoleChoice()
        {
            using var peer = new WirePeer();
            MainCharacterBase.instance.mInfo.ID = 8801;
            SingleInstance<GameGlobalData>.Instance.m_loginServerID = 3;
            LoginSystem.instance.ReqLoginOutGame(1);
            var req = peer.Expect<Login_ReqLoginOutGameMessage>(MID.Login_ReqLoginOutGame);
            Assert.Equal((8801L, 1), (req.playerID, req.type));
            peer.Reply(MID.Login_ResLoginOutGame, new Login_ResLoginOutGameMessage());
            Run(300);
            Assert.Equal(3, peer.Expect<ReqBackPersonMessage>(MID.ReqBackPerson).serverID);
        }

        // Job 56: a finished guide step is recorded on the server and frees the guide queue.
        [Fact]
        public void GuideStepIsRecorded()
        {
            using var peer = new WirePeer();
            WirePeer.Tables((SingleInstance<GlobalDefManager>.instance, 201));
            var wizard = BaseManager<WizardInfoManager>.instance;
            wizard.isPlaying = true;
            wizard.RequestRecordGuideStep(5);
            Assert.Equal(5, peer.Expect<NoviceGuideStepRequest>(MID.NoviceGuideStepReq).guideId);
            Assert.False(wizard.isPlaying);
        }

        static UnityEngine.GameObject Child(UnityEngine.GameObject parent, string name)
        {
            var go = new UnityEngine.GameObject(name);
            go.transform.SetParent(parent.transform);
            return go;
        }

        // Job 50: the world quiz button asks for the questions; the answer opens the quiz and marks the push as world.
        [Fact]
        public void WorldQuizEntryAsksAndTheAnswerOpensTheQuiz()
        {
            using var peer = new WirePeer();
            WirePeer.Tables((SingleInstance<World_question_bankDefManager>.instance, 80001)); // the quiz panel shows the question's row
            peer.Reply(MID.ResInhaulCable, new ResInhaulCableMessage { inhaulCable = InhaulCableEnum.QUESTION_WORLD, type = 1, endTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 60000 });
            WirePeer.Pump(() => BattleManager.instance.GetInhaulCable(InhaulCableEnum.QUESTION_WORLD) != null);
            var go = new UnityEngine.GameObject("WorldAnswerEntry");
            Child(go, "Time").AddComponent<UnityEngine.UI.Text>();
            var button = Child(go, "Button");
            go.AddComponent<WorldAnswerEntry>();
            UIEventListener.Get(button).OnClick(button);
            peer.Expect<WorldQuestionListRequest>(MID.WorldQuestionListReq);
            var list = new WorldQuestionListResponse();
            list.question.Add(new WorldQuestion { modelId = 80001 });
            peer.Reply(MID.WorldQuestionListRes, list);
            WirePeer.Pump(() => !go.activeSelf);
            Assert.Equal(2, BattleManager.instance.GetInhaulCable(InhaulCableEnum.QUESTION_WORLD).type);
        }

        // Job 57: the unlock list is kept; a claim answer updates its entry and hides the button once all are claimed.
        [Fact]
        public void FunctionOpenClaimUpdatesTheListAndHidesTheButton()
        {
            using var peer = new WirePeer();
            var list = new FunctionOpenListResponse();
            list.functionOpen.Add(new FunctionOpen { modelId = 4101, state = FunctionOpen_State.Has_Open });
            peer.Reply(MID.FunctionOpenListRes, list);
            WirePeer.Pump(() => FunctionOpening.ListMessages?.Count == 1 && FunctionOpening.ListMessages[0].modelId == 4101);
            var root = new UnityEngine.GameObject("FunctionOpening");
            var group = Child(root, "FunctionOpens");
            foreach (var n in new[] { "Red", "Effect" }) Child(group, n);
            Child(group, "Icon").AddComponent<UnityEngine.UI.Image>();
            foreach (var n in new[] { "ProgressText", "OpenLevel", "FunctionName" }) Child(group, n).AddComponent<UnityEngine.UI.Text>();
            var opening = root.AddComponent<FunctionOpening>();
            try
            {
                peer.Reply(MID.FunctionOpenGetRes, new FunctionOpenGetResponse { modelId = 4101, state = FunctionOpen_State.Has_Received });
                WirePeer.Pump(() => FunctionOpening.ListMessages[0].state == FunctionOpen_State.Has_Received);
                Assert.Single(FunctionOpening.ListMessages);
                Assert.False(group.activeSelf);
            }
            finally { UnityEngine.Object.DestroyImmediate(root); }
        }

        // Job 58: in story mode the dispatcher plays the server and applies attribute changes to the hero.
        [Fact]
        public void StoryModeDispatcherAppliesTheHerosAttributeChange()
        {
            var hero = MainCharacterBase.instance;
            hero.mInfo.ID = 8802;
            var change = new ResPersonAttributeChangeMessage { personId = 8802 };
            change.ability.Add(new AttributeChanged { type = (int)Property_Type.Hp, value1 = 77 });
            SingleInstance<SingleMode.SingleModeDispatcher>.instance.PersonAttributeChanged(change);
            Assert.Equal(77, hero.mInfo.HP);
        }

        // Job 58, then a log-out and m_enterButton: the guide list drops the chapter's monsters, and the map change
        // that follows frees the units and finds none.
        [Fact]
        public void ReEntryAfterTheChapterFreesTheUnitsOnTheMapChange()
        {
            using var peer = new WirePeer();
            WirePeer.Tables((SingleInstance<GlobalDefManager>.instance, 201));
            var ui = UIFrameWork.UIManager.Instance;
            if (ui.GetComponent<EffectQueuePlay>() == null) ui.gameObject.AddComponent<EffectQueuePlay>();
            GameDefine.FIRST_MAP_ENTER_TRIGGER = true;
            ProtoNetWorkMessage.ProcesserGameGuide_NoviceGuideList.s_newPlayerCheckPoint = false;
            var list = new NoviceGuideListResponse();
            list.guideIds.Add(GameDefine.NEW_PLAYER_GAME_GUIDE);
            peer.Reply(MID.NoviceGuideListRes, list);
            try { WirePeer.Pump(() => !GameDefine.FIRST_MAP_ENTER_TRIGGER); }
            finally { ui.HideAllOpenPanel(); }
            var units = BaseManager<CharacterManager>.instance;
            units.Free();
            Assert.Null(units.GetMonster(1));
        }


        // Job 59: without a bundle the start goes on (Launcher connects in the callback).
        [Fact]
        public void MissingHotfixBundleStillContinuesTheStart()
        {
            Assert.False(System.IO.File.Exists(System.IO.Path.Combine(UnityEngine.Application.streamingAssetsPath, "HF_Bundle")));
            bool done = false;
            Hotfix.HotfixHelper.LoadHotfix(() => done = true);
            Assert.True(done);
        }

        // Job 60: the robot reads BSRConf, loads its Lua states and takes the transition whose conditions
        // (custom parameter and Lua value) hold; the entered state drives an ordinary request.
        [Fact]
        public void RobotEntersTheStateWhoseConditionsHold()
        {
            using var peer = new WirePeer();
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tD-bsr");
            System.IO.Directory.CreateDirectory(dir);
            var files = new Dictionary<string, string>
            {
                ["BSRConf.txt"] = "{\"CheckInterval\":0,\"ExecuteInterval\":0,\"CustomParam\":[{\"key\":\"mode\",\"value\":\"fight\"}],"
                    + "\"StateList\":[\"Fight\",\"Rest\"],\"Translations\":["
                    + "{\"from\":\"AnyOne\",\"to\":\"Fight\",\"priority\":1,\"condition\":[\"mode==fight\",\"hp>=50\"]},"
                    + "{\"from\":\"AnyOne\",\"to\":\"Rest\",\"priority\":5,\"condition\":[\"hp<50\"]}]}",
                ["LuaBSRStateFight.txt"] = "function on_enter() CS.Game.VipManager.Instance:ReqOperateActivity() end",
                ["LuaBSRStateRest.txt"] = "function on_enter() CS.Game.VipManager.Instance:ReqVipList() end",
                ["LuaBSRConditionUtility.txt"] = "function getvalue(tag) if tag == 'hp' then return '60' end return '' end",
            };
            var names = (Dictionary<string, string>)typeof(Util.Resources.ResourceManager)
                .GetField("m_dic", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(Util.Resources.ResourceManager.instance);
            foreach (var f in files)
            {
                System.IO.File.WriteAllText(System.IO.Path.Combine(dir, f.Key), f.Value);
                names[f.Key] = dir;
            }
            MonoSingleInstanceDontDestroy<BSR.BSRGamePlayController>.instance.Run();
            UnityEngine.EngineLoop.RunFrames(30);
            peer.Expect<OperateActivityRequest>(MID.OperateActivityReq);
            Assert.True(peer.Silent(MID.VipReq));
        }

        // Job 55: the log-out hides every panel (HideAllOpenPanel); hiding the last one brings none of them back.
        [Fact]
        public void HidingEveryPanelLeavesNoneShown()
        {
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.HideAllOpenPanel();
            ui.ShowUI("ui_notice_panel", 400);
            ui.ShowUI("ui_announce_panel");
            Assert.True(ui.IsShowPanel("ui_notice_panel") && ui.IsShowPanel("ui_announce_panel"));
            ui.HideAllOpenPanel();
            Assert.False(ui.IsShowPanel("ui_notice_panel") || ui.IsShowPanel("ui_announce_panel"));
        }

        // Job 55: the sound switches closed at an earlier start (kept in the prefs) open again.
        [Fact]
        public void SoundClosedAtAnEarlierStartOpensAgain()
        {
            var settings = BaseManager<SettingManager>.instance;
            UnityEngine.PlayerPrefs.SetInt("CloseBgAudio", 1);
            UnityEngine.PlayerPrefs.SetInt("CloseAudio", 1);
            settings.IsCloseBgAudio = false;
            settings.IsCloseAudio = false;
            Assert.False(settings.IsCloseBgAudio || settings.IsCloseAudio);
        }

        // Job 53: the launch race's ranking, closed with its panel after a drag loaded page 2, asks for page 1 again
        // when the panel comes back (it clears the list it held).
        [Fact]
        public void ReshownRankingAsksForTheFirstPageAgain()
        {
            WirePeer.Tables((SingleInstance<LanguageDefManager>.instance, 50010097));
            using var peer = new WirePeer();
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_rush_serve_panel");
            var notice = ui.GetPanel("ui_rush_serve_panel").GetComponentInChildren<RankNotice>(true);
            notice.gameObject.SetActive(true);
            Assert.Equal(1, peer.Expect<ResOpenServiceRankingMessage>(MID.ReqOpenServiceRanking).page);
            notice.page++;
            notice.RequestRank();
            Assert.Equal(2, peer.Expect<ResOpenServiceRankingMessage>(MID.ReqOpenServiceRanking).page);
            ui.HideUI("ui_rush_serve_panel");
            ui.ShowUI("ui_rush_serve_panel");
            Assert.Equal(1, peer.Expect<ResOpenServiceRankingMessage>(MID.ReqOpenServiceRanking).page);
            WirePeer.Unload("ui_rush_serve_panel");
        }
    }
}
