/*
 * Checks how the client's game managers handle the server's messages for character growth, items,
 * equipment and pets. Most tests follow one round trip: call a manager's request method, read the
 * outgoing message with peer.Expect, feed server answers with peer.Reply, then hand WirePeer.Pump
 * the state the answers should leave. peer.Silent is used where a request must not be sent at all.
 * The managers are singletons reached through BaseManager, SingleInstance or static instance
 * properties, so their state outlives a single test; item, pet and model ids therefore differ from
 * test to test. Event listeners added here are mostly removed in finally blocks. PutInBag and
 * PetsListed seed the shared bag and pet state that later steps read.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Xunit;

namespace Client.Tests
{
    /// <summary>Jobs 5-18: character growth, items and equipment, pets.</summary>
    public class GrowthAndItemsTests
    {
        /// <summary>
        /// Puts one item straight into the shared bag by applying a list response locally, without
        /// the peer, and returns the bag's own Item for that id.
        /// </summary>
        static Item PutInBag(long id, int modelId = 1, int count = 1)
        {
            var bag = BaseManager<ItemBagPack>.Instance;
            // isCheck = 1 makes this list a delta merged into the bag, so items put in earlier
            // stay; BagListMergesDeltasAndReplacesOnFullList relies on this when it adds 8301 and
            // then 8302.
            bag.SetInfoByMessage(new BackPackListResponse { bagType = Bag_Type.Bag, isCheck = 1, GoodList = { new ItemAttribute { id = id, modelId = modelId, count = count } } });
            // The returned Item is the bag's own entry, so the tests that edit it (polish) or pass
            // it back (split) act on bag state.
            return bag.FindItem(id);
        }

        // Job 5: the server's equip reply wears a bag item, is dropped for an item not in the bag,
        // and an unequip reply empties the slot. (Equip()/UnEquip() play a sound first, which needs
        // the resource manifest; see the report.)
        [Fact]
        public void EquipReplyWearsOnlyBagItemsAndUnequipEmptiesTheSlot()
        {
            // The peer is disposed at the end of the test because of the using declaration.
            using var peer = new WirePeer();
            var slots = BaseManager<EquipSlotManager>.Instance;
            PutInBag(7001);
            // Item 7002 was never put in the bag, so this equip answer must be dropped and the
            // Gloves slot must stay empty.
            peer.Reply(MID.EquipmentChangeRes, new EquipmentChangeResponse { Status = 1, EquipID = 7002, EquipPosType = EquipPart.Gloves });
            peer.Reply(MID.EquipmentChangeRes, new EquipmentChangeResponse { Status = 1, EquipID = 7001, EquipPosType = EquipPart.Clothe });
            // The Gloves assertion below is only checked after this condition holds, once the
            // answer for 7001 has been applied.
            WirePeer.Pump(() => slots.GetEquip((int)EquipPart.Clothe)?.ID == 7001);
            Assert.Null(slots.GetEquip((int)EquipPart.Gloves));
            // Status 3 is the unequip answer here, against Status 1 for equip; the same item and
            // slot are named, and the slot is then expected to be empty.
            peer.Reply(MID.EquipmentChangeRes, new EquipmentChangeResponse { Status = 3, EquipID = 7001, EquipPosType = EquipPart.Clothe });
            WirePeer.Pump(() => slots.GetEquip((int)EquipPart.Clothe) == null);
        }

        // Job 5: a portrait-frame change reaches the player only for the portrait type.
        [Fact]
        public void HeadFrameChangeAppliesOnlyToThePortraitType()
        {
            using var peer = new WirePeer();
            var info = MainCharacterBase.instance.mInfo;
            // A known starting value, so the assertion below proves that the HeadPic answer wrote
            // "f2".
            info.HeadFrame = "old";
            // The request only sends the message; HeadFrame changes only when the answer comes
            // back.
            BaseManager<PlayerManager>.Instance.ReqHeadFrameChange((int)HeadFrameChangeType.HeadPic, "f2");
            Assert.Equal("f2", peer.Expect<ReqHeadFrameChangeMessage>(MID.ReqHeadFrameChange).headFrame);
            // Counts Head_Border_Update events. Both answers are expected to raise one, but only
            // the HeadPic type may change HeadFrame.
            int updates = 0;
            System.Action onUpdate = () => updates++;
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Head_Border_Update, onUpdate);
            try
            {
                peer.Reply(MID.ResHeadFrameChange, new ResHeadFrameChangeMessage { type = (int)HeadFrameChangeType.HeadPic, headFrame = "f2" });
                peer.Reply(MID.ResHeadFrameChange, new ResHeadFrameChangeMessage { type = (int)HeadFrameChangeType.SelfPic, headFrame = "self" });
                // Waiting for two events means both answers were handled; if the SelfPic answer
                // had written the frame, HeadFrame would read "self".
                WirePeer.Pump(() => updates == 2);
                Assert.Equal("f2", info.HeadFrame);
            }
            finally { SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Head_Border_Update, onUpdate); }
        }

        // Job 6: a skill level-up reply updates the learned skills of this player only.
        [Fact]
        public void SkillUpLevelReplyUpdatesOnlyTheOwnPlayer()
        {
            using var peer = new WirePeer();
            var skills = MainCharacterSkillManager.Instance;
            // The player's own id; the first answer below is sent for me + 1 and must leave this
            // player's skills alone.
            long me = MainCharacterBase.instance.mInfo.ID;
            skills.RequestSkillUpLevel(new SkillInfo { skillID = 9101, level = 1 }, 1);
            var req = peer.Expect<ReqLearnSkillUpLevelMessage>(MID.ReqLearnSkillUpLevel);
            // The second argument of RequestSkillUpLevel becomes the request's type field.
            Assert.Equal((9101, 1), (req.skillInfo.skillID, req.type));
            peer.Reply(MID.ResLearnSkillUpLevel, new ResLearnSkillUpLevelMessage { personId = me + 1, skillInfo = { new SkillInfo { skillID = 9102, level = 2 } } });
            peer.Reply(MID.ResLearnSkillUpLevel, new ResLearnSkillUpLevelMessage { personId = me, skillInfo = { new SkillInfo { skillID = 9101, level = 2 } } });
            // After 9101 appears, 9102 must still be missing, because its answer named another
            // player.
            WirePeer.Pump(() => skills.GetSkillDic().ContainsKey(9101));
            Assert.False(skills.GetSkillDic().ContainsKey(9102));
        }

        // Job 6: equipping a skill item that is not in the bag sends nothing.
        [Fact]
        public void EquipSkillNeedsTheItemInTheBag()
        {
            using var peer = new WirePeer();
            // Item 99999 is not in the bag, so nothing may be sent, and Silent must report no
            // ReqEquipSkill.
            MainCharacterSkillManager.Instance.RequestEquipSkill(1, 99999);
            Assert.True(peer.Silent(MID.ReqEquipSkill));
            // Model 5 is given so the request can be checked for a model id taken from the bag
            // item.
            PutInBag(7101, 5);
            MainCharacterSkillManager.Instance.RequestEquipSkill(2, 7101);
            var req = peer.Expect<ReqEquipSkillMessage>(MID.ReqEquipSkill);
            // The request carries the item id, the model looked up from the bag (5) and the
            // position given as the first argument (2). 7101L matches the long field.
            Assert.Equal((7101L, 5, 2), (req.equipSkill.itemSkillId, req.equipSkill.itemModelid, req.equipSkill.position));
        }

        // Job 6: a talent point purchase's answer tells the open talent point panel to show the silver and items held anew.
        [Fact]
        public void TalentPointBuyAnswerRefreshesTheHeldSources()
        {
            using var peer = new WirePeer();
            int updates = 0;
            System.Action onUpdate = () => updates++;
            // Only counts the Talent_PointSource_Update event; the answer's result of 1 must raise
            // it once.
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Talent_PointSource_Update, onUpdate);
            try
            {
                peer.Reply(MID.ResTalentPointBuyResult, new ResTalentPointBuyResultMessage { result = 1 });
                WirePeer.Pump(() => updates == 1);
            }
            finally { SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Talent_PointSource_Update, onUpdate); }
        }

        // Job 7: break through a listed realm, then claim its reward.
        [Fact]
        public void RealmBreakThroughAndRewardMarkTheListedRealm()
        {
            using var peer = new WirePeer();
            var player = BaseManager<PlayerManager>.Instance;
            // The list answer creates realm 3, so the later break-through and reward answers have
            // an entry to mark.
            peer.Reply(MID.BoundaryListRes, new BoundaryListResponse { boundary = { new Boundary { id = 3 } } });
            WirePeer.Pump(() => player.GetBoundaryList().ContainsKey(3));
            player.ReqBoundaryBreakThrough(3);
            Assert.Equal(3, peer.Expect<BoundaryBreakThroughRequest>(MID.BoundaryBreakThroughReq).id);
            peer.Reply(MID.BoundaryBreakThroughRes, new BoundaryBreakThroughResponse { id = 3 });
            // The break-through answer for id 3 sets isBreak to 1 on the entry already listed.
            WirePeer.Pump(() => player.GetBoundaryList()[3].isBreak == 1);
            player.RequestBoundaryGetReward(3);
            // The reward request is read back as a BoundaryBreakThroughRequest too, but under the
            // reward message id.
            Assert.Equal(3, peer.Expect<BoundaryBreakThroughRequest>(MID.BoundaryGetRewardReq).id);
            peer.Reply(MID.BoundaryGetRewardRes, new BoundaryGetRewardResponse { id = 3 });
            WirePeer.Pump(() => player.GetBoundaryList()[3].isGetReward == 1);
        }

        // Job 7: a cultivation upgrade that changes the model replaces the old entry.
        [Fact]
        public void XiuZhenUpgradeReplacesTheOldModel()
        {
            using var peer = new WirePeer();
            var player = BaseManager<PlayerManager>.Instance;
            // Two entries in list order: 101 at index 0 and 201 at index 1.
            peer.Reply(MID.XiuZhenListRes, new XiuZhenListResponse { xiuZhen = { new XiuZhen { modelId = 101 }, new XiuZhen { modelId = 201 } } });
            WirePeer.Pump(() => player.GetXiuZhenList().Count == 2);
            player.ReqXiuZhen(101, 1);
            var req = peer.Expect<XiuZhenRequest>(MID.XiuZhenReq);
            Assert.Equal((101, 1), (req.modelId, req.type));
            // The answer names the old model 101 and carries its successor 102.
            peer.Reply(MID.XiuZhenRes, new XiuZhenResponse { modelId = 101, xiuZhen = new XiuZhen { modelId = 102, exp = 5 } });
            WirePeer.Pump(() => player.GetXiuZhenList()[0].modelId == 102);
            // 102 takes the old entry's place at index 0 and 201 stays second, so the result reads
            // [102, 201] and not [201, 102] or three entries.
            Assert.Equal(new[] { 102, 201 }, player.GetXiuZhenList().ConvertAll(x => x.modelId));
        }

        // Job 8: a picked spirit leaves the field list and enters the pack.
        [Fact]
        public void PickedFiveSpiritMovesFromTheFieldToThePack()
        {
            using var peer = new WirePeer();
            var five = FiveElementManager.instance;
            // Two spirits lie on the field, with ids 1 and 2.
            peer.Reply(MID.FiveSpiritListRes, new FiveSpiritListResponse { spirit = { new FiveSpirit { id = 1 }, new FiveSpirit { id = 2 } } });
            WirePeer.Pump(() => five.GetFiveSpiritList().Count == 2);
            five.RequestFiveSpiritPick(2);
            Assert.Equal(2, peer.Expect<FiveSpiritPickRequest>(MID.FiveSpiritPickReq).id);
            // A pack-add answer through the Pick channel takes spirit 2 off the field list; only
            // spirit 1 is left.
            peer.Reply(MID.FiveSpiritPackAddRes, new FiveSpiritPackAddResponse { channel = FiveSpiritChannel.Pick, spirit = { new FiveSpirit { id = 2 } } });
            WirePeer.Pump(() => five.GetFiveSpiritList().Count == 1);
            Assert.Equal(1, five.GetFiveSpiritList()[0].id);
        }

        // Job 8: selecting an element realm caches its slots under that element.
        [Fact]
        public void RealmSelectCachesTheSlotsOfThatElement()
        {
            using var peer = new WirePeer();
            var five = FiveElementManager.instance;
            five.RequestRealmSelect((int)Elements_Type.fire, 2);
            var req = peer.Expect<RealmSelectRequest>(MID.RealmSelectReq);
            Assert.Equal((Elements_Type.fire, 2), (req.elementType, req.type));
            peer.Reply(MID.RealmSelectRes, new RealmSelectResponse { elementType = Elements_Type.fire, type = 2, pos = { new RealmPos { id = 9, modelId = 77 } } });
            // The lookup can give null until the answer is cached, so the condition uses ?.
            WirePeer.Pump(() => five.getHolesByElementsType((int)Elements_Type.fire)?.Count == 1);
            // The slot's modelId 77 comes from the answer's pos entry, stored under the fire
            // element.
            Assert.Equal(77, five.getHolesByElementsType((int)Elements_Type.fire)[0].modelId);
        }

        // Job 9: melting essence stores the new melt exp.
        [Fact]
        public void XiuyuanMeltStoresTheMeltExp()
        {
            using var peer = new WirePeer();
            var xy = XiuyuanManager.Instance;
            // The element is passed as an int and reaches the request as Elements_Type.water.
            xy.ReqMeltYuan((int)Elements_Type.water);
            Assert.Equal(Elements_Type.water, peer.Expect<XiuYuanMeltYuanRequest>(MID.XiuYuanMeltYuanReq).type);
            peer.Reply(MID.XiuYuanMeltYuanRes, new XiuYuanMeltYuanResponse { lingYuanMelt = new LingYuanMelt { modelId = 1, exp = 42 } });
            // The stored melt exp is the answer's lingYuanMelt.exp of 42.
            WirePeer.Pump(() => xy.GetMeltYuanExp() == 42);
        }

        // Job 9: pack updates merge counts, create unknown stacks and remove listed ids.
        [Fact]
        public void XiuyuanPackMergesCountChangesAndRemovals()
        {
            using var peer = new WirePeer();
            var xy = XiuyuanManager.Instance;
            // Starts the pack with stack 1 of model 500 holding 2.
            peer.Reply(MID.XiuYuanPackListRes, new XiuYuanPackListResponse { lingYuan = { new LingYuan { id = 1, modelId = 500, num = 2 } } });
            // The numbers show that amount becomes a stack's count and is not added to it: stack 1
            // goes from 2 to 5 and a new stack 2 gets 3, so model 500 totals 5 + 3 = 8, not 2 + 5
            // + 3 = 10.
            peer.Reply(MID.XiuYuanPackAddRes, new XiuYuanPackAddResponse { countChangeList = { new LingYuanCountChange { id = 1, modelId = 500, amount = 5 }, new LingYuanCountChange { id = 2, modelId = 500, amount = 3 } } });
            WirePeer.Pump(() => xy.GetNumByModelId(500) == 8);
            // Removing stack 1 leaves only stack 2, so the total falls from 8 to 3.
            peer.Reply(MID.XiuYuanPackRemoveRes, new XiuYuanPackRemoveResponse { id = { 1 } });
            WirePeer.Pump(() => xy.GetNumByModelId(500) == 3);
        }

        // Job 10: a level-up stores the new level; a star-up without level data keeps it.
        [Fact]
        public void FabaoLevelUpAndStarUpUpdateTheTreasure()
        {
            using var peer = new WirePeer();
            var fb = FaBaoManager.Instance;
            // Seeds the treasure with level entry 1 and star 1; GetFaBaoInfo can be null before
            // this answer, hence ?.
            peer.Reply(MID.FaBaoInfoRes, new FaBaoInfoResponse { levelExp = new FaBaoLevelExp { id = 1 }, starId = 1 });
            WirePeer.Pump(() => fb.GetFaBaoInfo()?.levelExp.id == 1);
            fb.RequestFaBaoUpLevel(2, 3001);
            var req = peer.Expect<FaBaoUpLevelRequest>(MID.FaBaoUpLevelReq);
            // The first argument becomes the request's type and the second its item model id.
            Assert.Equal((2, 3001), (req.type, req.itemModelId));
            // The level answer replaces levelExp with entry 2 holding exp 10.
            peer.Reply(MID.FaBaoUpLevelRes, new FaBaoUpLevelResponse { levelExp = new FaBaoLevelExp { id = 2, exp = 10 } });
            WirePeer.Pump(() => fb.GetFaBaoInfo().levelExp.id == 2);
            fb.RequestFaBaoUpStar();
            peer.Expect<FaBaoUpStarRequest>(MID.FaBaoUpStarReq);
            // The star answer carries only starId.
            peer.Reply(MID.FaBaoUpStarRes, new FaBaoUpStarResponse { starId = 4 });
            WirePeer.Pump(() => fb.GetFaBaoInfo().starId == 4);
            // A star answer without level data keeps the level entry at 2.
            Assert.Equal(2, fb.GetFaBaoInfo().levelExp.id);
        }

        // Job 11: level and star replies patch a known weapon slot and ignore unknown ones.
        [Fact]
        public void ShenWuUpLevelAndStarPatchKnownSlotsOnly()
        {
            using var peer = new WirePeer();
            var sw = ShenWuManager.Instance;
            // Creates the known slot: pos 1 with level 10 and star 20.
            peer.Reply(MID.GodPosInfoRes, new GodPosInfoResponse { godPosInfo = new GodPosInfo { pos = 1, levelId = 10, starId = 20 } });
            WirePeer.Pump(() => sw.GetGodPosInfo(1) != null);
            sw.ReqGodWeaponUpLevel(1, new List<long> { 5, 6 });
            var req = peer.Expect<GodUpLevelRequest>(MID.GodUpLevelReq);
            // Both feed ids, 5 and 6, go into idsList, so it has 2 entries.
            Assert.Equal((1, 2), (req.pos, req.idsList.Count));
            // Slot 9 was never listed; this answer must not create it, and the null check below
            // confirms that.
            peer.Reply(MID.GodUpLevelRes, new GodUpLevelResponse { pos = 9, levelId = 99 });
            // The answer for the known slot raises its levelId from 10 to 11.
            peer.Reply(MID.GodUpLevelRes, new GodUpLevelResponse { pos = 1, levelId = 11 });
            WirePeer.Pump(() => sw.GetGodPosInfo(1).levelId == 11);
            Assert.Null(sw.GetGodPosInfo(9));
            sw.ReqGodWeaponUpStar(1);
            Assert.Equal(1, peer.Expect<GodUpStarRequest>(MID.GodUpStarReq).pos);
            peer.Reply(MID.GodUpStarRes, new GodUpStarResponse { pos = 1, starId = 21 });
            // The star answer for slot 1 sets starId from 20 to 21.
            WirePeer.Pump(() => sw.GetGodPosInfo(1).starId == 21);
        }

        // Job 12: unlocking a fashion sends its id and the reply carries the shop level and exp.
        [Fact]
        public void FashionUnlockUpdatesTheShopLevel()
        {
            using var peer = new WirePeer();
            var fashion = FashionInfoManager.instance;
            fashion.RequestBuyFashion(4001);
            Assert.Equal(4001, peer.Expect<FashionUnLockRequest>(MID.FashionUnLockReq).modelId);
            peer.Reply(MID.FashionUnLockRes, new FashionUnLockResponse { modelId = 4001, shop = new FashionShop { level = 3, exp = 15 } });
            // The shop level and exp are read from the answer's shop into the manager's own
            // fields.
            WirePeer.Pump(() => fashion.level == 3 && fashion.exp == 15);
        }

        // Job 13: claiming an achievement and wearing a title send their ids; the achievement list answer reaches the
        // manager, and the title answer reports the title taken.
        [Fact]
        public void AchievementClaimAndTitleTakeSendTheirIds()
        {
            using var peer = new WirePeer();
            var achievements = BaseManager<AchievementManager>.Instance;
            // The argument 61 becomes the request's targetConfigID.
            achievements.SendAchievementAchievementGetBoxRequest(61);
            Assert.Equal(61, peer.Expect<AchievementGetRequest>(MID.AchievementGetReq).targetConfigID);
            // The list answer is not tied to the claim; the test expects the manager's datas to
            // hold exactly this entry with status 3.
            peer.Reply(MID.AchievementListRes, new AchievementListResponse { achievementList = { new Achievement { modelId = 61, status = 3 } } });
            WirePeer.Pump(() => achievements.datas.Count == 1 && achievements.datas[0].status == 3);
            int taken = 0;
            // Folds both event arguments into one number: the id if the flag is true, minus the id
            // if it is false.
            System.Action<bool, int> onTake = (take, id) => taken = take ? id : -id;
            GameEventManager.Instance.AddEvent(GameEventEnum.TitleSingleTake, onTake);
            BaseManager<TitleManager>.Instance.SendTakeTileRequest(62, false);
            var req = peer.Expect<TakeTileRequest>(MID.TitleTakeReq);
            // isTakeDown false is sent for the second argument of SendTakeTileRequest.
            Assert.Equal((62, false), (req.targetConfigID, req.isTakeDown));
            peer.Reply(MID.TitleTakeRes, new TakeTileResponse());
            // The answer is empty, so the 62 in the event can only come from the request the
            // manager sent; the expected -62 means the event's flag arrives as false.
            WirePeer.Pump(() => taken == -62);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.TitleSingleTake, onTake);
        }

        // Job 14: moving a bag item to storage, applied by the server's remove and add replies.
        [Fact]
        public void MoveToStorageTransfersTheItem()
        {
            using var peer = new WirePeer();
            var bag = BaseManager<ItemBagPack>.Instance;
            PutInBag(8001);
            // Only the origin bag is passed; the request goes out with Store as the destination.
            bag.RequestItemMove(8001, Bag_Type.Bag);
            var req = peer.Expect<BackPackTransferRequest>(MID.BackPackTransferReq);
            Assert.Equal((8001L, Bag_Type.Bag, Bag_Type.Store), (req.itemId, req.orgin_type, req.dest_type));
            // The client does not move the item when it sends the request; this remove answer and
            // the add answer below apply the move.
            peer.Reply(MID.BackPackRemoveRes, new BackPackRemoveResponse { bagType = Bag_Type.Bag, GoodIDList = { 8001 } });
            peer.Reply(MID.BackPackAddRes, new BackPackAddResponse { bagType = Bag_Type.Store, GoodList = { new ItemAttribute { id = 8001, modelId = 1, count = 1 } } });
            WirePeer.Pump(() => bag.GetItemById(Bag_Type.Store, 8001) != null);
            // After the add into Store has landed, the item must no longer be in the Bag.
            Assert.Null(bag.GetItemById(Bag_Type.Bag, 8001));
        }

        // Job 14: the bag list reply merges a delta (an emptied stack goes) and replaces on a full list.
        [Fact]
        public void BagListMergesDeltasAndReplacesOnFullList()
        {
            using var peer = new WirePeer();
            var bag = BaseManager<ItemBagPack>.Instance;
            // Checks only the outgoing list request; the answers below are fed without waiting on
            // it.
            bag.RequestItemList(Bag_Type.Bag);
            Assert.Equal(Bag_Type.Bag, peer.Expect<BackPackListRequest>(MID.BackPackListReq).bagType);
            PutInBag(8301);
            PutInBag(8302);
            // A delta (isCheck = 1) naming 8301 with no count removes that stack, while 8302,
            // which it does not name, stays.
            peer.Reply(MID.BackPackListRes, new BackPackListResponse { bagType = Bag_Type.Bag, isCheck = 1, GoodList = { new ItemAttribute { id = 8301, modelId = 1 } } });
            WirePeer.Pump(() => bag.FindItem(8301) == null);
            Assert.NotNull(bag.FindItem(8302));
            // Without isCheck the list is the whole bag: 8302 is dropped and 8303 is added.
            peer.Reply(MID.BackPackListRes, new BackPackListResponse { bagType = Bag_Type.Bag, GoodList = { new ItemAttribute { id = 8303, modelId = 1, count = 1 } } });
            WirePeer.Pump(() => bag.FindItem(8302) == null);
            Assert.NotNull(bag.FindItem(8303));
        }

        // Job 14: a split must leave at least one unit in each stack.
        [Fact]
        public void SplitRefusesToEmptyTheStack()
        {
            using var peer = new WirePeer();
            // A stack of 3.
            var item = PutInBag(8101, 1, 3);
            // Splitting off all 3 would leave an empty stack, so no split request may go out.
            BaseManager<ItemBagPack>.Instance.SplitItem(item, 3);
            Assert.True(peer.Silent(MID.BackPackSplitReq));
            // Splitting off 2 leaves 1 behind, so the request goes out with GoodID 8101 and Amount
            // 2.
            BaseManager<ItemBagPack>.Instance.SplitItem(item, 2);
            var change = peer.Expect<BackPackSplitRequest>(MID.BackPackSplitReq).countChangeList[0];
            Assert.Equal((8101L, 2), (change.GoodID, change.Amount));
        }

        // Job 15: a polish roll stays pending on the item until it is saved.
        [Fact]
        public void EquipPolishAppliesOnlyOnSave()
        {
            using var peer = new WirePeer();
            var item = PutInBag(8201);
            // Cleared, so the Empty check below shows that the roll did not write to the saved
            // attributes.
            item.nirvanaAttr.Clear();
            BaseManager<EquipSlotManager>.Instance.RequestEquipPolish(8201);
            Assert.Equal(8201, peer.Expect<EquipmentNirvanaRequest>(MID.EquipmentNirvanaReq).itemId);
            // The roll answer fills only nirvanaAttrNotSave, the pending attributes.
            peer.Reply(MID.EquipmentNirvanaRes, new EquipmentNirvanaResponse { itemId = 8201, modelId = 1, nirvanaAttr = { new NirvanaAttr() } });
            WirePeer.Pump(() => item.nirvanaAttrNotSave.Count == 1);
            Assert.Empty(item.nirvanaAttr);
            // Saving sends a request, and only the save answer moves the pending roll over.
            BaseManager<EquipSlotManager>.Instance.RequestEquipPolishSave(8201);
            peer.Expect<EquipmentNirvanaSaveRequest>(MID.EquipmentNirvanaSaveReq);
            peer.Reply(MID.EquipmentNirvanaSaveRes, new EquipmentNirvanaSaveResponse { itemId = 8201, modelId = 1 });
            // After the save, nirvanaAttr holds the one rolled attribute and the pending list is
            // empty.
            WirePeer.Pump(() => item.nirvanaAttr.Count == 1 && item.nirvanaAttrNotSave.Count == 0);
        }

        // Job 16: composing sends the model and count and the reply raises the compose event.
        [Fact]
        public void ComposeReplyRaisesTheComposeEvent()
        {
            using var peer = new WirePeer();
            int made = 0;
            // Packs both event arguments into one value: model 55 and count 2 give 55 * 10 + 2 =
            // 552.
            System.Action<int, int> onCompose = (id, num) => made = id * 10 + num;
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Goods_Compose, onCompose);
            try
            {
                // The method name is spelled RequesstGoodsCompose.
                BaseManager<GoodsManager>.Instance.RequesstGoodsCompose(55, 2);
                var req = peer.Expect<GoodsComposeRequest>(MID.GoodsComposeReq);
                Assert.Equal((55, 2), (req.modelId, req.num));
                peer.Reply(MID.GoodsComposeRes, new GoodsComposeResponse { modelId = 55, num = 2 });
                WirePeer.Pump(() => made == 552);
            }
            finally { SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Goods_Compose, onCompose); }
        }

        /// <summary>
        /// Feeds a pet list answer with pets 31 and 32, both in the reserve (petIdPrepare) and 5
        /// grid slots, and returns the pet manager singleton.
        /// </summary>
        static PetManager PetsListed(WirePeer peer)
        {
            var pets = BaseManager<PetManager>.Instance;
            peer.Reply(MID.PetListRes, new PetListResponse { gridMaxNum = 5, petIdPrepare = { 31, 32 },
                petInfo = { new PetInfo { petId = 31, aptitude = { new PetAptitude { value = 1 } } }, new PetInfo { petId = 32 } } });
            // Waits on pet 32, the second pet in the answer.
            WirePeer.Pump(() => pets.GetPetById(32) != null);
            return pets;
        }

        // Job 17: feeding a pet sends the pet and item, and the exp reply updates it.
        [Fact]
        public void PetUpLevelReplyUpdatesItsExp()
        {
            using var peer = new WirePeer();
            var pets = PetsListed(peer);
            // The arguments become the request's type, petId and itemModelId, in that order.
            pets.RequestPetUpLevel(1, 31, 6001);
            var req = peer.Expect<PetUpLevelRequest>(MID.PetUpLevelReq);
            Assert.Equal((1, 31L, 6001), (req.type, req.petId, req.itemModelId));
            // The exp answer sets pet 31's exp to currentExp, 120.
            peer.Reply(MID.PetExpChangeRes, new PetExpChangeResponse { petId = 31, currentExp = 120 });
            WirePeer.Pump(() => pets.GetPetById(31).exp == 120);
        }

        // Job 17: adding attribute points sends the pet and the reply stores its remaining points.
        // (The aptitude-wash reply plays a sound first, which needs the resource manifest.)
        [Fact]
        public void PetAddPointReplyStoresTheRemainingPoints()
        {
            using var peer = new WirePeer();
            var pets = PetsListed(peer);
            // The attribute object is empty; only the pet id of the request is checked.
            pets.RequestPetAddAttributePoint(32, new PetAbilityAttribute());
            Assert.Equal(32, peer.Expect<PetAddAttributePointRequest>(MID.PetAddAttributePointReq).petId);
            // attrPoint in the answer is stored on the pet as its remaining points, 4.
            peer.Reply(MID.PetAddAttributePointRes, new PetAddAttributePointResponse { petId = 32, attrPoint = 4 });
            WirePeer.Pump(() => pets.GetPetById(32).attrPoint == 4);
        }

        // Job 18: a pet sent to battle leaves the reserve line-up.
        [Fact]
        public void PetBattleAddMovesThePetFromReserveToBattle()
        {
            using var peer = new WirePeer();
            var pets = PetsListed(peer);
            // Pet 32 starts in the reserve next to 31, as PetsListed seeded it.
            pets.RequestPetBattleAdd(32);
            Assert.Equal(32, peer.Expect<PetBattleAddRequest>(MID.PetBattleAddReq).petId);
            peer.Reply(MID.PetBattleAddRes, new PetBattleAddResponse { petId = 32 });
            WirePeer.Pump(() => pets.GetPetBattleList().Contains(32));
            // Once 32 is in the battle list, the reserve [31, 32] must shrink to [31].
            Assert.Equal(new List<long> { 31 }, pets.GetPetPrepareList());
        }

        // Job 18: an explore start is confirmed by a mission update; status 3 removes the mission.
        [Fact]
        public void PetExploreUpdatesAndRemovesTheMission()
        {
            using var peer = new WirePeer();
            var pets = BaseManager<PetManager>.Instance;
            // The first argument is the explore id (71) and the second the pet id (31).
            pets.RequestPetStartExplore(71, 31);
            var req = peer.Expect<PetExploreStartRequest>(MID.PetExploreStartReq);
            Assert.Equal((71L, 31L), (req.exploreId, req.petId));
            // A status 1 answer adds or updates mission 71 with pet 31 and sets surplusNum to 2.
            peer.Reply(MID.PetExploreOneRes, new PetExploreOneResponse { status = 1, surplusNum = 2, petExplore = new PetExplore { exploreId = 71, petId = 31 } });
            WirePeer.Pump(() => pets.GetPetExploreList().Exists(e => e.exploreId == 71 && e.petId == 31));
            // Status 3 removes mission 71; this answer also lowers surplusNum to 1.
            peer.Reply(MID.PetExploreOneRes, new PetExploreOneResponse { status = 3, surplusNum = 1, petExplore = new PetExplore { exploreId = 71 } });
            // The wait is on surplusNum, which only the status 3 answer changes; the mission must
            // then be gone.
            WirePeer.Pump(() => pets.surplusNum == 1);
            Assert.DoesNotContain(pets.GetPetExploreList(), e => e.exploreId == 71);
        }

        // Job 18: recruiting sends the draw type and the reply, with its prizes as the result panel reads them, reaches
        // the result listeners.
        [Fact]
        public void PetRecruitReplyReachesTheResultListeners()
        {
            using var peer = new WirePeer();
            // Holds the answer object as it reaches the Pet_Recruit listeners.
            PetRecruitResponse got = null;
            System.Action<PetRecruitResponse> onRecruit = r => got = r;
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Pet_Recruit, onRecruit);
            try
            {
                BaseManager<PetManager>.Instance.RequestPetRecruit(2);
                Assert.Equal(2, peer.Expect<PetRecruitRequest>(MID.PetRecruitReq).type);
                // The prize's modelId 110002 must reach the listener unchanged in GoodList.
                peer.Reply(MID.PetRecruitRes, new PetRecruitResponse { status = 1, type = 2, GoodList = { new RecruitPrize { modelId = 110002, count = 1 } } });
                WirePeer.Pump(() => got?.type == 2);
                // The listener gets the prize list in the form the result panel reads it.
                Assert.Equal(110002, got.GoodList[0].modelId);
            }
            finally { SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Pet_Recruit, onRecruit); }
        }

        // Job 8: a hole's tips name the quality of the spirit in it (the metal spirits are blue).
        [Fact]
        public void AHolesTipsNameItsSpiritsQuality()
        {
            // Tables is given each definition manager with the id the tips panel will look up:
            // spirit stone 20601 and realm 110000.
            WirePeer.Tables((SingleInstance<Five_spirit_stoneDefManager>.instance, 20601), (SingleInstance<RealmDefManager>.instance, 110000));
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            // The hole is passed as the panel's data: realm 110000 holding a spirit of model
            // 20601.
            ui.ShowUI("ui_fiveelement_tips_panel", 1, UnityEngine.Vector3.zero, new RealmPos { modelId = 110000, spirit = new FiveSpirit { modelId = 20601 } });
            try
            {
                // Takes the first UIFiveSpiritTipsChildItem under the panel, which holds the base
                // attribute text.
                var baseInfo = ui.GetPanel("ui_fiveelement_tips_panel").GetComponentInChildren<UI.UIFiveSpiritTipsChildItem>();
                // The text must start with the quality label followed by entry 3 of the quality
                // strings.
                Assert.StartsWith("品质：" + SingleInstance<StringMananger>.instance.m_qualitysStr[3], baseInfo.textShuxing.text);
            }
            finally { ui.HideUI("ui_fiveelement_tips_panel"); }
        }

        // Job 11: the divine weapon's feed grid lists a picked stack with the picked unit hidden, and the bag keeps its
        // count however often the grid is drawn again.
        [Fact]
        public void ShenWuFeedGridLeavesTheBagCount()
        {
            // Only this test in the class calls Launch.Prepare.
            Launch.Prepare();
            WirePeer.Tables((SingleInstance<GoodsDefManager>.instance, 40101));
            var bag = BaseManager<ItemBagPack>.Instance;
            // Without isCheck this list replaces the whole bag with one stack of 3 of model 40101.
            bag.SetInfoByMessage(new BackPackListResponse { bagType = Bag_Type.Bag, GoodList = { new ItemAttribute { id = 8401, modelId = 40101, count = 3 } } });
            // The picked list holds the bag's own Item, so any change made through it would show
            // in the bag.
            var picked = new List<Item> { bag.FindItem(8401) };
            // The result of this first call is dropped. Drawing the grid twice checks that repeat
            // draws do not compound: the second call still shows 3 - 1 = 2.
            ShenWuManager.Instance.GetEquipItems(picked);
            Assert.Equal(2, ShenWuManager.Instance.GetEquipItems(picked)[0].number);
            // The bag stack keeps its 3 after both draws.
            Assert.Equal(3, bag.FindItem(8401).number);
        }
    }
}
