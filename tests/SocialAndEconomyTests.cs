/*
 * Exercises the client's social and economy code by calling a manager or panel, checking the
 * request it writes with peer.Expect or peer.Silent, then feeding replies with peer.Reply and
 * waiting with WirePeer.Pump until the manager's state shows them. The managers are singletons, so
 * their state outlives a test: Me, MyTeam and FreshPay put the player id, the team and the pay
 * coroutine into a known state, and the tests that change global flags or open panels undo that in
 * finally blocks. Tips gathers the MoveTips events a call raises, which tells a local refusal
 * apart from a sent request. Small builders (Mails, Goods, Page, Practice) make reply messages
 * holding only the fields the checks read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Jobs 19-33: social (chat, mail, friends, mentor, team, PK, trade, guild, voice) and economy (shop, market, life skills, recharge, SDK pay).</summary>
    public class SocialAndEconomyTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this constructor runs Launch.Prepare
        /// before each one.
        /// </summary>
        public SocialAndEconomyTests()
        {
            Launch.Prepare();
        }

        /// <summary>
        /// Sets the main character's id, which the requests and replies below compare against
        /// (sender, captain, personId), and returns it so a test can reuse the same value; 7001
        /// unless a caller passes another.
        /// </summary>
        static long Me(long id = 7001)
        {
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id = id;
            return id;
        }

        /// <summary>The MoveTips raised while act runs (the client's local refusals).</summary>
        static List<string> Tips(Action act)
        {
            var tips = new List<string>();
            Action<string> h = tips.Add;
            // The handler is added only for the length of act and removed in finally, so it keeps
            // no hold on the event after a throwing act and never gathers tips raised by later
            // tests.
            GEM.instance.AddEvent(GameEventEnum.MoveTips, h);
            try { act(); } finally { GEM.instance.RemoveEvent(GameEventEnum.MoveTips, h); }
            // Only tips raised while act runs are in the list; a refusal counts as one entry per
            // refused call.
            return tips;
        }

        // 19 chat
        [Fact]
        public void PrivateChatIsSentAsJsonAndItsEchoIsFiledUnderThePartner()
        {
            using var peer = new WirePeer();
            // Me() must run first: the echo below is filed by comparing its sender with the main
            // character's id.
            long me = Me(), other = 8002;
            var chat = BaseManager<ChatInfoManager>.instance;
            chat.RequestSendFriendChat("hello", "{\"job\":1,\"level\":9,\"name\":\"Ann\",\"sex\":1}", other);
            var req = peer.Expect<Chat_ReqPrivateChatMessage>(MID.Chat_ReqPrivateChat);
            // The request carries the whole line as a JSON string in chats, so the check looks for
            // the partner's id inside that text.
            Assert.Contains("\"receiveId\":8002", req.chats);

            var res = new Chat_ResPrivateChatMessage();
            // The echo reuses the request's own chats text, sent from me to the partner; the
            // partner's list (8002), not mine, is where it must appear.
            res.chats.Add(new PrivateChatInfo { sender = new PersonInfo { id = me }, receive = new PersonInfo { id = other }, chats = req.chats });
            peer.Reply(MID.Chat_ResPrivateChat, res);
            // GetFriendChatByPlayerId can return null before any line is filed, hence the
            // null-conditional and the comparison with true.
            WirePeer.Pump(() => chat.GetFriendChatByPlayerId(other)?.Exists(m => m.content == "hello") == true);
        }

        [Fact]
        public void BlankPrivateChatIsRefusedLocally()
        {
            using var peer = new WirePeer();
            Me();
            // A body of blanks gives exactly one tip and, as the next check shows, no request at
            // all.
            Assert.Single(Tips(() => BaseManager<ChatInfoManager>.instance.RequestSendFriendChat("  ", "{}", 8003)));
            Assert.True(peer.Silent(MID.Chat_ReqPrivateChat));
        }

        // 20 mail
        static ResMailListMessage Mails(params long[] ids)
        {
            var res = new ResMailListMessage { number = ids.Length };
            // Every mail is built with state 1; mail 2 is the only one with attachmentState 0, the
            // rest have 1.
            foreach (var id in ids) res.mailList.Add(new Mail { mailID = id, state = 1, attachmentState = id == 2 ? 0 : 1 });
            return res;
        }

        [Fact]
        public void MailListFillsTheCacheAndFlagsUnclaimedAttachments()
        {
            using var peer = new WirePeer();
            var mail = BaseManager<EmailManager>.instance;
            mail.ReqMailListMessage();
            peer.Expect<ReqMailListMessage>(MID.ReqMailList);
            peer.Reply(MID.ResMailList, Mails(1, 2));
            // Both the count and the key are waited on, so the test does not go on while the cache
            // holds only part of the list.
            WirePeer.Pump(() => mail.mailDataDic.Count == 2 && mail.mailDataDic.ContainsKey(2));
            // With mail 2's attachmentState at 0, the check on load is expected to report true.
            Assert.True(mail.CheckMailStateOnLoad());
        }

        [Fact]
        public void OnlyALongerMailListCountsAsNewMail()
        {
            using var peer = new WirePeer();
            var mail = BaseManager<EmailManager>.instance;
            int added = 0;
            Action h = () => added++;
            // The first list is answered before the handler is added, so its single mail sets the
            // starting length and raises nothing the test counts.
            peer.Reply(MID.ResMailList, Mails(5));
            WirePeer.Pump(() => mail.mailDataDic.Count == 1 && mail.mailDataDic.ContainsKey(5));
            GEM.instance.AddEvent(GameEventEnum.Email_Count_Add, h);
            try
            {
                // Two mails against the cached one: a longer list, expected to raise
                // Email_Count_Add once.
                peer.Reply(MID.ResMailList, Mails(5, 6));
                WirePeer.Pump(() => mail.mailDataDic.ContainsKey(6));
                // Two different ids but the same length of two: expected to raise nothing, which
                // is why new ids alone do not count.
                peer.Reply(MID.ResMailList, Mails(7, 8));
                WirePeer.Pump(() => mail.mailDataDic.ContainsKey(8));
            }
            finally { GEM.instance.RemoveEvent(GameEventEnum.Email_Count_Add, h); }
            // One event in all, from the 1 to 2 step; the 2 to 2 reply added none.
            Assert.Equal(1, added);
        }

        // 21 friends
        [Fact]
        public void FriendSearchSendsTheTrimmedNameAndStoresTheResults()
        {
            using var peer = new WirePeer();
            var friends = BaseManager<FriendInfoManager>.instance;
            // The leading and trailing blanks must be gone by the time the name is written into
            // the request.
            friends.RequestSearchPlayer("  Bob ");
            Assert.Equal("Bob", peer.Expect<ReqSearchPlayerMessage>(MID.ReqSearchPlayer).searchName);
            var res = new ResSearchPlayerMessage();
            res.playerList.Add(new Friends { playerId = 9, userNickName = "Bob" });
            peer.Reply(MID.ResSearchPlayer, res);
            WirePeer.Pump(() => friends.GetSearchResultList().Count == 1 && friends.GetSearchResultList()[0].targetItem.playerId == 9);
            // A search reply with results is expected to set the result type to 1.
            Assert.Equal(1, friends.GetSearchResultType());
        }

        // 22 mentor
        [Fact]
        public void MentorListReplyReplacesTheListOfItsType()
        {
            using var peer = new WirePeer();
            var mentor = BaseManager<MentorManager>.Instance;
            mentor.SendMentorgUpdateREQ(1, true);
            var req = peer.Expect<MentorgUpdateRequest>(MID.MentorgUpdateReq);
            Assert.Equal(1, req.type);
            // The same type is answered twice, first with two records and then with one, so the
            // second reply must replace the list, not add to it.
            foreach (var n in new[] { 2, 1 })
            {
                var res = new MentorgUpdateRespons { type = 1 };
                // Pids come out as 100 + n*10 + i: for n = 2 they are 120 and 121, for n = 1 just
                // 110.
                for (int i = 0; i < n; i++) res.mentorRecordList.Add(new Mentor { pid = 100 + n * 10 + i });
                peer.Reply(MID.MentorgUpdateRes, res);
                // For n = 1 the list must hold one record, 110; a list that kept the earlier 120
                // and 121 would fail the count check.
                WirePeer.Pump(() => mentor.mentorList.TryGetValue(1, out var l) && l.Count == n && l[0].pid == 100 + n * 10);
            }
        }

        [Fact]
        public void MentorRegistrationSendsAnyTypeButOneAsTwo()
        {
            using var peer = new WirePeer();
            // The third argument is 5; the request is expected to carry type 2, since every type
            // other than 1 goes out as 2.
            BaseManager<MentorManager>.Instance.RegisterREQ(Sex_Type.Man, Sex_Type.Woman, 5, "hi");
            var req = peer.Expect<MentorgRegisterRequest>(MID.MentorgRegisterReq);
            // The expected sex is the second argument (Woman); the first one (Man) does not appear
            // in the request.
            Assert.Equal((2, Sex_Type.Woman, "hi"), (req.type, req.expectSex, req.declaration));
        }

        // 23 team
        static void MyTeam(WirePeer peer, long teamId, long captain)
        {
            // Target 12 matches the target the create-team test requests; the captain is also the
            // only member listed.
            var info = new TeamInfo { teamId = teamId, captainId = captain, target = 12 };
            info.relationObjects.Add(new RelationObject { id = captain });
            peer.Reply(MID.ResMyTeamInfo, new ResMyTeamInfoMessage { teamInfo = info });
            // Waits on the team id alone, so a reply that keeps the same id as before returns at
            // once.
            WirePeer.Pump(() => BaseManager<TeamInfoManager>.instance.GetSelfTeamInfo().teamId == teamId);
        }

        [Fact]
        public void CreatedTeamBecomesMineAndTheCaptainStartsAutoMatching()
        {
            using var peer = new WirePeer();
            long me = Me();
            // Starts from no team (id 0), so the create request is not refused as it would be for
            // a player already in one.
            MyTeam(peer, 0, 0);
            BaseManager<TeamInfoManager>.instance.RequestCreateTeam(12, 10, 60);
            var req = peer.Expect<ReqCreateOrganizationMessage>(MID.ReqCreateOrganization);
            // The request names me as captain with target 12, levels 10 to 60 and request type 1.
            Assert.Equal((me, 12, 10, 60, 1), (req.captainId, req.target, req.minLevel, req.maxLevel, req.reqType));
            // The reply makes me the captain of team 55, which is what triggers the automatic
            // matching request checked below.
            MyTeam(peer, 55, me);
            Assert.True(BaseManager<TeamInfoManager>.instance.IsCaptain());
            var auto = peer.Expect<ReqAutoMappingMessage>(MID.ReqAutoMapping);
            Assert.Equal((2, 2), (auto.mappingType, auto.reqType));
        }

        [Fact]
        public void JoiningATeamWhileInOneIsRefusedLocally()
        {
            using var peer = new WirePeer();
            MyTeam(peer, 56, Me() + 1);
            var team = BaseManager<TeamInfoManager>.instance;
            // Both joins are refused locally, one tip each, whether the id is my own team's (56)
            // or another (57).
            Assert.Equal(2, Tips(() => { team.RequestJoinTeam(56); team.RequestJoinTeam(57); }).Count);
            Assert.True(peer.Silent(MID.ReqApplyJoinTeam));
            // Clears the team so later tests do not start inside team 56.
            MyTeam(peer, 0, 0);
        }

        // 23 team: the team answered again, the lead handed over, before the members' models came: each place shows its
        // own member's model (a place's late model for its earlier member threw, and the place waiting on that model got none).
        [Fact]
        public void TeamPlacesRefilledBeforeTheirModelsCameShowTheirOwn()
        {
            using var peer = new WirePeer();
            Me();
            var ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_team_panel");
            // Team 58 is answered twice with the same two members, first led by 61 and then by 62,
            // before their models have loaded.
            foreach (long captain in new long[] { 61, 62 })
            {
                var info = new TeamInfo { teamId = 58, captainId = captain, target = 12 };
                info.relationObjects.Add(new RelationObject { id = 61, job = (int)Career_Type.Assist, sex = (int)Sex_Type.Woman });
                info.relationObjects.Add(new RelationObject { id = 62, job = (int)Career_Type.Controler, sex = (int)Sex_Type.Woman });
                peer.Reply(MID.ResMyTeamInfo, new ResMyTeamInfoMessage { teamInfo = info });
                // Waiting for each captain keeps the two replies in order, so the second refill
                // happens after the first one has been applied.
                WirePeer.Pump(() => BaseManager<TeamInfoManager>.instance.GetSelfTeamInfo().captainId == captain);
            }
            var places = ((UI.UITeamPanel)ui.GetPanel("ui_team_panel")).myTeamItemList;
            // Looks through the children of a place's model position for a model whose name starts
            // with the given prefix.
            bool Shows(int place, string model)
            {
                foreach (UnityEngine.Transform m in places[place].modelPos)
                    if (m.name.StartsWith(model)) return true;
                return false;
            }
            // Place 0 holds member 61 (Assist) and place 1 member 62 (Controler); each must end up
            // with its own model before the limit of 120 is reached.
            try { Assert.True(UnityEngine.EngineLoop.RunUntil(() => Shows(0, "zhujue_fashi_nv_01") && Shows(1, "zhujue_qinshi_nv_01"), 120)); }
            finally { MyTeam(peer, 0, 0); WirePeer.Unload("ui_team_panel"); }
        }

        // 24 other players: PK mode and duel
        [Fact]
        public void PkModeChangeNamesMeAndPkValueReplyIsKept()
        {
            using var peer = new WirePeer();
            long me = Me();
            var pk = BaseManager<PKInfoManager>.instance;
            pk.RequestPkStateChanged(PK_Model.FIGHT_MODEL);
            var req = peer.Expect<ReqCutPkStateMessage>(MID.ReqCutPkState);
            // The mode change names the main character by the id Me set, together with the chosen
            // mode.
            Assert.Equal((me, PK_Model.FIGHT_MODEL), (req.personId, req.pktype));
            peer.Reply(MID.ResPkValueChange, new ResPkValueChangeMessage { pkValue = 3 });
            // A pkValue reply with no request before it must still be kept.
            WirePeer.Pump(() => pk.pkValue == 3);
        }

        [Fact]
        public void DuelOutsideADuelSceneIsRefusedLocally()
        {
            using var peer = new WirePeer();
            // No scene is set up here, so the duel is refused with one tip and nothing is sent.
            Assert.Single(Tips(() => BaseManager<PKInfoManager>.instance.RequestDuelStart(8004)));
            Assert.True(peer.Silent(MID.ReqDuel));
        }

        // 25 trade
        [Fact]
        public void TradeInviteReplyAnswersThePlayerWhoInvited()
        {
            using var peer = new WirePeer();
            peer.Reply(MID.TradeP2PInviteTipsResponse, new ResTradeP2PInviteTips { playerId = 8005, userNickName = "Cid" });
            // The invite tip stores the inviter's id; the reply below must be addressed to that
            // id, not passed in by the caller.
            WirePeer.Pump(() => BaseManager<TradeInfoManager>.instance.targetPlayerId == 8005);
            BaseManager<TradeInfoManager>.instance.ReqTradeP2PInviteReply(true);
            var req = peer.Expect<ReqTradeP2PInviteReply>(MID.TradeP2PInviteReplyRequest);
            // The player id is compared as a long (8005L) because the tuple compares the request's
            // field types.
            Assert.Equal((8005L, true), (req.playerId, req.replyType));
        }

        // 26 guild core
        [Fact]
        public void GuildListReplyIsStored()
        {
            using var peer = new WirePeer();
            var guild = BaseManager<GuildInfoManager>.instance;
            guild.RequestGuildList();
            peer.Expect<ReqGuildListMessage>(MID.ReqGuildList);
            var res = new ResGuildListMessage();
            res.guildEntitys.Add(new GuildEntity { guildEntutyId = 31, guildName = "Oak" });
            peer.Reply(MID.ResGuildList, res);
            // GetGuildList may be null before the reply lands; GetGuildName(31) shows the entry
            // can be looked up by its id.
            WirePeer.Pump(() => guild.GetGuildList()?.Count == 1 && guild.GetGuildName(31) == "Oak");
        }

        [Fact]
        public void GuildLeaderCannotQuit()
        {
            using var peer = new WirePeer();
            var guild = BaseManager<GuildInfoManager>.instance;
            // Marks the player as a guild member with post UNIONBADGE, the post this test treats
            // as the leader's.
            peer.Reply(MID.ResMyGuild, new ResMyGuildMessage { status = true, guildEntity = new GuildEntity { guildName = "Oak" }, guildMember = new GuildMember { member_post = GuildPost.UNIONBADGE } });
            WirePeer.Pump(() => guild.HasJoinedGuild() && guild.GetSelfMemberInfo()?.member_post == GuildPost.UNIONBADGE);
            // Quitting with that post gives one tip and no exit request.
            Assert.Single(Tips(guild.RequestQuitGuild));
            Assert.True(peer.Silent(MID.ReqExitGuild));
        }

        // 27 guild development
        [Fact]
        public void AuctionBidReplyUpdatesTheListedAndPickedLotOnly()
        {
            using var peer = new WirePeer();
            var guild = BaseManager<GuildInfoManager>.instance;
            guild.RequestAuctionItemList();
            peer.Expect<ReqGuildAuctionHouseMessage>(MID.ReqGuildAuctionHouse);
            var list = new ResGuildAuctionHouseMessage();
            // One lot, id 61, with two of item 70001, is listed before any bid.
            list.auctionHouseList.Add(new GuildAuctionItem { item = new ItemAttribute { id = 61, modelId = 70001, count = 2 } });
            peer.Reply(MID.ResGuildAuctionHouse, list);
            WirePeer.Pump(() => guild.GetAuctionItemList().ContainsKey(61));
            // Picks lot 61, so the current selection and the list both hold it before the bid
            // replies arrive.
            guild.SetAuctionItemSelect(guild.GetAuctionItemList()[61]);
            guild.RequestAuctionItemBid(61, 30);
            var bid = peer.Expect<ReqGuildAuctionHouseBiddersMessage>(MID.ReqGuildAuctionHouseBidders);
            Assert.Equal((61L, 30), (bid.goodsId, bid.price));
            // A bid reply for lot 62, which is not listed: it must not be added to the list.
            peer.Reply(MID.ResGuildAuctionHouseBidders, new ResGuildAuctionHouseBiddersMessage { status = 1, item = new GuildAuctionItem { item = new ItemAttribute { id = 62, modelId = 70001 }, price = 9 } });
            // A bid reply for lot 61 at price 30: it must update both the listed lot and the
            // picked one.
            peer.Reply(MID.ResGuildAuctionHouseBidders, new ResGuildAuctionHouseBiddersMessage { status = 1, item = new GuildAuctionItem { item = new ItemAttribute { id = 61, modelId = 70001, count = 2 }, price = 30 } });
            WirePeer.Pump(() => guild.GetAuctionItemCurrentSelect()?.price == 30);
            // The list's lot 61 shows the new price of 30, not only the selection.
            Assert.Equal(30, guild.GetAuctionItemList()[61].price);
            Assert.False(guild.GetAuctionItemList().ContainsKey(62));
        }

        /// <summary>
        /// Builds and sends a practice reply whose source type chooses which of the two practices
        /// it updates.
        /// </summary>
        static void Practice(WirePeer peer, int type, int attack, int defence)
        {
            peer.Reply(MID.ResGuildPractice, new ResGuildPracticeMessage { source_type = type, attackPractice = new GuildPractice { level = attack }, defensePractice = new GuildPractice { level = defence } });
        }

        [Fact]
        public void GuildPracticeUpIsSentAndAFullReplyUpdatesBothPractices()
        {
            using var peer = new WirePeer();
            var guild = BaseManager<GuildInfoManager>.instance;
            // Arguments 1 and 2 travel as the request's type and operation type in that order.
            guild.RequestPracticeup(1, 2);
            var req = peer.Expect<ReqGuildPracticeUpMessage>(MID.ReqGuildPracticeUp);
            Assert.Equal((1, 2), (req.type, req.operation_type));
            // Source type 3 carries both levels, attack 4 and defence 5, and both are expected to
            // be taken.
            Practice(peer, 3, 4, 5);
            WirePeer.Pump(() => guild.GetGuildPracticeAttack()?.level == 4 && guild.GetGuildPracticeDefence()?.level == 5);
        }

        [Fact]
        public void AnAttackPracticeReplyLeavesDefenceAlone()
        {
            using var peer = new WirePeer();
            var guild = BaseManager<GuildInfoManager>.instance;
            // Starts both practices at level 1 with a full (type 3) reply.
            Practice(peer, 3, 1, 1);
            // Type 1 carries attack 7 and defence 9; only the attack is expected to change, so
            // defence stays at 1.
            Practice(peer, 1, 7, 9);
            WirePeer.Pump(() => guild.GetGuildPracticeAttack()?.level == 7);
            Assert.Equal(1, guild.GetGuildPracticeDefence().level);
        }

        // 28 voice
        [Fact]
        public void VoiceControlReplySetsBothVoiceSwitches()
        {
            using var peer = new WirePeer();
            // Asks the server for the voice switches; the two replies below set them without
            // further requests.
            ChatHelper.CheckVoiceOpen();
            peer.Expect<Chat_ReqVoiceControlMessage>(MID.Chat_ReqVoiceControl);
            peer.Reply(MID.Chat_ResVoiceControl, new Chat_ResVoiceControlMessage { isOpenVoice = true, isOpenVoiceRoom = false });
            WirePeer.Pump(() => ChatHelper.VoiceOpen);
            // The second reply flips both values, showing each switch follows its own field and
            // neither stays set from the first reply.
            peer.Reply(MID.Chat_ResVoiceControl, new Chat_ResVoiceControlMessage { isOpenVoice = false, isOpenVoiceRoom = true });
            WirePeer.Pump(() => !ChatHelper.VoiceOpen && ChatHelper.VoiceOpen_Room);
        }

        // 29 shop
        static ResShopListMessage Goods(int type, params int[] ids)
        {
            // The type is cast to ShopType because the message field takes the enum, while
            // shopScoreDic is keyed by the plain int.
            var res = new ResShopListMessage { type = (ShopType)type };
            foreach (var id in ids) res.goodsID.Add(new ShopGoodsInfo { goodID = id });
            return res;
        }

        [Fact]
        public void ShopListIsKeptPerTypeAndABuyNamesGoodsAndCount()
        {
            using var peer = new WirePeer();
            var shop = BaseManager<ShopManager>.instance;
            shop.ReqShopScoreList(3);
            Assert.Equal((ShopType)3, peer.Expect<ReqShopListMessage>(MID.ReqShopList).type);
            peer.Reply(MID.ResShopList, Goods(3, 1001, 1002));
            // The list is filed under key 3, the type the reply names.
            WirePeer.Pump(() => shop.shopScoreDic.TryGetValue(3, out var l) && l.Count == 2);
            shop.ReqShopScoreBuy(1002, 4);
            var buy = peer.Expect<ReqBuyGoodsMessage>(MID.ReqBuyGoods);
            // The buy request names the goods id and the count exactly as passed, here 1002 and 4.
            Assert.Equal((1002, 4), (buy.goodID, buy.num));
        }

        [Fact]
        public void ALaterShopListRefillsTheListAPanelHolds()
        {
            using var peer = new WirePeer();
            var shop = BaseManager<ShopManager>.instance;
            peer.Reply(MID.ResShopList, Goods(4, 2001));
            WirePeer.Pump(() => shop.shopScoreDic.TryGetValue(4, out var l) && l.Count == 1 && l[0].goodID == 2001);
            // Keeps a reference to the list a panel would hold, taken before the second reply.
            var held = shop.shopScoreDic[4];
            peer.Reply(MID.ResShopList, Goods(4, 2002, 2003));
            // The same list object must now hold 2002 and 2003, so the later reply refills it in
            // place instead of filing a new list under key 4.
            WirePeer.Pump(() => held.Count == 2 && held[0].goodID == 2002);
        }

        // 30 market
        static StallGoodsListResponse Page(int page, params long[] stalls)
        {
            var res = new StallGoodsListResponse { page = page };
            foreach (var s in stalls) res.itemList.Add(new StallItemAttribute { stallId = s, num = 1 });
            return res;
        }

        [Fact]
        public void MarketSearchListsPagesAndASoldOutStallLeavesTheList()
        {
            using var peer = new WirePeer();
            var market = BaseManager<MarketData>.Instance;
            // Clears pages left by earlier tests, so the count checks below see only this search.
            market.MarketDatas.Clear();
            market.SendStallGoodsListRequest("AB", 1);
            var req = peer.Expect<StallGoodsListRequest>(MID.StallGoodsListReq);
            // The key "AB" is expected to go out as "6566", the decimal codes of 'A' (65) and 'B'
            // (66) written one after another.
            Assert.Equal(("6566", 1), (req.key, req.page));
            peer.Reply(MID.StallGoodsListRes, Page(1, 11, 12));
            WirePeer.Pump(() => market.MarketDatas.TryGetValue(1, out var l) && l.Count == 2);

            // Buys one of stall 12's goods (model 3001) from page 1.
            market.BuyREQ(12, 1, 3001);
            var buy = peer.Expect<StallBuyRequest>(MID.StallBuyReq);
            Assert.Equal((12L, 1, 3001), (buy.stallId, buy.num, buy.modelId));
            // A stall answered with num 0 is sold out and must leave the page list, leaving only
            // stall 11.
            peer.Reply(MID.StallGoodsRes, new StallGoodsResponse { item = new StallItemAttribute { stallId = 12, num = 0 } });
            WirePeer.Pump(() => market.MarketDatas[1].Count == 1 && market.MarketDatas[1][0].stallId == 11);
        }

        [Fact]
        public void AnEmptyMarketPageStepsThePageBack()
        {
            using var peer = new WirePeer();
            var market = BaseManager<MarketData>.Instance;
            market.SendStallGoodsListRequest("x", 4);
            peer.Expect<StallGoodsListRequest>(MID.StallGoodsListReq);
            // Page 4 comes back with no items, and the current page is expected to step back to 3.
            peer.Reply(MID.StallGoodsListRes, Page(4));
            WirePeer.Pump(() => market.currentPage == 3);
        }

        // 31 life skills
        [Fact]
        public void LifeSkillLevelUpReplyUpdatesOnlyThatSkill()
        {
            using var peer = new WirePeer();
            var life = BaseManager<SecondaryManager>.instance;
            var list = new LifeskillsCollectResponse();
            list.lifeskillsList.Add(new Lifeskills { type = 2, level = 1 });
            list.lifeskillsList.Add(new Lifeskills { type = 3, level = 1 });
            peer.Reply(MID.LifeskillsCollectRes, list);
            // Waits on skill 3, the list's last entry, before sending the level-up; GetExpData may
            // return null until the list is stored.
            WirePeer.Pump(() => life.GetExpData(3)?.level == 1);
            life.SendLevelUP(2);
            Assert.Equal(2, peer.Expect<LifeskillsUpRequest>(MID.LifeskillsUpReq).type);
            // A single-skill reply for type 2 at level 2 must change that skill only.
            peer.Reply(MID.LifeskillsSingleRes, new LifeskillsSingleResponse { lifeskill = new Lifeskills { type = 2, level = 2 } });
            WirePeer.Pump(() => life.GetExpData(2).level == 2);
            // Skill 3 keeps level 1 from the list reply.
            Assert.Equal(1, life.GetExpData(3).level);
        }

        // 32 recharge and VIP
        static GamePay FreshPay()
        {
            // Makes sure a UIRootCanvas with an EffectQueuePlay exists, creating either if it is
            // not there.
            var root = UnityEngine.GameObject.Find("UIRootCanvas") ?? new UnityEngine.GameObject("UIRootCanvas");
            if (root.GetComponent<EffectQueuePlay>() == null) root.AddComponent<EffectQueuePlay>();
            var pay = SingleInstance<GamePay>.instance;
            // Stops a recharge coroutine left by an earlier test; while one runs, a new Pay is
            // refused as pending, as the test below shows.
            if (pay.rechargeCoroutine != null) pay.StopRechargeCoroutine();
            return pay;
        }

        [Fact]
        public void AnOrderGrantsNoVipOnlyTheServersRechargeAnswerDoes()
        {
            using var peer = new WirePeer();
            Me();
            var info = MainCharacterBase.instance.mInfo;
            // Starts from VIP 0 so the check after the order reply can tell whether the order
            // itself raised it.
            info.VipLevel = 0;
            FreshPay().Pay(6);
            var req = peer.Expect<BillingsrRequest>(MID.BillingsrReq);
            // Without SDK login the order goes out on channel 2 for goods 6.
            Assert.Equal((6, 2), (req.goods_id, req.channel));
            bool ordered = false;
            Action<BillingsrResponse> h = _ => ordered = true;
            GEM.instance.AddEvent(GameEventEnum.CreateOrder, h);
            try
            {
                peer.Reply(MID.BillingsrRes, new BillingsrResponse { goods_id = 6, orderno = "o-1", money = 6 });
                // Waits for CreateOrder, the point where the order reply has been handled.
                WirePeer.Pump(() => ordered);
            }
            finally { GEM.instance.RemoveEvent(GameEventEnum.CreateOrder, h); }
            // The order reply alone leaves the VIP level at 0; only the RechargeVipRes below sets
            // it to 2.
            Assert.Equal(0, info.VipLevel);
            peer.Reply(MID.RechargeVipRes, new RechargeVipResponse { vipLevel = 2 });
            WirePeer.Pump(() => info.VipLevel == 2);
        }

        [Fact]
        public void ASecondPayWhileAnOrderIsPendingIsRefusedLocally()
        {
            using var peer = new WirePeer();
            var pay = FreshPay();
            // The first Pay starts the pending order and its request, which is read off before the
            // second try.
            pay.Pay(7);
            peer.Expect<BillingsrRequest>(MID.BillingsrReq);
            // Pay(8) while the first order is pending gives one tip and sends nothing.
            Assert.Single(Tips(() => pay.Pay(8)));
            Assert.True(peer.Silent(MID.BillingsrReq));
            // Stops the coroutine the first Pay started, so later tests can pay.
            pay.StopRechargeCoroutine();
        }

        // 33 SDK pay
        [Fact]
        public void SdkOrderGoesToTheChannelWhichAnswersUnpaid()
        {
            using var peer = new WirePeer();
            Me();
            var info = MainCharacterBase.instance.mInfo;
            info.VipLevel = 0;
            info.m_career = Career_Type.Warrior;
            // The SDK listener needs a component on a GameObject; it is destroyed in the finally
            // block below.
            var handle = new UnityEngine.GameObject("Launch").AddComponent<quicksdk.QuickSDKEventHandle>();
            quicksdk.QuickSDK.getInstance().setListener(handle);
            // A global switch that sends payment through the SDK path; reset in the finally block
            // so other tests see it off.
            AppConst.IsOpenSDKLogin = true;
            try
            {
                FreshPay().Pay(9);
                var req = peer.Expect<BillingsrRequest>(MID.BillingsrReq);
                // With SDK login on, the request is expected to carry a sonChannelId of 0.
                Assert.Equal((9, 0), (req.goods_id, req.sonChannelId));
                var tips = new List<string>();
                Action<string> h = tips.Add;
                GEM.instance.AddEvent(GameEventEnum.MoveTips, h);
                try
                {
                    peer.Reply(MID.BillingsrRes, new BillingsrResponse { goods_id = 9, orderno = "o-9", money = 30 });
                    // Waits until the tip this text names is raised for the order reply.
                    WirePeer.Pump(() => tips.Contains("支付失败"));
                }
                finally { GEM.instance.RemoveEvent(GameEventEnum.MoveTips, h); }
                // The SDK answer leaves the VIP level at 0, as no recharge answer came.
                Assert.Equal(0, info.VipLevel);
            }
            finally
            {
                AppConst.IsOpenSDKLogin = false;
                quicksdk.QuickSDK.getInstance().setListener(null);
                UnityEngine.Object.DestroyImmediate(handle.gameObject);
                // Stops any recharge coroutine the SDK order left running.
                FreshPay();
            }
        }

        // Job 29: the first show hides the guild tab; the next show still writes its label and shows the currency bar.
        [Fact]
        public void TheShopOpensAgainAfterItIsClosed()
        {
            // Loads GlobalDef row 41 before the shop panel is shown.
            WirePeer.Tables((SingleInstance<GlobalDefManager>.instance, 41));
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.HideAllOpenPanel();
            ui.ShowUI("ui_shop_panel");
            // Raised by hand in place of a shop list reply, so the first show goes through the tab
            // reset before the panel is hidden.
            GameEventManager.Instance.OnEvent(GameEventEnum.ShopList_Update); // the list's answer: the tabs reset
            ui.HideUI("ui_shop_panel");
            ui.ShowUI("ui_shop_panel");
            // After the second show both the shop and the currency bar must be open.
            Assert.True(ui.IsShowPanel("ui_shop_panel") && ui.IsShowPanel("ui_currency_panel"));
            ui.HideAllOpenPanel();
        }

        // Job 19: an item line whose text holds "c1" goes out, and is listed in the history, as it was typed.
        [Fact]
        public void AnItemLineIsSentAndListedAsTyped()
        {
            UIFrameWork.UIManager.Instance.ShowUI("ui_chat_panel");
            Chat_Big big = UIFrameWork.UIManager.Instance.GetPanel("ui_chat_panel").GetComponentInChildren<Chat_Big>(true);
            UnityEngine.Transform hotWords = UITools.RecursionSearch(big.transform, "HotWordsUI");
            // Both the big chat view and the hot words view are switched on so the history row is
            // built; they are switched off again at the end.
            big.gameObject.SetActive(true);
            hotWords.gameObject.SetActive(true);
            // The line holds the typed text "room c1 " and " x" with one item inserted between
            // them; currentJson also contains "c1".
            var line = new Chat_Big.Message { currentJson = "c0/item1000001c1", contents = new List<string> { "room c1 ", " x" }, insertGoods = new List<GoodsInfo> { new GoodsInfo { id = 5, modelId = 1000001 } } };
            var req = new Chat_ReqChatMessage { chatType = Protos_ChatType.WORLD };
            big.SetGoodsInfo(line, req, null);
            // The JSON lists the two typed pieces unchanged with "/item" between them, so the "c1"
            // the player typed stays in the text.
            Assert.Equal("{\"none\":[\"room c1 \",\"/item\",\" x\"]}", req.json);
            // Reads the first history row's text, turning non-breaking spaces back into plain ones
            // before the comparison.
            string row = UITools.RecursionSearch(hotWords, "History").GetComponent<UnityEngine.UI.ScrollRect>().content.GetChild(0).Find("Text").GetComponent<UnityEngine.UI.Text>().text.Replace("\u00A0", " ");
            Assert.StartsWith("room c1 ", row);
            Assert.EndsWith(" x", row);
            hotWords.gameObject.SetActive(false);
            big.gameObject.SetActive(false);
            UIFrameWork.UIManager.Instance.HideAllOpenPanel();
        }

        // Job 19: a linked item's {0} beside a typed brace still sends the line.
        [Fact]
        public void PrivateChatWithAnItemLinkAndATypedBraceIsSent()
        {
            using var peer = new WirePeer();
            Me();
            // The body holds a "{0}" and an unmatched "{"; the call passes an empty string and one
            // item id, and the request must still be written.
            BaseManager<ChatInfoManager>.instance.RequestSendFriendChat("look {0} :-{", "{}", 8004, string.Empty, new List<long> { 1 });
            Assert.Contains("\"receiveId\":8004", peer.Expect<Chat_ReqPrivateChatMessage>(MID.Chat_ReqPrivateChat).chats);
        }

        // Job 19: a horn line whose language id has no row in the language table is dropped, not rolled without a text.
        [Fact]
        public void AHornLineWithAnUnknownLanguageIdIsNotRolled()
        {
            Me();
            UIFrameWork.UIManager.Instance.ShowUI("ui_horse_race_lamp_panel");
            // No assertion follows: the test passes as long as handling this horn line with an
            // unknown language id raises no exception.
            GameEventManager.Instance.OnEvent(GameEventEnum.Chat_ResChat, new Chat_ResChatMessage { chatType = Protos_ChatType.LABA, labaType = 2, languageId = 99999999 });
            UIFrameWork.UIManager.Instance.HideAllOpenPanel();
        }

        // Job 22: the relationship page names the evaluation by its tier; one under the disciple mark (GlobalDef 31:
        // 0|60|100) is an acquaintance, the lowest tier.
        [Fact]
        public void EvaluationUnderTheDiscipleMarkIsAnAcquaintance()
        {
            WirePeer.Tables((SingleInstance<GlobalDefManager>.instance, 31));
            // An evaluation of 30 is under the second mark of 60, so the tier is 0.
            Assert.Equal(0, BaseManager<MentorManager>.Instance.GetEvaluate(30));
        }

        // Job 25: zero typed over an earlier silver amount takes it out of the offer the other side gets.
        [Fact]
        public void TradeZeroAmountTakesTheEarlierSilverOutOfTheOffer()
        {
            using var peer = new WirePeer();
            // Gives the player 500 silver and an empty bag so the trade panel can offer silver.
            SingleInstance<CurrencyManager>.Instance.ChangeCurrency((int)Currency_Type.Silver, 500);
            BaseManager<ItemBagPack>.Instance.SetInfoByMessage(new BackPackListResponse { bagType = Bag_Type.Bag });
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_trade_panel", "Cid");
            UnityEngine.Transform panel = ui.GetPanel("ui_trade_panel").transform;
            var input = UITools.RecursionSearch(panel, "inputField").GetComponent<UnityEngine.UI.InputField>();
            foreach (string amount in new[] { "100", "0" })
            {
                // Each round opens the silver entry, types an amount and confirms; the first round
                // offers 100, the second 0.
                UITools.RecursionSearch(panel, "btnSilver").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                input.text = amount;
                UITools.RecursionSearch(panel, "btnSureDeal").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                // Every confirm sends an upgrade whose silver equals the typed amount, so the 0
                // round must carry 0 and take the earlier 100 out.
                Assert.Equal(int.Parse(amount), peer.Expect<ReqTradeP2PListUpgrade>(MID.TradeP2PListUpgradeRequest).objectList.silver);
            }
            ui.HideUI("ui_trade_panel");
        }
    }
}
