/*
 * Drives the right-hand dynamic area of the main UI: it listens for game events and server pushes,
 * then shows, fills or hides child entry buttons and popups. These cover battle sign-up buttons,
 * quiz and exam entries, trade invites, guild war notices, the drop roll panel, drop pickup, power
 * and currency change animations, recommended new equipment and pets, and item-gain notices.
 * OnLoaded caches the "Grid" child and two comma-separated ID lists from global definitions.
 * OnEnable registers every handler and OnDisable removes the same set. PreShow sends an exam join
 * request whose reply comes back through the ExamQuestionJoinRes handler. Battle buttons come from
 * BattleManager.battleSignDic through OnBattlePush, SetInhaulCable, ShowTime and the CountDown
 * coroutine.
 */
using Game;
using UIFrameWork;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.SingleInstance;
using AI;

//右侧动态按钮

public class DynamicOptionPanel : UIBase
{
    public DynamicOptionPanel()
    {

    }

    /// <summary>
    /// Parent of the entry buttons, looked up by name. OnBattlePush searches for it again itself,
    /// so it has a value there even if that handler runs before OnLoaded.
    /// </summary>
    Transform grid;
    /// <summary>
    /// Channel numbers, kept as strings, from global definition 151. OnNewItemEnter uses them to
    /// choose between the reward popup and floating tips. The field is null until OnLoaded runs.
    /// </summary>
    string[] showItems;
    /// <summary>
    /// Item config IDs from global definition 160 that are always offered in the new-item display.
    /// The default single empty string matches nothing, because an int's ToString is never empty,
    /// so Contains checks still work when definition 160 is absent.
    /// </summary>
    string[] showUseItems = new string[] { string.Empty };

    #region UI事件
    public override void OnLoaded()
    {
        base.OnLoaded();
        grid = UITools.RecursionSearch(transform, "Grid");
        // Entries are matched against int.ToString() results, so list values must be plain digits
        // with no surrounding spaces.
        showItems = Util.SingleInstance.SingleInstance<GlobalDefManager>.instance.GetDataByID(151).m_value.Split(',');
        // Definition 160 is optional; when it is missing, showUseItems keeps its default.
        if (Util.SingleInstance.SingleInstance<GlobalDefManager>.instance.GetDataByID(160) != null)
            showUseItems = Util.SingleInstance.SingleInstance<GlobalDefManager>.instance.GetDataByID(160).m_value.Split(',');
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
        // The request carries no fields. The reply arrives as the ExamQuestionJoinRes event, which
        // is handled by OnMessageExamination, subscribed in OnEnable.
        ProtoMessage.ExamQuestionJoinRequest req = new ProtoMessage.ExamQuestionJoinRequest();

        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(ProtoMessage.MID.ExamQuestionJoinReq, req);
        // Moving the panel to the first sibling makes it draw beneath the later siblings under the
        // same parent.
        transform.SetAsFirstSibling();
    }

    private void OnEnable()
    {
        // After subscribing, OnBattlePush runs once at once, so the buttons match the battle data
        // that already exists when the panel is enabled.
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent(GameEventEnum.Update_Inhaul_Cable, OnBattlePush);

        OnBattlePush();

        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.WorldQuestionPushResponse>(Game.GameEventEnum.WorldQuestionPushResponse, OnMessageWorldAnswer);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.ExamQuestionPushResponse>(Game.GameEventEnum.ExamQuestionEntry, OnMessageAnswer);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.ExamQuestionJoinResponse>(Game.GameEventEnum.ExamQuestionJoinRes, OnMessageExamination);

        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.BackPackAddResponse>(Game.GameEventEnum.NewBackPackItem, EquipShow);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.BackPackNumChangeResponse>(Game.GameEventEnum.CountChange, OnNewItemEnter);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.ResPersonAttributeChangeMessage>(Game.GameEventEnum.AttrChange, OnPowerChange);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.DropShakeNumberListResponse>(Game.GameEventEnum.DropShakeNumberListRes, OnDropDemand);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<long, long, Transform>(Game.GameEventEnum.DropItemClickEvent, OnDropItemClick);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<CollectionManager.CollectionData>(GameEventEnum.ShowCollectionTips, OnShowCollection);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.AddEvent<ProtoMessage.ResTradeP2PInviteTips>(Game.GameEventEnum.ResTradeP2PInviteTips_Update, OnShowTradeP2PInviteTips);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.AddEvent<ProtoMessage.DeclareGuildNoticeResponse>(Game.GameEventEnum.Update_DeclareGuildNotice, OnDeclareGuildNotice);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.Currency_Type, int, long>(GameEventEnum.RunValueScore, OnRunValueChanged);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.AddEvent<ProtoMessage.GuildChallengeStartNoticeResponse>(Game.GameEventEnum.Update_GuildChallengeStartNotice, OnGuildChallengeStartNotice);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.AddEvent<ProtoMessage.EnterMapLoadFinshResponse>(GameEventEnum.Update_EnterMapLoadFinsh, UpdateEnterMapLoadFinsh);
    }

    void OnDisable()
    {
        // Each removal uses the same event and delegate as an AddEvent in OnEnable. Any
        // subscription added there needs a matching removal here, or a disabled panel keeps
        // receiving calls.
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent(GameEventEnum.Update_Inhaul_Cable, OnBattlePush);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.WorldQuestionPushResponse>(Game.GameEventEnum.WorldQuestionPushResponse, OnMessageWorldAnswer);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.ExamQuestionPushResponse>(Game.GameEventEnum.ExamQuestionEntry, OnMessageAnswer);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.ExamQuestionJoinResponse>(Game.GameEventEnum.ExamQuestionJoinRes, OnMessageExamination);

        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.BackPackAddResponse>(Game.GameEventEnum.NewBackPackItem, EquipShow);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.BackPackNumChangeResponse>(Game.GameEventEnum.CountChange, OnNewItemEnter);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.ResPersonAttributeChangeMessage>(Game.GameEventEnum.AttrChange, OnPowerChange);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.DropShakeNumberListResponse>(Game.GameEventEnum.DropShakeNumberListRes, OnDropDemand);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<long, long, Transform>(GameEventEnum.DropItemClickEvent, OnDropItemClick);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<CollectionManager.CollectionData>(GameEventEnum.ShowCollectionTips, OnShowCollection);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.RemoveEvent<ProtoMessage.ResTradeP2PInviteTips>(Game.GameEventEnum.ResTradeP2PInviteTips_Update, OnShowTradeP2PInviteTips);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.RemoveEvent<ProtoMessage.DeclareGuildNoticeResponse>(Game.GameEventEnum.Update_DeclareGuildNotice, OnDeclareGuildNotice);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.Currency_Type, int, long>(GameEventEnum.RunValueScore, OnRunValueChanged);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.RemoveEvent<ProtoMessage.GuildChallengeStartNoticeResponse>(Game.GameEventEnum.Update_GuildChallengeStartNotice, OnGuildChallengeStartNotice);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.RemoveEvent<ProtoMessage.EnterMapLoadFinshResponse>(GameEventEnum.Update_EnterMapLoadFinsh, UpdateEnterMapLoadFinsh);
    }

    /// <summary>
    /// Finishing a map load re-runs the battle button refresh. This is needed because
    /// SetInhaulCable's visibility depends on the current scene type.
    /// </summary>
    private void UpdateEnterMapLoadFinsh(EnterMapLoadFinshResponse msg)
    {
        OnBattlePush();
    }
    /// <summary>
    /// 显示侧带采集学习
    /// </summary>
    void OnShowCollection(CollectionManager.CollectionData data)
    {
        // Nothing happens unless open-function ID 1027 is present. Every path past this gate sets
        // the canvas sorting order to 6000.
        if (!Util.BaseManager<OpenFunctionData>.Instance.OpenIDs.Contains(1027)) return;
        GetComponent<Canvas>().sortingOrder = 6000;
        Transform tr = base.transform.Find("CollectionTips");
        if (tr == null) return;
        CollectionTips tips = tr.GetComponent<CollectionTips>();

        // A null data value is the hide signal for the collection tips.
        if (data == null)
        {
            GetComponent<Canvas>().sortingOrder = 6000;
            tips.gameObject.SetActive(false);
            return;
        }
        // Tips are hidden when the node's required collect level is above the player's skill
        // level. For example, a required level of 5 against level 3 hides them. If there is no
        // skill record, the level check is skipped and the tips are shown.
        Lifeskills les = BaseManager<SecondaryManager>.Instance.GetExpData(data.def.m_type);
        if (les != null && data.def.m_collectLevel > les.level)
        {
            GetComponent<Canvas>().sortingOrder = 6000;
            tips.gameObject.SetActive(false);
            return;
        }
        tips.gameObject.SetActive(true);
        tips.Show(data);
    }
    /// <summary>
    /// 显示交易
    /// </summary>
    void OnShowTradeP2PInviteTips(ProtoMessage.ResTradeP2PInviteTips msg)
    {

        // Each invite push shows the Deal_Target button; this handler never hides it again.
        Transform btn = grid.Find("Deal_Target");
        btn.gameObject.SetActive(true);
    }
    /// <summary>
    /// 公会宣战开始通知
    /// </summary>
    void OnGuildChallengeStartNotice(ProtoMessage.GuildChallengeStartNoticeResponse msg)
    {
        Transform btn = grid.Find("GuildBattleField");
        // While the current battle is a guild challenge, the button is hidden whatever the message
        // says. Otherwise type 1 shows it, type 2 hides it, and any other type leaves it
        // unchanged.
        if(Util.BaseManager<BattleManager>.instance.CurBattleType == BattleType.Guild_Chanllenge)
        {
            btn.gameObject.SetActive(false);
        }
        else if (msg.type == 1)
        {
            btn.gameObject.SetActive(true);
        }
        else if(msg.type == 2)
        {
            btn.gameObject.SetActive(false);
        }
    }

    void OnDeclareGuildNotice(ProtoMessage.DeclareGuildNoticeResponse msg)
    {
        // This reuses the same GuildBattleField button as OnGuildChallengeStartNotice and fills it
        // from the declaration notice.
        Transform btn = grid.Find("GuildBattleField");
        btn.gameObject.SetActive(true);
        GuildBattleEntry guildBattleEntry = btn.GetComponent<GuildBattleEntry>();
        guildBattleEntry.SetInfo(msg.notice.guildName, msg.notice.killLimit, msg.notice.peopleLimit, msg.notice.declareGuildId);
        // endTime is compared against TimeHelper.UnixTime in seconds. For example, endTime 1000
        // with now 940 gives 60, and the button hides after a 60 delay. If the result is zero or
        // negative, no hide is scheduled and the button stays visible.
        int countDown = msg.notice.endTime - TimeHelper.UnixTime();
        if (countDown > 0)
        {
            Helper.AddDelayAction(countDown, () => {
                btn.gameObject.SetActive(false);
            });

        }
    }
    #endregion
    #region 拾取
    private void OnDropItemClick(long itemID, long dropID, Transform target)
    {
        // The pick request is built and sent inside the callback passed to MoveToTargetPos, not at
        // click time.
        MainCharacterAIHelper.Instance.MoveToTargetPos(target.position, 2.0f, () =>
        {
            ProtoMessage.DropItemPickRequest msg = new ProtoMessage.DropItemPickRequest();
            ProtoMessage.ItemPick item = new ProtoMessage.ItemPick();
            item.dropId = dropID;
            item.itemId = itemID;
            // Each click produces a request that holds exactly one ItemPick for the clicked item
            // and drop.
            msg.itemPick.Add(item);
            SingleInstance<TCPConnection>.Instance.Send(MID.DropItemPickReq, msg);
        });
    }
    #endregion
    #region 玩家摇点投注

    /// <summary>
    /// 开始摇点
    /// </summary>
    void OnDropDemand(ProtoMessage.DropShakeNumberListResponse obj)
    {
        // Expects a child named DropDemand that carries a DropDemandPanel. The panel is activated
        // before Show receives the roll list.
        DropDemandPanel drop = transform.Find("DropDemand").GetComponent<DropDemandPanel>();
        drop.gameObject.SetActive(true);
        drop.Show(obj);
    }
    #endregion

    #region 玩家属性改变通知

    private void OnPowerChange(ProtoMessage.ResPersonAttributeChangeMessage obj)
    {
        // Only ability entries of type 11 that belong to the main character trigger the animation.
        // When several match, each one calls Show on the same PowerChange object, so the last
        // matching entry is shown.
        MainCharacterInfo mp = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
        foreach (AttributeChanged item in obj.ability)
        {
            if (item.type == 11 && obj.personId == mp.ID)
            {
                Transform trfmPower = base.transform.Find("PowerChange");
                trfmPower.gameObject.SetActive(true);
                // The direction is Down only when the old value is strictly greater; equal values
                // count as Up.
                ValueRunChangeEntry.Type type = (item.oldvalue > item.value1 ? ValueRunChangeEntry.Type.Down : ValueRunChangeEntry.Type.Up);
                trfmPower.GetComponent<ValueRunChangeEntry>().Show(type, item.oldvalue, (int)item.value1);
            }
        }
    }

    #endregion

    #region 数值运行通知

    private void OnRunValueChanged(ProtoMessage.Currency_Type currencyType, int _type, long num)
    {
        // Only change type 1 is animated; every other type returns here.
        if (_type != 1) return;

        Transform trfValue = null;
        // VIT maps to the EnergyChange child and ExperienceValue maps to LiLianChange.
        switch (currencyType)
        {
            case ProtoMessage.Currency_Type.VIT:
                trfValue = base.transform.Find("EnergyChange");
                break;
            case ProtoMessage.Currency_Type.ExperienceValue:
                trfValue = base.transform.Find("LiLianChange");
                break;
        }
        trfValue.gameObject.SetActive(true);

        ValueRunChangeEntry.Type entryType = (_type == 1 ? ValueRunChangeEntry.Type.Up : ValueRunChangeEntry.Type.Down);
        // The start value is worked out as the current amount minus the change. For example,
        // current 150 with num 30 animates from 120 to 150. This relies on CurrencyManager already
        // holding the new amount when the event fires.
        long curValue = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(currencyType);
        trfValue.GetComponent<ValueRunChangeEntry>().Show(entryType, curValue - num, curValue);
    }
    #endregion

    #region 新背包物品进入
    /// <summary>
    /// 所有的物品进入显示
    /// </summary>
    void OnNewItemEnter(ProtoMessage.BackPackNumChangeResponse obj)
    {
        // The channel enum is turned into an int and then into a string, so it can be matched
        // against the comma-separated config lists.
        int val = (int)obj.channel;
        // The ITEM_BOX_NO_SHOWS list is read on every call. A channel found in it suppresses all
        // display for this change.
        string values = Util.SingleInstance.SingleInstance<GlobalDefManager>.instance.GetDataByID((int)GlobalDefine.DefConfig.ITEM_BOX_NO_SHOWS).m_value;
        string[] banItems = values.Split(',');
        if (banItems.Contains(val.ToString()))
            return;
        // A channel listed in showItems opens the reward popup; any other channel shows floating
        // tips for each item.
        ItemShow(obj, showItems.Contains(val.ToString()));
    }
    #region 装备
    /// <summary>
    /// 单个物品进入显示
    /// </summary>
    void EquipShow(ProtoMessage.BackPackAddResponse obj)
    {
        // Additions for other players and additions through the Self channel are ignored.
        if (obj.playerId != MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID || obj.channel == ProtoMessage.Goods_Channel.Self)
            return;

        List<Item> recive = GetEquipAndPet(obj);


        if (recive.Count > 0)
        {
            Queue<Item> data = new Queue<Item>();
            MainCharacterInfo mainInfo = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
            foreach (Item item in recive)
            {
                // A career of 0 passes for every career; otherwise it must equal the main
                // character's career.
                if (item.m_defInfo.m_career != 0 && item.m_defInfo.m_career != (int)mainInfo.m_career) continue;
                if (item.m_defInfo.m_uselevel > mainInfo.Level) continue;

                if (item.m_defInfo.m_type == (int)Item_MainType.Equip)
                {
                    // A new equipment piece is compared with whatever is equipped in the slot for
                    // its subType. An empty slot always recommends it.
                    Item equip = BaseManager<EquipSlotManager>.instance.GetEquip(item.m_defInfo.m_subType);
                    if (equip == null)
                        data.Enqueue(item);
                    else
                    {
                        int lastScore = equip == null ? 0 : ItemBagPack.CalculateFightByItem(equip);
                        int curScore = ItemBagPack.CalculateFightByItem(item);
                        // The item is recommended if either its fight score or its quality is
                        // higher. For example, a score of 900 against 1000 still qualifies when
                        // its quality is 4 against 3.
                        if (curScore > lastScore || item.m_defInfo.m_quality > equip.m_defInfo.m_quality)
                        {
                            data.Enqueue(item);
                        }
                    }
                }
                else if (item.m_defInfo.m_type == (int)Item_MainType.PET && SingleInstance<OpenFunctionDefManager>.instance.CheckFunctionOpen(GameDefine.FunctionOpen.ChongWu, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level))
                {
                    // Pets are considered only once the pet function is open at the player's
                    // level. A free slot (max count above owned count) queues the pet. When every
                    // slot is full, the pet is queued if its quality beats at least one owned
                    // pet's definition.
                    List<PetInfo> pets = BaseManager<PetManager>.instance.GetPetList();
                    int count = BaseManager<PetManager>.Instance.GetGidMaxNum();
                    if (count > pets.Count)
                    {
                        data.Enqueue(item);
                    }
                    else
                    {
                        foreach (var petInfo in pets)
                        {
                            var def = SingleInstance<GoodsDefManager>.instance.GetDataByID(petInfo.modelId);
                            if (item.m_defInfo.m_quality > def.m_quality)
                            {
                                data.Enqueue(item);
                                break;
                            }
                        }
                    }
                }
                // Items listed in showUseItems are queued whatever their type, so one item can be
                // queued twice here. FilterEquip then reduces the queue to one item per subType.
                if (showUseItems.Contains(item.configID.ToString()))
                {
                    data.Enqueue(item);
                }
            }

            data = FilterEquip(data);

            if (data.Count > 0)
            {
                Transform equipShow = base.transform.Find("EquipShow");
                equipShow.gameObject.SetActive(true);
                // Only a non-empty filtered queue opens the EquipShow entry.
                equipShow.GetComponent<NewEquipEntry>().Show(data, true);
            }
        }
    }

    /// <summary>
    /// Groups the queued items by subType, sorts each group ascending by fight score and keeps the
    /// last one, the strongest. For example, rings scoring 500 and 700 leave only the 700 ring. The
    /// same queue instance is cleared and refilled, and every group holds at least one item, so the
    /// index is valid. Output order follows dictionary enumeration.
    /// </summary>
    Queue<Item> FilterEquip(Queue<Item> data)
    {
        Dictionary<int, List<Item>> temp = new Dictionary<int, List<Item>>();

        foreach (Item item in data)
        {
            if (!temp.ContainsKey(item.m_defInfo.m_subType))
                temp.Add(item.m_defInfo.m_subType, new List<Item>());
            temp[item.m_defInfo.m_subType].Add(item);
        }
        data.Clear();

        foreach (var kv in temp)
        {
            kv.Value.Sort((x, y) =>
            {
                int fight = ItemBagPack.CalculateFightByItem(x);
                int fight2 = ItemBagPack.CalculateFightByItem(y);
                return fight - fight2;
            });

            data.Enqueue(kv.Value[kv.Value.Count - 1]);
        }
        return data;
    }

    /// <summary>
    /// Collects candidates from two sources: brand-new goods are wrapped as new Item objects, and
    /// count changes are looked up as items already in the main bag. Equipment and pets are added,
    /// and items listed in showUseItems are added again, so one item may appear twice.
    /// </summary>
    List<Item> GetEquipAndPet(ProtoMessage.BackPackAddResponse obj)
    {
        List<Item> data = new List<Item>();
        foreach (ProtoMessage.ItemAttribute nReceipt in obj.GoodList)
        {
            Item newItem = new Item(nReceipt);
            if (newItem.m_defInfo.m_type == (int)Item_MainType.Equip || newItem.m_defInfo.m_type == (int)Item_MainType.PET)
            {
                data.Add(newItem);
            }
            if (showUseItems.Contains(newItem.configID.ToString()))
            {
                data.Add(newItem);
            }
        }

        foreach (ProtoMessage.AmountChanged nReceipt in obj.countChangeList)
        {
            // Stack increases refer to an item already held, so it is fetched from the Bag by
            // GoodID instead of being constructed.
            Item newItem = ItemBagPack.Instance.GetItemById(ProtoMessage.Bag_Type.Bag, nReceipt.GoodID);
            if (newItem.m_defInfo.m_type == (int)Item_MainType.Equip || newItem.m_defInfo.m_type == (int)Item_MainType.PET)
            {
                data.Add(newItem);
            }
            if (showUseItems.Contains(newItem.configID.ToString()))
            {
                data.Add(newItem);
            }
        }
        return data;
    }
    #endregion

    void ItemShow(ProtoMessage.BackPackNumChangeResponse obj, bool isPopWindow)
    {
        // Only change type 1 is displayed.
        if (obj.type != 1) return;

        List<ProtoMessage.ItemAttribute> data = new List<ProtoMessage.ItemAttribute>();
        foreach (ProtoMessage.ItemNumChange it in obj.change)
        {
            if (it.numChange == null)
                continue;

            // Entries with no numChange, a modelId of -1, or no goods definition are skipped.
            if (it.numChange.modelId != -1)
            {
                GoodsDef def = SingleInstance<GoodsDefManager>.instance.GetDataByID(it.numChange.modelId);
                if (def == null)
                    continue;
                // A display-only attribute is built in which both id and modelId are the model ID,
                // bind is false, and count is the changed amount.
                ProtoMessage.ItemAttribute n = new ProtoMessage.ItemAttribute();
                n.bind = false;
                n.count = it.numChange.num;
                n.id = it.numChange.modelId;
                n.modelId = it.numChange.modelId;
                data.Add(n);
            }
        }
        if (isPopWindow)
        {
            if (data.Count > 0)
            {
                // The award panel opens only when at least one displayable item remains.
                UIManager.Instance.ShowUI("ui_award_receive_panel", data);
            }
        }
        else
        {
            foreach (ProtoMessage.ItemAttribute n in data)
            {
                Item newItem = new Item(n);
                if (newItem.m_defInfo == null)
                    continue;
                Color qualityColor = ItemBagPack.GetItemQualityColor(newItem.m_defInfo.m_quality);
                // The language template 50010247 receives the quality colour as an int, the item
                // name and the count. The resulting text is broadcast as a MoveTips event.
                string messageText = string.Format(Helper.GetLanguage(50010247), UITools.ColorToInt(qualityColor), newItem.m_defInfo.m_name, n.count);
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, messageText);
            }
        }
    }
    #endregion

    #region 科场考试

    void OnMessageExamination(ProtoMessage.ExamQuestionJoinResponse msg)
    {
        // The exam reply reveals the ImperialExamination entry, and the scene manager's
        // isImperialExamination flag is set to true.
        Transform trfmExam = base.transform.Find("ImperialExamination");
        trfmExam.gameObject.SetActive(true);

        ExaminationEntry entry = trfmExam.GetComponent<ExaminationEntry>();
        entry.Show(msg);
        SingleInstance<SceneManager>.instance.isImperialExamination = true;
    }
    #endregion

    #region 知识问答

    void OnMessageWorldAnswer(ProtoMessage.WorldQuestionPushResponse msg)
    {
        // The WorldAnswer button lives under the grid and is filled directly from the push.
        Transform btn = grid.Find("WorldAnswer");
        btn.gameObject.SetActive(true);
        btn.GetComponent<WorldAnswerEntry>().Show(msg);
    }

    void OnMessageAnswer(ProtoMessage.ExamQuestionPushResponse obj)
    {
        // Type 1 fills HSAnswer with 1010 and type 2 fills DSAnswer with 1011; every other type is
        // ignored.
        switch (obj.type)
        {
            case 1:
                Transform trfmShi = grid.Find("HSAnswer");
                trfmShi.gameObject.SetActive(true);
                trfmShi.GetComponent<HSAnwerEntry>().Show(obj, 1010);
                break;
            case 2:
                Transform trfmDS = grid.Find("DSAnswer");
                trfmDS.gameObject.SetActive(true);
                trfmDS.GetComponent<DSAnwerEntry>().Show(obj, 1011);
                break;
            default:
                break;
        }
    }
    #endregion

    /// <summary>
    /// Each frame it writes the remaining time, computed as whole seconds from the truncated
    /// duration and elapsed time. For example, duration 90.7 and timer 0.5 give 90 - 0 = 90.
    /// Time.deltaTime is added after the yield, so the first frame shows the full duration.
    /// </summary>
    IEnumerator CountDown(float duration, Text textBattleEndTime, Transform trans)
    {
        float timer = 0f;

        while (timer < duration)
        {
            textBattleEndTime.text = TimeHelper.SecondToHour((int)duration - (int)timer);
            if (duration <= 0) textBattleEndTime.text = string.Empty;
            yield return null;
            timer += Time.deltaTime;
        }
        // When the timer expires, the battle sign data is refreshed and the button is hidden. The
        // bool check on trans also handles a destroyed object.
        BaseManager<BattleManager>.instance.UpdateBattleSignInfoDic();
        if (trans)
            trans.gameObject.SetActive(false);
        yield break;
    }

    /// <summary>
    /// Maps each battle sign type to the name of a child button, then hands the entry to
    /// SetInhaulCable. A worship entry with type 2 and endTime 0 also switches worship off and
    /// removes the worship area for the current map.
    /// </summary>
    void OnBattlePush()
    {
        grid = UITools.RecursionSearch(transform, "Grid");
        foreach (var item in BaseManager<BattleManager>.instance.battleSignDic)
        {
            string name = string.Empty;
            switch (item.Value.battleSignType)
            {
                // 天命战
                case ProtoMessage.InhaulCableEnum.DESTINY_BATTLE_BUTTON:
                    name = "BattleField";
                    break;
                // 帮派战场
                case ProtoMessage.InhaulCableEnum.FLAG_BATTLE_BUTTON:
                    name = "FlagBattleField";
                    break;
                // 帮派战场报名
                case ProtoMessage.InhaulCableEnum.FLAG_BATTLE_APPLY_BUTTON:
                    name = "FlagBattleFieldApply";
                    break;
                // 公会战场 (扬名立万)
                case ProtoMessage.InhaulCableEnum.GUILD_CHANNEL_BUTTON:
                    name = "GuildBattleField";
                    break;

                // 帮派战场报名
                case ProtoMessage.InhaulCableEnum.GUILD_CHANNEL_APPLY_BUTTON:
                    name = "GuildBattleFieldApply";
                    break;

                // 知识问答
                case ProtoMessage.InhaulCableEnum.QUESTION_WORLD:
                    name = "WorldAnswer";
                    break;

                case ProtoMessage.InhaulCableEnum.QUESTION_EXAM_METROPOLITAN:
                    name = "HSAnswer";
                    break;
                // 殿试
                case ProtoMessage.InhaulCableEnum.QUESTION_EXAM_IMPERIAL:
                    name = "DSAnswer";
                    break;
                case ProtoMessage.InhaulCableEnum.ZHENG_TAO_TIAN_MO:
                    name = "ConquerTianMo";
                    break;
                case ProtoMessage.InhaulCableEnum.QIAN_KUN_LIAN:
                    name = "QianKunLian";
                    break;
                //膜拜战！！！
                case ProtoMessage.InhaulCableEnum.WORSHIP_BUTTON:
                    name = "WorshipProgress";
                    if (item.Value.type == 2)
                        if (item.Value.endTime == 0)
                        {
                            BaseManager<WorshipManager>.instance.isOpenWorship = false;
                            BaseManager<WorshipManager>.instance.RemoveWorshipArea(SingleInstance<SceneManager>.instance.CurSceneMapId);
                        }

                    break;
                default:
                    break;
            }
            SetInhaulCable(item.Value, name);
        }
        // The guild battle notice panel is shown at most once for each time the scene manager sets
        // the flag, because the flag is cleared right after showing it.
        if (SingleInstance<SceneManager>.instance.isShowGuildBattleNotice == true)
        {
            UIManager.Instance.ShowUI("ui_guildbattle_notice_panel");
            SingleInstance<SceneManager>.instance.isShowGuildBattleNotice = false;
        }
    }

    /// <summary>
    /// Type 1 means sign-up is open: the button is visible only on a Normal_Map, and its countdown
    /// starts even when the button is hidden. Type 2 hides the button and refreshes the sign data.
    /// A name with no matching child, or any other type, changes nothing.
    /// </summary>
    void SetInhaulCable(BattleSignInfo info, string name)
    {
        Transform battle = UITools.RecursionSearch(grid, name);

        if (battle == null) return;
        // 开启报名时间
        if (info.type == 1)
        {
            if (SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Normal_Map) battle.gameObject.SetActive(true);
            else battle.gameObject.SetActive(false);
            ShowTime(battle, info);
        }
        else if (info.type == 2)
        {
            battle.gameObject.SetActive(false);
            BaseManager<BattleManager>.Instance.UpdateBattleSignInfoDic();
        }
    }

    /// <summary>
    /// 显示开启战场时间
    /// </summary>
    public void ShowTime(Transform battle, BattleSignInfo info)
    {
        // endTime is in milliseconds. For example, endTime equal to now plus 65000 gives 65
        // seconds.
        float time = (info.endTime - TimeHelper.UnixTimeMSec()) * 0.001f;
        Text textBattleEndTime = UITools.RecursionSearch(battle, "Time").GetComponent<Text>();
        if (time > 0)
            StartCoroutine(CountDown(time, textBattleEndTime, battle));
        else
        {
            // An already expired entry gets type 2 on the passed info object and an empty time
            // text, and no coroutine is started.
            info.type = 2;
            textBattleEndTime.text = string.Empty;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Y))
        {
        }
    }

}
