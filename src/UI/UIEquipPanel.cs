/*
 * Runs one multi-tab equipment panel: enhance equipment slots, reroll base attributes (wash),
 * reroll additive attributes with per-attribute locks (recast), and inlay gems, while the refine,
 * polish and inherit tabs here only switch panels and refresh lists or red points. OnLoaded wires
 * every button, toggle and game-event handler, then opens the equipped list and the enhance tab;
 * PreShow picks the tab from its arguments on each showing. Clicking a row writes the shared
 * selection fields (curEquipid, curConfigid, curEquipPart, curEquipShow, selectEquipPosType), and
 * the cost checks, attribute views and request calls all read them, so each request targets the
 * last selected item. Server replies arrive as game events, and the reroll handlers drop any reply
 * whose item id is not curEquipid. Costs come from config strings split on ';' and ',' and are
 * compared with bag or currency counts before a request is sent.
 */
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Linq;
using UIFrameWork;
using Game;
using ProtoMessage;
using DG.Tweening;
using System.Text;
using System;
using UnityEngine.EventSystems;
using Util;
using Util.SingleInstance;
using Util.Resources;
using static GlobalDefManager;

namespace UI
{
    public class UIEquipPanel : UIBase
    {
        /// <summary>
        /// Which list the wash and recast tabs draw from. OnLoaded casts each toggleEquiped index
        /// to this enum, so value 0 must be the equipped toggle and value 1 the backpack toggle.
        /// </summary>
        public enum EquipShow
        {
            Equipped = 0,
            Un_Equipped = 1,
        }

        /// <summary>
        /// Tab identity. ToggleChanged uses the int value as an index into subPanels and
        /// togglesPage, so each value must match its panel's and toggle's position in those arrays.
        /// </summary>
        public enum EquipType
        {
            Intensify = 0,
            PosClear = 1,
            Recast = 2,
            Stone = 3,
            Refine = 4,
            Polish = 5,
            Inherit = 6,
        }

        #region 通用部分
        /// <summary>
        /// One sub-panel per EquipType, indexed by the enum's int value; ToggleChanged keeps
        /// exactly the current one active and hides the previous one.
        /// </summary>
        [SerializeField]
        [Header("通用部分")]
        GameObject[] subPanels;
        /// <summary>
        /// Container of the slot list shared by the enhance and inherit tabs; the wash and recast
        /// tabs hide it and show commont instead.
        /// </summary>
        [SerializeField]
        GameObject commontList;
        /// <summary>
        /// Rows of this list are UIEquipChildItem components indexed by slot; UpdateIntensifyItems
        /// hides rows whose slot has no enhance entry.
        /// </summary>
        [SerializeField]
        CommonList commontListPanel;
        /// <summary>
        /// Container holding the equipped and backpack lists that the wash and recast tabs use.
        /// </summary>
        [SerializeField]
        GameObject commont;
        [SerializeField]
        Button buttonClose;
        [SerializeField]
        Toggle[] togglesPage;
        /// <summary>
        /// One toggle per equipment slot; index i is the slot passed to
        /// EquipSlotManager.GetEquip(i) and becomes curEquipPart when that row is clicked.
        /// </summary>
        [SerializeField]
        Toggle[] equipSlots;
        /// <summary>
        /// Two toggles, equipped at index 0 and backpack at index 1; OnToggleSelectEquipGrounp sets
        /// both so exactly one is on.
        /// </summary>
        [SerializeField]
        Toggle[] toggleEquiped;
        /// <summary>
        /// Template cloned by SetBackageEquipmentInfo when the backpack list has fewer rows than
        /// bag equipment.
        /// </summary>
        [SerializeField]
        GameObject equipItem;
        [SerializeField]
        GameObject equipeContent;
        [SerializeField]
        GameObject backContent;
        [SerializeField]
        GameObject equipeScroll;
        [SerializeField]
        GameObject backScroll;
        /// <summary>
        /// Help overlays; OnHide closes all of them so none stays open the next time the panel
        /// shows.
        /// </summary>
        [SerializeField]
        GameObject[] helpPanels;

        /// <summary>
        /// Config id of the selected wash or recast item; 0 means nothing is selected, and the
        /// currency and cost refreshes skip their work in that case.
        /// </summary>
        int curConfigid = 0;
        /// <summary>
        /// Instance id of the selected item; 0 means none. The wash and recast response handlers
        /// ignore any reply whose itemId differs from it.
        /// </summary>
        long curEquipid = 0;
        /// <summary>
        /// Which list is showing; the wash and recast helpers read it to decide whether to look the
        /// item up in the bag or in an equipment slot.
        /// </summary>
        EquipShow curEquipShow;
        /// <summary>
        /// Slot index of the selected equipped item. Backpack rows always pass 0, so for them only
        /// curEquipid identifies the item.
        /// </summary>
        EquipPart curEquipPart;
        EquipType curEquipType;
        /// <summary>
        /// Backpack gems that fit the current part, sorted by config id; CheckIsHaveJewel treats an
        /// empty list as no gem to inlay.
        /// </summary>
        List<Item> curItemShow = new List<Item>();
        /// <summary>
        /// Serialized group of the shared slot list's layout, row prefab and empty placeholder.
        /// </summary>
        [Serializable]
        class CommonList
        {
            public VerticalLayoutGroup verticalLayoutGroup;
            public UIEquipChildItem childItemPrefab;
            public GameObject emptyView;
        }
        /// <summary>
        /// Last lucky value shown; OnChangeLuckyValue stores it so a star-function update or a
        /// panel refresh can recompute the success rate without a new value.
        /// </summary>
        int intensify_Lucky_value = 0;
        /// <summary>
        /// Last awaken value received from the Equip_Intensify_Awaken event.
        /// </summary>
        int intensify_Awaken_value = 0;
        #endregion

        #region 继承部分
        /// <summary>
        /// Inherit tab widgets; ResetIntensifyRightPanel also clears this panel's gold text.
        /// </summary>
        [SerializeField]
        [Header("继承部分")]
        InheritPanel inheritPanel;
        [Serializable]
        class InheritPanel
        {
            public Image imageQuality;
            public Image imageIcon;
            public Image imageConsumeQuality;
            public Image imageConsumeIcon;
            public Image imageAdd;
            public Text textEquipName;
            public Text textConsumeName;
            public Text textGold;
            public Button buttonConsume;
            public Button buttonInherit;
            public Image imageQualityPreview;
            public Image imageIconPreview;
            public Image textGoldIcon;
        }

        /// <summary>
        /// Item handed in through PreShow's third argument when the panel opens on the inherit tab.
        /// </summary>
        Item consumeItem = null;
        bool isConsumeZhuagbei = false;
        /// <summary>
        /// Set true when PreShow opens the inherit tab from its arguments and false whenever a slot
        /// row is clicked.
        /// </summary>
        bool isFromTips = false;
        #endregion

        #region 强化部分
        /// <summary>
        /// Enhance tab widgets: slot preview, stone and amulet costs, success rate, attribute rows,
        /// awaken info and result effects.
        /// </summary>
        [SerializeField]
        [Header("强化部分")]
        IntensifyPanel intensifyPanel;
        /// <summary>
        /// Serialized group of the enhance tab's widgets.
        /// </summary>
        [Serializable]
        class IntensifyPanel
        {
            public GameObject panelEmpty;
            public GameObject panelContent;

            //天赋一栏
            public Button button_awake;
            public Text textAwake;
            public Text textAwakeNo;
            //中间部分
            public Text textEquipName;
            public Text textCurrent;
            public Text textNext;
            public Image imageQuality;
            public Image imageIcon;
            public Image[] imageStone;
            public Image imageAmulet;

            //消耗部分
            public Text textAmuletHava;

            //成功几率
            public Text textsuccRate;

            //符印
            public Toggle toggle_amulet;

            //强化单次与一键
            public Button button_intensify;
            /// <summary>
            /// The two request buttons differ only in calling RequestIntensify with false or true.
            /// </summary>
            public Button button_intensifyOnekey;

            //属性显示
            public VerticalLayoutGroup contentAttr;
            /// <summary>
            /// Cloned once per attribute by UpdateIntensifyRightPanel; existing clones are
            /// destroyed before each redraw.
            /// </summary>
            public UIEquipIntensifyAttrItem attrItemPrefab;
            public GameObject textNoAttr;

            //已满级
            public GameObject textFullLevel;

            public GameObject intensifyUpPanel;
            //天赋激活信息界面
            public GameObject infoPanel;
            public Text infoPanelText;
            /// <summary>
            /// Awaken threshold entries; OnChangeAwakenValue gives entry i the threshold (i+1)*20.
            /// </summary>
            public UIEquipInfoActivate[] infoPanelActivate;
            public Button infoPanel_close;

            //金币显示
            public Text textGold;
            public Image textGoldIcon;

            //强化结果
            public Image intensifySucc;
            public Image intensifyFail;

            //强化光效
            public GameObject effectPanel;
        }
        //强化相关
        Item equipIntensifyItem = null;     //强化装备
        /// <summary>
        /// Red-point key prefixes for the gem tab; the part index, gem item id or groove index is
        /// appended, e.g. Equip_Stone_Pos_ plus 2 for part 2.
        /// </summary>
        public static string Equip_Stone_Pos = "Equip_Stone_Pos_";
        public static string Equip_Stone_Item = "Equip_Stone_Item_";
        public static string Equip_Stone_compound = "Equip_Stone_Compound_";
        /// <summary>
        /// Slot index the enhance tab works on. PreShow resets it to 0, a two-argument PreShow may
        /// set it, and OnItemClickList overwrites it with the clicked row.
        /// </summary>
        int selectEquipPosType = 0;
        /// <summary>
        /// Fade tween of the last enhance result image; it is killed before the next result so two
        /// fades never overlap.
        /// </summary>
        Tween tween = null;
        /// <summary>
        /// Parsed from global config entry 76 in UpdateIntensifyInfo; OnChangeLuckyValue multiplies
        /// it by the lucky value and divides by 10000.
        /// </summary>
        int luckPercent=0;
        #endregion

        #region 重铸部分
        /// <summary>
        /// Recast tab widgets; the wash tab uses a second instance of the same class.
        /// </summary>
        [SerializeField]
        [Header("重铸部分")]
        EquipAttriChange recastEquip;
        /// <summary>
        /// Widget set shared by the wash and recast tabs: send, save and continue buttons, item
        /// preview, cost slots, current and rerolled attribute rows, and power displays.
        /// </summary>
        [Serializable]
        public class EquipAttriChange
        {
            public Button btnSend;
            public Button btnSave;
            public Button btnContinue;
            public Image quility;
            public Image icon;
            public Image[] costItem;
            public GameObject costBg;
            public GameObject attrFrom;
            public GameObject attrTo;
            public GameObject intro;
            public GameObject attrItem;
            public Image currencyIcon;
            public GameObject tip;
            public Transform fightFromAttr;
            public Transform fightToAttr;
            public Transform costParent;
        }

        /// <summary>
        /// Recast result banner, shown for 5 seconds after each reroll reply.
        /// </summary>
        [SerializeField]
        GameObject recastSuccess;
        /// <summary>
        /// Recommendation label, shared by both reroll tabs; SetToFightAttr shows it only when the
        /// rerolled power exceeds the saved power.
        /// </summary>
        [SerializeField]
        Text textRecommend;

        List<AdditiveAttr> saveAddAttr;

        /// <summary>
        /// Once a confirm dialog returns true for its toggle, continue-recast stops warning about
        /// discarding a stronger unsaved result.
        /// </summary>
        bool isSkipTipsRecast = false;
        /// <summary>
        /// Result of the last recast currency check, set in SetRecastCurrency.
        /// </summary>
        bool bRecastCurrency = false;
        #endregion

        #region 宝石部分
        /// <summary>
        /// One toggle per equipment part in the gem tab, indexed by part; each has per-groove
        /// markers under ImagePos.
        /// </summary>
        [SerializeField]
        [Header("宝石部分")]
        GameObject[] slotPos;
        [SerializeField]
        GameObject jewelItem;
        [SerializeField]
        GameObject jewelParent;
        /// <summary>
        /// Groove buttons for the current part; SetSelectJewelInlay reads the first three, so at
        /// least three must be assigned.
        /// </summary>
        [SerializeField]
        GameObject[] jewelPos;
        /// <summary>
        /// Summed gem attribute text for the current part; it is empty when the part has no entry
        /// or no gems.
        /// </summary>
        [SerializeField]
        Text totalAttri;
        /// <summary>
        /// Shown when no backpack gem fits the current part.
        /// </summary>
        [SerializeField]
        GameObject tipObj;
        #endregion

        #region 洗练部分
        /// <summary>
        /// Wash tab widgets, using the same class as the recast tab.
        /// </summary>
        [SerializeField]
        [Header("洗练部分")]
        EquipAttriChange washEquip;
        /// <summary>
        /// Wash result banner, shown for 5 seconds after each wash reply.
        /// </summary>
        [SerializeField]
        GameObject washSuccess;
        bool washLock = false;
        /// <summary>
        /// Same role as isSkipTipsRecast, for continue-wash.
        /// </summary>
        bool isSkipTipsWash = false;
        bool bWashCurrency = false;
        #endregion

        #region 通用部分
        /// <summary>
        /// Runs once after load, so all listener wiring lives here; PreShow only resets state and
        /// picks a tab on each showing. The Update*Info calls must come first because they attach
        /// the tab buttons' listeners and build the gem groove and part lists.
        /// </summary>
        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
            UpdateIntensifyInfo();
            UpdateWashInfo();
            UpdateRecastInfo();
            UpdateJewelInfo();
            // Equipment changes refresh the enhance list and rebuild the current wash/recast list,
            // which reselects its first row.
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.EquipSlotUI_UpdateEquip, () =>
            {
                UpdateIntensifyItems();
                OnToggleSelectEquipGrounp(curEquipShow);
            });
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<EquipmentClearResponse>(GameEventEnum.Equip_PosClear, UpdateEquipmentWash);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<EquipmentClearSaveResponse>(GameEventEnum.Equip_PosClear_Save, UpdateEquipmentWashSave);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<EquipmentRecastResponse>(GameEventEnum.Equip_Recast, UpdateEquipmentRecast);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<EquipmentRecastSaveResponse>(GameEventEnum.Equip_RecastSave, UpdateEquipmentRecastSave);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<EquipmentRecastLockResponse>(GameEventEnum.Equip_RecastLock, UpdateRecastLock);
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.AddEvent<JewelInLayResponse>(GameEventEnum.Jewel_Inlay, UpdateJewelInlay);
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.AddEvent<JewelUpResponse>(GameEventEnum.Jewel_LevelUp, UpdateJewelLevelUp);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Equip_Intensify, UpdateIntensifyItems);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<int>(GameEventEnum.Equip_Intensify_Awaken, OnChangeAwakenValue);
            // Star-function updates: type 1 recomputes the enhance success rate from the stored
            // lucky value, type 2 refreshes the recast currency line only when an item is
            // selected.
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<int>(GameEventEnum.StarsFunctionResponse_Update, (type) =>
            {
                switch (type)
                {
                    case 1:
                        OnChangeLuckyValue(intensify_Lucky_value);
                        break;
                    case 2:
                        if (curConfigid > 0)
                        {
                            SetRecastCurrency(curConfigid);
                        }
                        break;
                }
            });

            // Each lambda captures its own copy of the index; capturing the loop variable itself
            // would leave every closure seeing the final value of i.
            for (int i = 0; i < toggleEquiped.Length; i++)
            {
                int index = i;
                // Only the turning-on change acts; a toggle that is switched off also raises
                // onValueChanged, with false.
                toggleEquiped[i].onValueChanged.AddListener((state) =>
                {
                    if (state)
                    {
                        OnToggleSelectEquipGrounp((EquipShow)index);
                    }
                });
            }

            // Slot toggles call OnEquipSlotClick with their slot index, through the same
            // copy-the-index pattern as above.
            for (int i = 0; i < equipSlots.Length; i++)
            {
                int index = i;
                equipSlots[i].onValueChanged.AddListener((state) =>
                {
                    if (state)
                    {
                        OnEquipSlotClick(index);
                    }
                });
            }

            // Tab toggles switch tabs by casting their array position to EquipType, so the toggle
            // order must follow the enum.
            for (int i = 0; i < togglesPage.Length; i++)
            {
                int iTemp = i;
                togglesPage[i].onValueChanged.AddListener((state) =>
                {
                    if (state)
                    {
                        ToggleChanged((EquipType)iTemp);
                    }
                });
            }

            // Initial state: equipped list first, then the enhance tab. ToggleChanged hides
            // subPanels[(int)curEquipType], which is Intensify by default at this point.
            OnToggleSelectEquipGrounp(EquipShow.Equipped);
            ToggleChanged(EquipType.Intensify);
        }

        /// <summary>
        /// Backpack and currency events are added on enable and removed on disable, so these
        /// refreshes run only while the panel object is active, unlike the events wired in
        /// OnLoaded.
        /// </summary>
        private void OnEnable()
        {
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBackPackItems);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Currency_Changed, OnCurrencyUpdate);
        }

        /// <summary>
        /// Refreshes both the wash and recast currency lines whatever the tab, and only when an
        /// item is selected (curConfigid above 0).
        /// </summary>
        private void OnCurrencyUpdate()
        {
            if (curConfigid > 0)
            {
                SetWashCurrency(curConfigid);
                SetRecastCurrency(curConfigid);
            }
        }

        private void OnDisable()
        {
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBackPackItems);
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Currency_Changed, OnCurrencyUpdate);
        }

        /// <summary>
        /// Accepts three argument shapes. One argument: a boxed EquipType is cast directly;
        /// anything else is parsed from its ToString, so "2" or a boxed 2 opens Recast and
        /// unparseable text falls back to Intensify. Two or more: the first must be a boxed
        /// EquipType and the second a boxed int slot; Inherit also needs an Item third. No argument
        /// opens Intensify.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            selectEquipPosType = 0;
            // Scrolls the slot list back to the top each time the panel is shown.
            Vector3 listPos = commontListPanel.verticalLayoutGroup.transform.localPosition;
            listPos.y = 0;
            commontListPanel.verticalLayoutGroup.transform.localPosition = listPos;

            EquipType equipType;
            if (_args.Length == 1)
            {
                if (_args[0].GetType().IsEnum)
                {
                    equipType = (EquipType)_args[0];
                }
                else
                {
                    int typeValue;
                    if (int.TryParse(_args[0].ToString(), out typeValue))
                    {
                        equipType = (EquipType)typeValue;
                    }
                    else
                    {
                        equipType = EquipType.Intensify;
                    }
                }
            }
            else if (_args.Length > 1)
            {
                equipType = (EquipType)_args[0];
                switch (equipType)
                {
                    case EquipType.Intensify:
                        // Example: arguments (EquipType.Intensify, 3) open the enhance tab with
                        // slot 3 preselected, as UpdateIntensifyItems turns on the row whose index
                        // equals selectEquipPosType.
                        selectEquipPosType = (int)_args[1];
                        break;
                    case EquipType.Inherit:
                        selectEquipPosType = (int)_args[1];
                        // Only the Inherit case reads a third argument; other tab types ignore
                        // anything past the second.
                        consumeItem = (Item)_args[2];
                        isConsumeZhuagbei = false;
                        isFromTips = true;
                        break;
                }
            }
            else
            {
                equipType = EquipType.Intensify;
            }

            // The enhance tab is gated by a function-open check against the player's level; when
            // it is closed, a tip is raised and the panel hides before any tab switch or list
            // refresh happens.
            if (equipType == EquipType.Intensify && !Util.SingleInstance.SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.QIANGHUA, Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50020000));
                HideSelf();
                return;
            }

            // Order matters: the tab is chosen first so UpdateBackPackItems refreshes the right
            // tab, and the currency refresh runs last against the selection those steps leave.
            ToggleChanged(equipType);
            UpdateBackPackItems();
            OnCurrencyUpdate();
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            UIManager.Instance.ShowUI("ui_currency_panel");
        }

        /// <summary>
        /// Closes the currency panel opened in OnShow and the equip list panel, and hides every
        /// help overlay.
        /// </summary>
        public override void OnHide(UIBase _next_ui)
        {
            UIManager.Instance.HideUI("ui_currency_panel", false);
            UIManager.Instance.HideUI("ui_equip_list_panel", false);
            foreach (GameObject helpPanel in helpPanels)
            {
                helpPanel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Hides the previous tab's panel using curEquipType before it is overwritten. When called
        /// from code while the tab's toggle is off, setting isOn fires that toggle's listener,
        /// which re-enters this method with the same type before this call continues.
        /// </summary>
        public void ToggleChanged(EquipType equip_type)
        {
            int index = (int)equip_type;
            subPanels[(int)curEquipType].SetActive(false);
            subPanels[index].SetActive(true);
            togglesPage[index].isOn = true;
            curEquipType = equip_type;
            buttonClose.gameObject.SetActive(true);
            buttonClose.interactable = true;

            // Each tab decides which left-side list shows: enhance and inherit use the slot list,
            // wash and recast use the equipped/backpack lists, and the others show neither.
            switch (equip_type)
            {
                case EquipType.Intensify:
                    commont.SetActive(false);
                    commontList.SetActive(true);
                    UpdateIntensifyItems();
                    // The lucky value is requested from the enhance manager each time the enhance
                    // tab opens.
                    Util.BaseManager<EquipIntensifyManager>.Instance.RequestIntensifyLucky();
                    togglesPage[0].GetComponent<AutoRedPointCheck>().OnCheck(TrackPointType.C_Equip_Intensify);
                    break;
                case EquipType.PosClear:
                    commont.SetActive(true);
                    commontList.SetActive(false);
                    washSuccess.SetActive(false);
                    // Wash and recast always reopen on the equipped list, which also selects its
                    // first row.
                    OnToggleSelectEquipGrounp(EquipShow.Equipped);
                    togglesPage[1].GetComponent<AutoRedPointCheck>().OnCheck(TrackPointType.C_Equip_Wash);
                    break;
                case EquipType.Recast:
                    commont.SetActive(true);
                    commontList.SetActive(false);
                    recastSuccess.SetActive(false);
                    OnToggleSelectEquipGrounp(EquipShow.Equipped);
                    togglesPage[2].GetComponent<AutoRedPointCheck>().OnCheck(TrackPointType.C_Equip_Recast);
                    break;
                case EquipType.Stone:
                    commont.SetActive(false);
                    commontList.SetActive(false);
                    // The gem tab redraws part thumbnails and reopens the part last stored in
                    // JewelManager.curEqPart.
                    showStonePanel();
                    Util.BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Equip_Stone);
                    break;
                case EquipType.Refine:
                    commont.SetActive(false);
                    commontList.SetActive(false);
                    togglesPage[4].GetComponent<AutoRedPointCheck>().OnCheck(TrackPointType.C_Equip_Refine);
                    break;
                case EquipType.Polish:
                    commont.SetActive(false);
                    commontList.SetActive(false);
                    togglesPage[5].GetComponent<AutoRedPointCheck>().OnCheck(TrackPointType.C_Equip_Polish);
                    break;
                case EquipType.Inherit:
                    commont.SetActive(false);
                    commontList.SetActive(true);
                    UpdateIntensifyItems();
                    break;
                default:
                    commont.SetActive(false);
                    commontList.SetActive(false);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the chosen list, then selects its first row. Setting isOn alone raises no event
        /// when the row was already on, so onValueChanged is invoked by hand to make sure the
        /// selection reaches OnClickEquipItem.
        /// </summary>
        private void OnToggleSelectEquipGrounp(EquipShow equip_show)
        {
            long id = 0;
            int configid = 0;
            curEquipShow = equip_show;
            bool haveEquip = false;
            switch (equip_show)
            {
                case EquipShow.Equipped:
                    toggleEquiped[0].isOn = true;
                    toggleEquiped[1].isOn = false;
                    SetEquipmentedInfo();
                    // Only the returned flag is used here; the out values come from the first
                    // non-empty slot.
                    haveEquip = CheckHaveEquiped(out id, out configid);
                    if (haveEquip)
                    {
                        // GetComponentsInChildren without includeInactive skips hidden rows, so
                        // index 0 is the first visible row in hierarchy order.
                        Toggle[] toggles = equipeContent.transform.GetComponentsInChildren<Toggle>();
                        for (int i = 0; i < toggles.Length; i++)
                        {
                            toggles[i].isOn = i == 0;
                            if (i == 0)
                            {
                                toggles[i].onValueChanged.Invoke(true);
                            }
                        }
                    }
                    else if (curEquipType == EquipType.PosClear)
                    {
                        ResetWashAttrs();
                    }
                    else if (curEquipType == EquipType.Recast)
                    {
                        ResetRecastAttrs();
                    }
                    break;
                case EquipShow.Un_Equipped:
                    toggleEquiped[0].isOn = false;
                    toggleEquiped[1].isOn = true;
                    SetBackageEquipmentInfo();
                    haveEquip = CheckHaveBackEquip(out id, out configid);
                    if (haveEquip)
                    {
                        Toggle[] toggles = backContent.transform.GetComponentsInChildren<Toggle>();
                        for (int i = 0; i < toggles.Length; i++)
                        {
                            toggles[i].isOn = i == 0;
                            if (i == 0)
                            {
                                toggles[i].onValueChanged.Invoke(true);
                            }
                        }
                    }
                    else if (curEquipType == EquipType.PosClear)
                    {
                        ResetWashAttrs();
                    }
                    else if (curEquipType == EquipType.Recast)
                    {
                        ResetRecastAttrs();
                    }
                    break;
            }

            // With no equipment the tip shows and curEquipid becomes 0, so the send and continue
            // handlers show their no-selection message instead of sending a request.
            if (!haveEquip)
            {
                if (curEquipType == EquipType.PosClear)
                {
                    washEquip.tip.SetActive(true);
                    curEquipid = 0;
                }
                else if (curEquipType == EquipType.Recast)
                {
                    recastEquip.tip.SetActive(true);
                    curEquipid = 0;
                }
            }
        }

        private void OnEquipSlotClick(int index)
        {
        }

        /// <summary>
        /// Draws one row per filled equipment slot and hides empty slots. For the wash or recast
        /// tab, the tab's dynamic red-point keys are cleared and re-added per row; other tabs pass
        /// no checker, so rows get no red point.
        /// </summary>
        private void SetEquipmentedInfo()
        {
            equipeScroll.SetActive(true);
            backScroll.SetActive(false);
            AutoRedPointCheck autoRedPointCheck = null;
            if (curEquipType == EquipType.PosClear)
            {
                autoRedPointCheck = togglesPage[1].GetComponent<AutoRedPointCheck>();
                autoRedPointCheck.ClearContainsKeyRed("Equip_Wash_Item_");
            }
            else if (curEquipType == EquipType.Recast)
            {
                autoRedPointCheck = togglesPage[2].GetComponent<AutoRedPointCheck>();
                autoRedPointCheck.ClearContainsKeyRed("Equip_Recast_Item_");
            }

            int count = 0;
            for (int i = 0; i < equipSlots.Length; i++)
            {
                // Each slot is looked up by its index, and that index is passed to DrawEquip as
                // the type that later becomes curEquipPart.
                Item equip = Util.BaseManager<EquipSlotManager>.Instance.GetEquip(i);
                if (equip != null)
                {
                    DrawEquip(equipSlots[i].transform, equip, i, true, autoRedPointCheck);
                    count++;
                }
                else
                {
                    equipSlots[i].gameObject.SetActive(false);
                }
            }

            GridLayoutGroup grid = equipeContent.GetComponent<GridLayoutGroup>();
            // Content height is 96.45 per filled slot, so five equipped items give a height of
            // 482.25.
            grid.GetComponent<RectTransform>().sizeDelta = new Vector2(grid.GetComponent<RectTransform>().sizeDelta.x, 96.45f * count);
        }

        /// <summary>
        /// Finds the first filled slot in index order and returns its ids; both outs are 0 when
        /// every slot is empty.
        /// </summary>
        private bool CheckHaveEquiped(out long id, out int configid)
        {
            for (int i = 0; i < equipSlots.Length; i++)
            {
                Item equip = Util.BaseManager<EquipSlotManager>.Instance.GetEquip(i);
                if (equip != null)
                {
                    id = equip.ID;
                    configid = equip.m_defInfo.m_id;
                    return true;
                }
            }
            id = 0;
            configid = 0;
            return false;
        }

        /// <summary>
        /// Reports the first bag equipment in FindItemByType's order; both outs are 0 when the bag
        /// holds no equipment.
        /// </summary>
        private bool CheckHaveBackEquip(out long id, out int configid)
        {
            List<Item> itemList = Util.BaseManager<ItemBagPack>.instance.FindItemByType(Item_MainType.Equip);
            List<Item> equipList = new List<Item>();
            foreach (Item item in itemList)
            {
                equipList.Add(item);
            }
            if (equipList.Count > 0)
            {
                id = equipList[0].ID;
                configid = equipList[0].configID;
                return true;
            }
            id = 0;
            configid = 0;
            return false;
        }

        /// <summary>
        /// Reuses existing rows, hides the surplus and clones equipItem for the shortfall. Example:
        /// 5 rows and 2 items hides rows 2 to 4; 3 rows and 5 items redraws rows 0 to 2 and adds
        /// two clones.
        /// </summary>
        private void SetBackageEquipmentInfo()
        {
            int count = 0;
            equipeScroll.SetActive(false);
            backScroll.SetActive(true);
            List<Item> itemList = Util.BaseManager<ItemBagPack>.instance.FindItemByType(Item_MainType.Equip);
            List<Item> equipList = new List<Item>();
            equipList.AddRange(itemList);
            count = itemList.Count;

            // Read once before cloning, so rows added in the loop below are not counted again.
            int childCount = backContent.transform.childCount;
            if (childCount > equipList.Count)
            {
                for (int i = equipList.Count; i < childCount; i++)
                {
                    backContent.transform.GetChild(i).gameObject.SetActive(false);
                }
            }

            for (int i = 0; i < equipList.Count; i++)
            {
                if (i < childCount)
                {
                    DrawEquip(backContent.transform.GetChild(i), equipList[i], false);
                }
                else
                {
                    GameObject child = GameObject.Instantiate(equipItem);
                    child.SetActive(true);
                    child.transform.SetParent(backContent.transform);
                    child.transform.localScale = new Vector3(1, 1, 1);
                    DrawEquip(child.transform, equipList[i], false);
                }
            }

            GridLayoutGroup grid = backContent.GetComponent<GridLayoutGroup>();
            // Height follows the same 96.45-per-row rule as the equipped list.
            grid.GetComponent<RectTransform>().sizeDelta = new Vector2(grid.GetComponent<RectTransform>().sizeDelta.x, 96.45f * count);
        }

        /// <summary>
        /// Backpack-row variant: it hides the red point, uses the item's configID and passes type
        /// 0, so choosing a bag item sets curEquipPart to 0.
        /// </summary>
        private void DrawEquip(Transform _tf, Item _item, bool isZhuagbei)
        {
            Image quality = _tf.transform.Find("ImageQuality").GetComponent<Image>();
            Image icon = quality.transform.Find("ImageIcon").GetComponent<Image>();
            Text textSlotName = _tf.transform.Find("TextSlotName").GetComponent<Text>();
            Text textLevel = _tf.transform.Find("TextLevel").GetComponent<Text>();
            Image imageRedPoint = _tf.transform.Find("ImageRedPoint").GetComponent<Image>();
            // Backpack rows never show a red point; the image is hidden before every redraw
            // because rows are reused.
            imageRedPoint.gameObject.SetActive(false);
            if (_item == null)
            {
                _tf.gameObject.SetActive(false);
            }
            else
            {
                _tf.gameObject.SetActive(true);
                textSlotName.color = ItemBagPack.GetItemQualityColor(_item.m_defInfo.m_quality);
                textSlotName.text = string.Concat(EquipRefineUtils.Instance.GetEquipRefineName(_item.refineLevel), _item.m_defInfo.m_name);
                textLevel.text = _item.m_defInfo.m_uselevel.ToString() + Helper.GetLanguage(50020002);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                    ItemBagPack.GetItemQualityRes(_item.m_defInfo.m_quality), (sprite) => { quality.sprite = sprite; });
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                    _item.m_defInfo.m_icon, (sprite) => { icon.sprite = sprite; });

                long id = _item.ID;
                int configid = _item.configID;
                // Rows are reused across redraws, so old listeners are removed before the new
                // closure is attached; otherwise one click would select several stale items.
                _tf.GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
                // The listener ignores the state flag, so it fires both when the row turns on and
                // when it turns off.
                _tf.GetComponent<Toggle>().onValueChanged.AddListener((state) =>
                {
                    OnClickEquipItem(id, configid, 0);
                });

                Button button = quality.GetComponent<Button>();
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    Util.BaseManager<ItemBagPack>.Instance.curSelectItem = _item;
                    // The tips panel receives 1 for equipped items and 0 for backpack items.
                    UIManager.Instance.ShowUI("ui_equip_tips2_panel", isZhuagbei ? 1 : 0, _item);
                });
            }
        }

        /// <summary>
        /// Equipped-slot variant: type is the slot index that becomes curEquipPart on click, the
        /// config id comes from m_defInfo.m_id, and on the wash and recast tabs the row's red point
        /// is registered under a key ending in the item id.
        /// </summary>
        private void DrawEquip(Transform _tf, Item _item, int type, bool isZhuagbei, AutoRedPointCheck autoRedPointCheck)
        {
            Image quality = _tf.transform.Find("ImageQuality").GetComponent<Image>();
            Image icon = quality.transform.Find("ImageIcon").GetComponent<Image>();
            Text textSlotName = _tf.transform.Find("TextSlotName").GetComponent<Text>();
            Text textLevel = _tf.transform.Find("TextLevel").GetComponent<Text>();
            Image imageRedPoint = _tf.transform.Find("ImageRedPoint").GetComponent<Image>();
            if (_item == null)
            {
                _tf.gameObject.SetActive(false);
            }
            else
            {
                _tf.gameObject.SetActive(true);
                textSlotName.color = ItemBagPack.GetItemQualityColor(_item.m_defInfo.m_quality);
                textSlotName.text = string.Concat(EquipRefineUtils.Instance.GetEquipRefineName(_item.refineLevel), _item.m_defInfo.m_name);
                textLevel.text = _item.m_defInfo.m_uselevel.ToString() + Helper.GetLanguage(50020002);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                    ItemBagPack.GetItemQualityRes(_item.m_defInfo.m_quality), (sprite) => { quality.sprite = sprite; });
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                    _item.m_defInfo.m_icon, (sprite) => { icon.sprite = sprite; });

                long id = _item.ID;
                int configid = _item.m_defInfo.m_id;
                int curtype = type;
                _tf.GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
                _tf.GetComponent<Toggle>().onValueChanged.AddListener((state) =>
                {
                    OnClickEquipItem(id, configid, curtype);
                });

                Button button = quality.GetComponent<Button>();
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    Util.BaseManager<ItemBagPack>.Instance.curSelectItem = _item;
                    UIManager.Instance.ShowUI("ui_equip_tips2_panel", isZhuagbei ? 1 : 0, _item);
                });

                // The red point is registered only when a checker was passed, which
                // SetEquipmentedInfo does just for the wash and recast tabs.
                if (curEquipType == EquipType.PosClear && autoRedPointCheck != null)
                {
                    autoRedPointCheck.AddDynamicRed(imageRedPoint.gameObject, "Equip_Wash_Item_" + _item.ID);
                }
                else if (curEquipType == EquipType.Recast && autoRedPointCheck != null)
                {
                    autoRedPointCheck.AddDynamicRed(imageRedPoint.gameObject, "Equip_Recast_Item_" + _item.ID);
                }
            }
        }

        /// <summary>
        /// Only swaps the button sprite; interactable is left alone, so the click handlers still
        /// run and do their own checks.
        /// </summary>
        private void SetBtnState(Button btn, bool bState)
        {
            if (bState)
            {
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                    "anniu01_huang", (sprite) => { btn.GetComponent<Image>().sprite = sprite; }, true);
            }
            else
            {
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                    "anniu01_hui", (sprite) => { btn.GetComponent<Image>().sprite = sprite; }, true);
            }
        }

        /// <summary>
        /// Part thumbnails must be drawn before the part is reselected, because OnSlotValueChange
        /// only refreshes grooves and the gem list.
        /// </summary>
        private void showStonePanel()
        {
            SetEquipShow();
            OnSlotValueChange((int)Util.BaseManager<JewelManager>.instance.curEqPart);
        }
        #endregion

        #region 强化部分
        /// <summary>
        /// Wires the enhance tab once. If config entry 76 does not parse, luckPercent stays 0 and
        /// the lucky value adds nothing to the shown success rate.
        /// </summary>
        private void UpdateIntensifyInfo()
        {
            int.TryParse(Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(76).m_value,out luckPercent);
            //天赋
            intensifyPanel.button_awake.onClick.AddListener(() =>
            {
                intensifyPanel.infoPanel.SetActive(true);
            });

            //天赋激活信息
            intensifyPanel.infoPanel_close.onClick.AddListener(() =>
            {
                intensifyPanel.infoPanel.SetActive(false);
            });

            //强化界面
            //强化
            intensifyPanel.button_intensify.onClick.AddListener(() =>
            {
                RequestIntensify(false);
            });
            //一键强化
            intensifyPanel.button_intensifyOnekey.onClick.AddListener(() =>
            {
                RequestIntensify(true);
            });
            //预览信息
            AddEventTrigger(intensifyPanel.imageQuality.gameObject, EventTriggerType.PointerClick, (args) =>
            {
                if (equipIntensifyItem != null)
                {
                    Util.BaseManager<ItemBagPack>.Instance.curSelectItem = equipIntensifyItem;

                    UIManager.Instance.ShowUI("ui_equip_tips2_panel", 1, equipIntensifyItem);
                }
            });

            // Enhance result: any running fade is completed and killed, the effect panel is
            // restarted for 1 second, status 1 fades the success image and status 2 the fail
            // image, and any status redraws the right panel.
            Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<int>(GameEventEnum.Equip_Intensify_Result, (status) =>
            {
                if (tween != null && tween.IsPlaying())
                {
                    tween.Kill(true);
                }
                // Turning the effect off and on again restarts its animation when two results
                // arrive close together.
                intensifyPanel.effectPanel.SetActive(false);
                Helper.StopTimerAction();
                intensifyPanel.effectPanel.SetActive(true);
                Helper.AddTimerAction(1f, () =>
                {
                    intensifyPanel.effectPanel.SetActive(false);
                });
                if (status == 1)
                {
                    intensifyPanel.intensifyFail.color = new Color(1, 1, 1, 0);
                    intensifyPanel.intensifySucc.color = new Color(1, 1, 1, 1);
                    // The success image appears at full opacity, waits 1 second, then fades out
                    // over 2 seconds; the fail image is set fully transparent so only one shows.
                    tween = intensifyPanel.intensifySucc.DOFade(0, 2f).SetDelay(1f);
                    AudioHelper.PlaySFX("SE_SYS_Break_A_OK");
                }
                else if (status == 2)
                {
                    intensifyPanel.intensifyFail.color = new Color(1, 1, 1, 1);
                    intensifyPanel.intensifySucc.color = new Color(1, 1, 1, 0);
                    tween = intensifyPanel.intensifyFail.DOFade(0, 2f).SetDelay(1f);
                    AudioHelper.PlaySFX("SE_SYS_Break_A_NG");

                }
                // The redraw runs for every status, so levels, costs and success rate match the
                // server after each attempt.
                UpdateIntensifyRightPanel();

            });
        }

        /// <summary>
        /// Counts the item as a currency when CurrencyManager knows the id, otherwise as bag items.
        /// When the count is short it raises a tip built from the goods name and returns false.
        /// </summary>
        bool CheckConsume(int useItemId, int useNum, string targetName)
        {
            bool bConsume = true;
            long itemCount = 0;
            if (Util.BaseManager<CurrencyManager>.instance.IsExist(useItemId))
            {
                itemCount = Util.BaseManager<CurrencyManager>.instance.GetCurrencyByType(useItemId);
            }
            else
            {
                itemCount = Util.BaseManager<ItemBagPack>.instance.GetItemNumber(useItemId, Bag_Type.Bag);
            }
            if (itemCount < useNum)
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(
                    GameEventEnum.MoveTips, SingleInstance<GoodsDefManager>.Instance.GetDataByID(useItemId).m_name + Helper.GetLanguage(50020012));
                bConsume = false;
            }
            return bConsume;
        }
        /// <summary>
        /// 请求装备强化
        /// </summary>
        /// <param name="isOnekey"></param>
        void RequestIntensify(bool isOnekey)
        {
            //当前强化等级
            int curIntensifyLevel = Util.BaseManager<EquipIntensifyManager>.Instance.GetIntensifyLevel(selectEquipPosType);
            //当前强化数据
            IntensifyDef curIntensitfyDef = Util.EquipIntensifyUtils.Instance.GetIntensifyDef(curIntensifyLevel);
            // Checks every stone cost and then the gold cost before sending an enhance request.
            // m_stone holds entries like "101,5;102,2" (5 of 101, then 2 of 102) and m_gold holds
            // one "id,count" pair.
            string[] strs_stone = curIntensitfyDef.m_stone.Split(';');
            string[] strs_gold = curIntensitfyDef.m_gold.Split(',');
            int stoneId = 0;
            int goldId = 2000002;
            int useStoneNum = 0;
            int useGoldNum = 0;
            for (int i = 0; i < strs_stone.Length; i++)
            {
                string[] itemAndNum = strs_stone[i].Split(',');
                int itemId = 0;
                int itemNum = 0;
                // Every stone entry must contain a comma; an entry without one makes itemAndNum[1]
                // throw before the id is checked.
                int.TryParse(itemAndNum[1], out itemNum);
                if (int.TryParse(itemAndNum[0], out itemId))
                {
                    stoneId = itemId;
                    useStoneNum = itemNum;
                    // The first short stone ends the method, so no request goes out and only that
                    // stone's tip shows.
                    if (!CheckConsume(stoneId,useStoneNum,Helper.GetLanguage(60000022)))
                    {
                        return;
                    }
                }
            }
            // m_gold must have two comma-separated fields, the currency or item id and the amount.
            int.TryParse(strs_gold[0], out goldId);
            int.TryParse(strs_gold[1], out useGoldNum);
            if (!CheckConsume(goldId, useGoldNum, Helper.GetLanguage(10020304)))
            {
                return;
            }

            // The amulet toggle's state is sent along with both the single and one-key requests.
            if (isOnekey)
            {
                Util.BaseManager<EquipIntensifyManager>.Instance.RequestIntensifyUpOnekey(intensifyPanel.toggle_amulet.isOn, selectEquipPosType);
            }
            else
            {
                Util.BaseManager<EquipIntensifyManager>.Instance.RequestIntensifyUp(intensifyPanel.toggle_amulet.isOn, selectEquipPosType);
            }
        }

        /// <summary>
        /// Shows one row per slot that has an enhance entry, binds each to OnItemClickList, and
        /// reselects the row for selectEquipPosType, or the first shown row if that slot has no
        /// row. The empty views follow whether any row is active.
        /// </summary>
        void UpdateIntensifyItems()
        {
            //显示目录
            Dictionary<int, IntensifyInfo> dicIntensifyInfo = Util.BaseManager<EquipIntensifyManager>.Instance.GetDicIntensifyInfo();
            // includeInactive is true so rows hidden by an earlier call can be shown again.
            UIEquipChildItem[] chidItems = commontListPanel.verticalLayoutGroup.GetComponentsInChildren<UIEquipChildItem>(true);
            bool targetHaveSelected = false;
            var autoRedPointCheck = togglesPage[0].GetComponent<AutoRedPointCheck>();
            autoRedPointCheck.ClearContainsKeyRed("Equip_Intensify_Item_");
            for (int i = 0; i < chidItems.Length; i++)
            {
                UIEquipChildItem childItem = chidItems[i];
                // Row index i is used as the slot key, so rows must be ordered by slot.
                bool containIndex = dicIntensifyInfo.ContainsKey(i);
                if (!containIndex)
                {
                    childItem.gameObject.SetActive(false);
                    continue;
                }
                else
                {
                    childItem.gameObject.SetActive(true);
                }
                Item equip = Util.BaseManager<EquipSlotManager>.Instance.GetEquip(i);

                childItem.UpdateUI(i, equip, OnItemClickList);
                autoRedPointCheck.AddDynamicRed(childItem.imageRedPoint.gameObject, "Equip_Intensify_Item_" + i);

                if (selectEquipPosType == i)
                {
                    // Setting isOn and then invoking onValueChanged makes the selection callback
                    // run even when the row was already on.
                    childItem.GetComponent<Toggle>().isOn = true;
                    childItem.GetComponent<Toggle>().onValueChanged.Invoke(true);
                    targetHaveSelected = true;
                }
                else
                {
                    childItem.GetComponent<Toggle>().isOn = false;
                }
                // The inherit tab reuses this list but never shows red points.
                if (curEquipType == EquipType.Inherit)
                {
                    childItem.imageRedPoint.gameObject.SetActive(false);
                }

            }
            //选择项目
            UIEquipChildItem[] commontChildItems = commontListPanel.verticalLayoutGroup.GetComponentsInChildren<UIEquipChildItem>();
            // This second query omits inactive rows, so it holds only the rows shown above; the
            // fallback picks the first of them.
            if (!targetHaveSelected && commontChildItems.Length > 0)
            {
                commontChildItems[0].GetComponent<Toggle>().isOn = true;
                commontChildItems[0].GetComponent<Toggle>().onValueChanged.Invoke(true);
            }
            //右侧信息
            intensifyPanel.textCurrent.transform.parent.gameObject.SetActive(true);
            Util.BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Equip_Intensify);

            // The empty views depend on whether any row is visible, not on the dictionary size.
            commontListPanel.emptyView.SetActive(commontChildItems.Length == 0);
            intensifyPanel.panelEmpty.gameObject.SetActive(commontChildItems.Length == 0);
            intensifyPanel.panelContent.gameObject.SetActive(!(commontChildItems.Length == 0));
            Text textEmpty = commontListPanel.emptyView.transform.GetComponentInChildren<Text>(true);
            if (curEquipType == EquipType.Intensify)
            {
                textEmpty.text = Helper.GetLanguage(50010007);
            }
            else if (curEquipType == EquipType.Inherit)
            {
                textEmpty.text = Helper.GetLanguage(50010004);
            }

        }

        /// <summary>
        /// Puts the enhance right side back to its placeholder: quality and icon sprites from fixed
        /// quality levels, no attribute rows or stone icons, the amulet line at a need of 1, and a
        /// zero-width gold label.
        /// </summary>
        void ResetIntensifyRightPanel()
        {
            intensifyPanel.panelEmpty.gameObject.SetActive(true);
            intensifyPanel.panelContent.gameObject.SetActive(false);

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                ItemBagPack.GetItemQualityRes(1), (sprite) => { intensifyPanel.imageQuality.sprite = sprite; });
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                ItemBagPack.GetItemQualityRes(0), (sprite) => { intensifyPanel.imageIcon.sprite = sprite; });
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                ItemBagPack.GetItemQualityRes(1), (sprite) => { intensifyPanel.imageAmulet.sprite = sprite; });

            intensifyPanel.textEquipName.text = Helper.GetLanguage(50010254);
            UIEquipIntensifyAttrItem[] chidItems = intensifyPanel.contentAttr.GetComponentsInChildren<UIEquipIntensifyAttrItem>();
            foreach (var item in chidItems)
            {
                // Destroy is deferred to the end of the frame, so the rows are still children
                // until then.
                Destroy(item.gameObject);
            }
            foreach (Image image in intensifyPanel.imageStone)
            {
                image.gameObject.SetActive(false);
            }
            updateAmuletCount(3000081, 1.ToString());
            intensifyPanel.textsuccRate.text = string.Empty;
            inheritPanel.textGold.text = string.Empty;

            Vector2 size = intensifyPanel.textGold.GetComponent<RectTransform>().sizeDelta;
            size.x = 0;
            intensifyPanel.textGold.GetComponent<RectTransform>().sizeDelta = size;
        }

        /// <summary>
        /// Shows the owned count of a cost item on useItem. When the need parses as an int the text
        /// becomes "owned/need", red if short and green otherwise, e.g. have 3, need 5 gives a red
        /// 3 followed by /5, and the add icon opens the get-way for that item. Otherwise only the
        /// plain count is shown.
        /// </summary>
        void updateStoneCount(int stoneId, string strs_stone, GameObject useItem)
        {

            long itemCount = 0;
            if (Util.BaseManager<CurrencyManager>.instance.IsExist(stoneId))
            {
                itemCount = Util.BaseManager<CurrencyManager>.instance.GetCurrencyByType(stoneId);
            }
            else
            {
                itemCount = Util.BaseManager<ItemBagPack>.instance.GetItemNumber(stoneId, Bag_Type.Bag);
            }
            Text textHave = useItem.transform.Find("TextStoneHava").GetComponent<Text>();
            textHave.text = itemCount.ToString();
            int needNum = 0;
            if (int.TryParse(strs_stone, out needNum))
            {
                // The add icon appears only while the player is short, and its GetWay points at
                // the missing item.
                if (itemCount < needNum)
                {
                    textHave.text = string.Format("<color=#F00>{0}</color>/{1}", itemCount, strs_stone);
                }
                else
                {
                    textHave.text = string.Format("<color=#348553>{0}</color>/{1}", itemCount, strs_stone);
                }
                GameObject imageAdd = useItem.transform.Find("ImageAdd").gameObject;
                imageAdd.gameObject.SetActive(itemCount < needNum);

                GetWay getWay = imageAdd.GetComponent<GetWay>();
                getWay.itemID = stoneId;
            }
        }

        /// <summary>
        /// Same counting and coloring as updateStoneCount, written to the amulet widgets; when the
        /// need does not parse, the text is left unchanged.
        /// </summary>
        void updateAmuletCount(int talismanId, string strs_talisman)
        {
            long itemCount = 0;
            if (Util.BaseManager<CurrencyManager>.instance.IsExist(talismanId))
            {
                itemCount = Util.BaseManager<CurrencyManager>.instance.GetCurrencyByType(talismanId);
            }
            else
            {
                itemCount = Util.BaseManager<ItemBagPack>.instance.GetItemNumber(talismanId, Bag_Type.Bag);
            }
            int needNum = 0;
            if (int.TryParse(strs_talisman, out needNum))
            {


                if (itemCount < needNum)
                {
                    intensifyPanel.textAmuletHava.text = string.Format("<color=#F00>{0}</color>/{1}", itemCount, strs_talisman);
                }
                else
                {
                    intensifyPanel.textAmuletHava.text = string.Format("<color=#348553>{0}</color>/{1}", itemCount, strs_talisman);
                }
                GameObject imageAdd = intensifyPanel.imageAmulet.transform.Find("ImageAdd").gameObject;
                imageAdd.gameObject.SetActive(itemCount < needNum);
                GetWay getWay = imageAdd.GetComponent<GetWay>();
                getWay.itemID = talismanId;
            }


        }
        /// <summary>
        /// Redraws the enhance right side for selectEquipPosType: level text, the equipment or a
        /// placeholder for an empty slot, attribute rows, stone, amulet and gold costs, and the
        /// success rate. At maximum level it returns before the costs and success rate are drawn.
        /// </summary>
        void UpdateIntensifyRightPanel()
        {
            intensifyPanel.panelEmpty.gameObject.SetActive(false);
            intensifyPanel.panelContent.gameObject.SetActive(true);

            // The level is per slot, not per item, which is why an empty slot can still show its
            // level.
            int curIntensifyLevel = Util.BaseManager<EquipIntensifyManager>.Instance.GetIntensifyLevel(selectEquipPosType);
            IntensifyDef curIntensitfyDef = Util.EquipIntensifyUtils.Instance.GetIntensifyDef(curIntensifyLevel);
            // Old attribute rows are destroyed before new ones are added; the deferred Destroy
            // does not affect the rows created in this call.
            UIEquipIntensifyAttrItem[] chidItems = intensifyPanel.contentAttr.GetComponentsInChildren<UIEquipIntensifyAttrItem>();
            foreach (var item in chidItems)
            {
                Destroy(item.gameObject);
            }
            // Level 0 gets its own label instead of "+0".
            if (curIntensitfyDef.m_level == 0)
            {
                intensifyPanel.textCurrent.text = Helper.GetLanguage(50010566);
            }
            else
            {
                intensifyPanel.textCurrent.text = Helper.GetLanguage(60000022) + "+" + curIntensitfyDef.m_level;
            }
            //中间部分
            if (equipIntensifyItem == null)
            {
                // An empty slot shows a placeholder name and the slot's default part icon at
                // quality 1.
                intensifyPanel.textNoAttr.gameObject.SetActive(true);
                intensifyPanel.textEquipName.text = Helper.GetLanguage(50010251) + Util.SingleInstance.SingleInstance<StringMananger>.instance.s_parts_name[selectEquipPosType];
                //Image资源赋值
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                ItemBagPack.GetItemQualityRes(1), (sprite) => { intensifyPanel.imageQuality.sprite = sprite; });
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                    ItemBagPack.s_parts_icon[selectEquipPosType], (sprite) => { intensifyPanel.imageIcon.sprite = sprite; });

            }
            else
            {
                intensifyPanel.textNoAttr.gameObject.SetActive(false);
                intensifyPanel.textEquipName.text = Util.SingleInstance.SingleInstance<StringMananger>.instance.s_parts_name[selectEquipPosType];
                //属性

                List<BaseAttr> attrList = Util.EquipIntensifyUtils.Instance.GetIntensifyAttrs(equipIntensifyItem.m_defInfo.m_career, equipIntensifyItem.m_defInfo.m_subType, curIntensifyLevel);
                // Attributes come from the item's career, subtype and the slot's level; each row
                // is named ItemAttr plus its index.
                for (int i = 0; i < attrList.Count; ++i)
                {
                    var item = attrList[i];
                    //创建新的选项
                    var child = GameObject.Instantiate(intensifyPanel.attrItemPrefab);
                    child.transform.SetParent(intensifyPanel.contentAttr.transform);
                    child.transform.localScale = Vector3.one;
                    child.name = "ItemAttr" + i;
                    child.gameObject.SetActive(true);
                    child.UpdateUI(curIntensifyLevel, item, equipIntensifyItem);
                }
                //Image资源赋值
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                    ItemBagPack.GetItemQualityRes(equipIntensifyItem.m_defInfo.m_quality), (sprite) => { intensifyPanel.imageQuality.sprite = sprite; });
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                equipIntensifyItem.m_defInfo.m_icon, (sprite) => { intensifyPanel.imageIcon.sprite = sprite; });
            }


            // m_next_id 0 marks the top level, which clears the next-level text.
            if (curIntensitfyDef.m_next_id == 0)
            {
                intensifyPanel.textNext.text = string.Empty;
            }
            else
            {
                intensifyPanel.textNext.text = Helper.GetLanguage(10020304) + "+" + (curIntensitfyDef.m_level + 1);
            }
            // At the top level the upgrade area is hidden and the method returns, so costs and
            // success rate are not redrawn.
            if (curIntensitfyDef.m_next_id == 0)
            {
                intensifyPanel.textFullLevel.SetActive(true);
                intensifyPanel.intensifyUpPanel.SetActive(false);
                return;
            }
            else
            {
                intensifyPanel.textFullLevel.SetActive(false);
                intensifyPanel.intensifyUpPanel.SetActive(true);
                //右侧下部 -消耗品
                string[] strs_stone = curIntensitfyDef.m_stone.Split(';');
                // Stone images are hidden first; only those with a parsable entry are shown again,
                // so unused images stay hidden.
                foreach (Image image in intensifyPanel.imageStone)
                {
                    image.gameObject.SetActive(false);
                }
                // Entry i fills imageStone[i], so the config may not list more stones than
                // imageStone holds.
                for (int i = 0; i < strs_stone.Length; ++i)
                {
                    string[] itemAndNum = strs_stone[i].Split(',');
                    int itemId = 0;
                    if (int.TryParse(itemAndNum[0], out itemId))
                    {
                        Image useItem = intensifyPanel.imageStone[i];
                        updateStoneCount(itemId,itemAndNum[1],useItem.gameObject);
                        GoodsDef goodDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemId);
                        useItem.gameObject.SetActive(true);
                        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                            ItemBagPack.GetItemQualityRes(goodDef.m_quality), (sprite) => { useItem.sprite = sprite; });
                        Image imageIcon = useItem.transform.Find("ImageIcon").GetComponent<Image>();
                        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                            goodDef.m_icon, (sprite) => { imageIcon.sprite = sprite; });

                        // The same images are reused on every redraw, so old listeners are removed
                        // before the new one is added.
                        imageIcon.GetComponent<Button>().onClick.RemoveAllListeners();
                        imageIcon.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            // A tip opens only when the player owns at least one of that item.
                            Item item = BaseManager<ItemBagPack>.Instance.GetFirstItemByDefId(itemId, Bag_Type.Bag);
                            if (item != null)
                            {
                                Vector2 pos = new Vector2(400, 0);
                                UIManager.Instance.ShowUI("ui_item_tips_panel", pos, item, false);
                            }
                        });
                    }
                }

                // m_talisman must have two comma-separated fields; the amulet widgets are
                // refreshed only when the first parses as an id.
                string[] strs_talisman = curIntensitfyDef.m_talisman.Split(',');
                int talismanId = 0;
                if (int.TryParse(strs_talisman[0], out talismanId))
                {
                    updateAmuletCount(talismanId, strs_talisman[1]);
                    GoodsDef goodDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(talismanId);
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                        ItemBagPack.GetItemQualityRes(goodDef.m_quality), (sprite) => { intensifyPanel.imageAmulet.sprite = sprite; });
                    Image imageIcon = intensifyPanel.imageAmulet.transform.Find("ImageIcon").GetComponent<Image>();
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                        goodDef.m_icon, (sprite) => { imageIcon.sprite = sprite; });

                    imageIcon.GetComponent<Button>().onClick.RemoveAllListeners();
                    imageIcon.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        Item item = BaseManager<ItemBagPack>.Instance.GetFirstItemByDefId(talismanId, Bag_Type.Bag);
                        if (item != null)
                        {
                            Vector2 pos = new Vector2(400, 0);
                            UIManager.Instance.ShowUI("ui_item_tips_panel", pos, item, false);
                        }
                    });

                }
                //右侧底部 -金钱

                string[] strs_gold = curIntensitfyDef.m_gold.Split(',');
                // The gold amount is shown as raw config text, and the icon follows the parsed
                // currency id.
                int goldId = 2000002;
                int.TryParse(strs_gold[0], out goldId);
                intensifyPanel.textGold.text = (strs_gold[1]);
                Vector2 size = intensifyPanel.textGold.rectTransform.sizeDelta;
                // The label width is 11 units per character, so "12000" becomes 55 wide.
                size.x = strs_gold[1].Length * 11;
                intensifyPanel.textGold.rectTransform.sizeDelta = size;
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                    GameDefine.GetCurrencyIcon(goldId), (sprite) => { intensifyPanel.textGoldIcon.sprite = sprite; }, true);

            }
            // The success rate is recomputed last, from the stored lucky value and the level
            // looked up above.
            OnChangeLuckyValue(intensify_Lucky_value);
        }

        /// <summary>
        /// Row callback from the slot list: it makes the clicked slot and item the enhance target,
        /// clears isFromTips, redraws the right side and closes the equip list panel.
        /// </summary>
        void OnItemClickList(int subType, Item value)
        {
            isFromTips = false;
            equipIntensifyItem = value;
            selectEquipPosType = subType;
            UpdateIntensifyRightPanel();
            UIManager.Instance.HideUI("ui_equip_list_panel", false);

        }

        /// <summary>
        /// Below 5 the awaken line shows its empty state. Each info entry i is compared with
        /// (i+1)*20: state 1 when the value is above, 2 when equal, 3 when below. Example: value 40
        /// gives entry 0 state 1, entry 1 state 2, entry 2 state 3.
        /// </summary>
        private void OnChangeAwakenValue(int value)
        {
            intensify_Awaken_value = value;
            if (value < 5)
            {
                intensifyPanel.textAwake.text = string.Empty;
                intensifyPanel.textAwakeNo.gameObject.SetActive(true);
                intensifyPanel.infoPanelText.text = Helper.GetLanguage(50010312);
            }
            else
            {
                intensifyPanel.textAwake.text = value + Helper.GetLanguage(50020002);
                intensifyPanel.textAwakeNo.gameObject.SetActive(false);

                intensifyPanel.infoPanelText.text = Helper.GetLanguage(50010313) + " + " + value;

            }
            for (int i = 0; i < intensifyPanel.infoPanelActivate.Length; ++i)
            {
                int playFuncType = 3;
                int activateValue = (i + 1) * 20;
                if (value > activateValue)
                {
                    playFuncType = 1;
                }
                else if (value == activateValue)
                {
                    playFuncType = 2;
                }

                intensifyPanel.infoPanelActivate[i].UpdateUI(playFuncType, 3 + i);
            }
        }

        /// <summary>
        /// Converts the table rate to a percentage and adds luck: m_rate 5000 gives 50%; with lucky
        /// 30 and luckPercent 100 the bonus is 30*100/10000 = 0.3, shown as 50.3%. The total is
        /// capped at 100 and "0.##" drops trailing zeros.
        /// </summary>
        void OnChangeLuckyValue(int value)
        {
            intensify_Lucky_value = value;
            //当前强化等级
            int curIntensifyLevel = Util.BaseManager<EquipIntensifyManager>.Instance.GetIntensifyLevel(selectEquipPosType);
            //当前强化数据
            IntensifyDef curIntensitfyDef = Util.EquipIntensifyUtils.Instance.GetIntensifyDef(curIntensifyLevel);
            // A missing level entry blanks the rate instead of throwing.
            if (curIntensitfyDef != null)
            {
                // m_rate is divided by 100, so the table stores rates in hundredths of a percent.
                double successRate = curIntensitfyDef.m_rate/100f;
                if(intensify_Lucky_value==0)
                {
                    intensifyPanel.textsuccRate.text = successRate.ToString("0.##")+"%";
                }
                else
                {
                    float add = ((float)intensify_Lucky_value * luckPercent) / 10000f;
                    intensifyPanel.textsuccRate.text = (successRate + add > 100 ? 100 : (successRate + add)).ToString("0.##") + "%";
                }
            }
            else
            {
                intensifyPanel.textsuccRate.text = string.Empty;
            }
        }
        #endregion

        #region 重铸部分

        /// <summary>
        /// Wires the recast tab once: send is visible with its disabled sprite, and save and
        /// continue stay hidden until a reroll result exists.
        /// </summary>
        void UpdateRecastInfo()
        {
            SetBtnState(recastEquip.btnSend, false);
            recastEquip.btnSend.gameObject.SetActive(true);
            recastEquip.btnContinue.gameObject.SetActive(false);
            recastEquip.btnSave.gameObject.SetActive(false);

            textRecommend.gameObject.SetActive(false);
            recastEquip.attrTo.gameObject.SetActive(false);
            recastEquip.fightToAttr.gameObject.SetActive(false);

            recastEquip.btnSend.onClick.AddListener(OnClickRecast);
            recastEquip.btnContinue.onClick.AddListener(OnClickRecastContinue);
            recastEquip.btnSave.onClick.AddListener(OnClickRecastSave);
        }

        /// <summary>
        /// Recast reply for the selected item: it shows the banner for 5 seconds, switches to
        /// save/continue, and draws the unsaved attributes with the reply effect and their power
        /// against the saved power.
        /// </summary>
        void UpdateEquipmentRecast(EquipmentRecastResponse msg)
        {
            // A reply for another item, such as one selected after the request was sent, is
            // ignored.
            if (curEquipid != msg.itemId)
            {
                return;
            }

            recastSuccess.SetActive(false);
            // Earlier timer actions are stopped before the new hide is scheduled, so an older
            // timer cannot cut the banner short.
            Helper.StopTimerAction();
            recastSuccess.SetActive(true);
            Helper.AddTimerAction(5f, () =>
            {
                recastSuccess.SetActive(false);
            });

            recastEquip.btnSend.gameObject.SetActive(false);
            recastEquip.btnContinue.gameObject.SetActive(true);
            recastEquip.btnSave.gameObject.SetActive(true);
            recastEquip.intro.SetActive(false);

            SetRecastToAttrs(msg.additiveAttrNotSave, true);
            int fightNum = Util.FightUtils.Instance.GetAddiAttrsFight(msg.additiveAttrNotSave);
            SetToFightAttr(fightNum);
        }

        /// <summary>
        /// After a save the tab returns to send-only, and the current side is redrawn from the
        /// reply's modelId, which now holds the saved attributes.
        /// </summary>
        void UpdateEquipmentRecastSave(EquipmentRecastSaveResponse msg)
        {
            if (curEquipid != msg.itemId)
            {
                return;
            }


            // Rewrites the same value the guard above has just matched.
            curEquipid = msg.itemId;

            recastEquip.btnSend.gameObject.SetActive(true);
            recastEquip.btnContinue.gameObject.SetActive(false);
            recastEquip.btnSave.gameObject.SetActive(false);
            recastEquip.attrTo.gameObject.SetActive(false);
            recastEquip.fightToAttr.gameObject.SetActive(false);

            SetRecastFromProperty(msg.modelId);
        }

        /// <summary>
        /// Sends a recast only with an item selected and with both the item cost and the currency
        /// cost met; otherwise a tip names whichever check failed first, items before currency.
        /// </summary>
        void OnClickRecast()
        {
            if (curEquipid > 0)
            {
                long have, cost;
                int curencyId;
                // CheckAllCost is called while curEquipType is Recast, so it reads the cost tiers
                // in global config entry 21.
                if (CheckAllCost(curConfigid) && CheckHaveCurrency(out have, out cost, out curencyId))
                {
                    Util.BaseManager<EquipSlotManager>.instance.ReqEquipRecast(curEquipid);
                }
                else if (!CheckAllCost(curConfigid))
                {
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010011));
                }
                else
                {
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010012));
                }

            }
            else
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010013));
            }
        }

        /// <summary>
        /// Confirms before saving. curEquipid is checked again in the callback because the
        /// selection can change while the dialog is open.
        /// </summary>
        void OnClickRecastSave()
        {
            UITipsPanel.DoSimple(Helper.GetLanguage(50010014), true, (bTrue) =>
            { if (curEquipid > 0) { Util.BaseManager<EquipSlotManager>.instance.ReqEquipRecastSave(curEquipid); } }, null);
        }

        /// <summary>
        /// Rerolls again without saving. If the unsaved attributes have more power than the saved
        /// ones and the warning is not being skipped, a confirm dialog asks first, and both dialog
        /// callbacks store the dialog toggle into isSkipTipsRecast.
        /// </summary>
        void OnClickRecastContinue()
        {
            if (curEquipid > 0)
            {
                int haveNum, costNum, costid;
                long have, cost;
                int curencyId;
                // This uses the int overload of CheckHaveCost, which picks the tier by
                // locked-attribute count.
                if (CheckHaveCost(curConfigid, out haveNum, out costNum, out costid) && CheckHaveCurrency(out have, out cost, out curencyId))
                {
                    Item saveEquip = null;
                    // The item is fetched by id from the bag, or by curEquipPart from the slots,
                    // to compare saved and unsaved power.
                    if (curEquipShow == EquipShow.Un_Equipped)
                    {
                        saveEquip = Util.BaseManager<ItemBagPack>.instance.FindItem(curEquipid);
                    }
                    else
                    {

                        saveEquip = Util.BaseManager<EquipSlotManager>.instance.GetEquip((int)curEquipPart);
                    }

                    int curFight = Util.FightUtils.Instance.GetAddiAttrsFight(saveEquip.addiAttr);
                    int notSaveFight = Util.FightUtils.Instance.GetAddiAttrsFight(saveEquip.addiAttrNotSave);
                    if (!isSkipTipsRecast && notSaveFight > curFight)
                    {
                        UITipsPanel.DoDoubleToggle(Helper.GetLanguage(50010015), (bTrue) =>
                        { isSkipTipsRecast = bTrue; Util.BaseManager<EquipSlotManager>.instance.ReqEquipRecast(curEquipid); },
                        (bTrue) => { isSkipTipsRecast = bTrue; }, Helper.GetLanguage(60000038), Helper.GetLanguage(50020001));
                    }
                    else
                    {
                        Util.BaseManager<EquipSlotManager>.instance.ReqEquipRecast(curEquipid);
                    }
                }
                else if (!CheckHaveCost(curConfigid, out haveNum, out costNum, out costid))
                {
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010011));
                }
                else
                {
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010012));
                }
            }
        }

        /// <summary>
        /// Draws the current side of the recast tab for a config id; 0 leaves the view untouched.
        /// The cost must be drawn before the currency line because SetRecastCurrency re-checks the
        /// item cost.
        /// </summary>
        void SetRecastFromProperty(int id)
        {
            if (id == 0)
            {
                return;
            }

            SetRecastCurEquip(id);
            UpdateRecastCost();
            SetRecastCurrency(id);
            SetFromFightAttr(id);
            SetRecastFromAttrs(id);
        }

        /// <summary>
        /// A lock change only changes the cost tier, so only the cost slots are redrawn.
        /// </summary>
        void UpdateRecastLock(EquipmentRecastLockResponse response)
        {
            if (curEquipid != response.itemId)
            {
                return;
            }          

            UpdateRecastCost();
        }

        /// <summary>
        /// The recast cost tier is picked by how many additive attributes are locked, capped at 3,
        /// from the ';' list in global config entry 21. Example: two locks pick costs[2]; five
        /// locks still pick costs[3], so the list needs at least four entries.
        /// </summary>
        void UpdateRecastCost()
        {
            //消耗
            string[] costs = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(21).m_value.Split(';');

            string str;

            Item equip = null;

            if (curEquipShow == EquipShow.Un_Equipped)
            {
                equip = Util.BaseManager<ItemBagPack>.instance.FindItem(curEquipid);
            }
            else
            {
                equip = Util.BaseManager<EquipSlotManager>.instance.GetEquip((int)curEquipPart);
            }

            int num = 0;
            if (equip != null)
            {
                foreach (AdditiveAttr attr in equip.addiAttr)
                {
                    if (attr.isLock == 1)
                    {
                        num += 1;
                    }
                }
            }
            if (num > 3)
            {
                num = 3;
            }
            str = costs[num];

            Transform trans = recastEquip.costParent;
            int childCount = trans.childCount;

            // Only the first cost slot is used for recast; every other slot under costParent is
            // hidden.
            for (int i = 0; i < childCount; i++)
            {
                if (i < 1)
                {
                    recastEquip.costItem[i].gameObject.SetActive(true);
                    SetRecastCost(i, str);
                }
                else
                {
                    recastEquip.costItem[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Clears the recast view when there is nothing to select. curConfigid 0 stops later
        /// currency refreshes, and the first-tier cost stays visible as a preview.
        /// </summary>
        void ResetRecastAttrs()
        {
            curConfigid = 0;
            recastEquip.attrFrom.SetActive(false);
            recastEquip.attrTo.SetActive(false);
            recastEquip.fightFromAttr.gameObject.SetActive(false);
            recastEquip.fightToAttr.gameObject.SetActive(false);
            recastEquip.btnContinue.gameObject.SetActive(false);
            recastEquip.btnSave.gameObject.SetActive(false);
            recastEquip.btnSend.gameObject.SetActive(false);

            string str = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(21).m_value.Split(';')[0];
            SetRecastCost(0, str);

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                ItemBagPack.GetItemQualityRes(0), (sprite) => { recastEquip.icon.sprite = sprite; });
        }

        /// <summary>
        /// Rebuilds the current additive attribute rows with lock toggles. If unsaved results exist
        /// it also shows save/continue and the unsaved side with its power, as after a fresh
        /// reroll.
        /// </summary>
        void SetRecastFromAttrs(int id)
        {
            List<Transform> children = Helper.GetChildTransform(recastEquip.attrFrom.transform);
            foreach (Transform child in children)
            {
                Destroy(child.gameObject);
            }
            children.Clear();

            // The children list is built before this point, so the rows added below are not in it.
            recastEquip.attrFrom.SetActive(true);

            Item item;

            if (curEquipShow == EquipShow.Un_Equipped)
            {
                item = Util.BaseManager<ItemBagPack>.instance.FindItem(curEquipid);
            }
            else
            {
                item = Util.BaseManager<EquipSlotManager>.instance.GetEquip((int)curEquipPart);
            }

            if (item != null)
            {
                if (item.addiAttrNotSave.Count > 0)
                {
                    recastEquip.btnContinue.gameObject.SetActive(true);
                    recastEquip.btnSave.gameObject.SetActive(true);
                    recastEquip.btnSend.gameObject.SetActive(false);
                    recastEquip.intro.SetActive(false);

                    SetRecastToAttrs(item.addiAttrNotSave, false);
                    int fightNum = Util.FightUtils.Instance.GetAddiAttrsFight(item.addiAttrNotSave);
                    SetToFightAttr(fightNum);
                }
                else
                {
                    textRecommend.gameObject.SetActive(false);
                }

                // The lock count, capped at 3, decides below which toggles may be offered.
                int lockNum = 0;
                for (int i = 0; i < item.addiAttr.Count; ++i)
                {
                    AdditiveAttr attr = item.addiAttr[i];
                    if (attr.isLock == 1)
                    {
                        lockNum += 1;
                    }
                }
                if (lockNum > 3)
                {
                    lockNum = 3;
                }

                // Each row is placed 40 units lower than the previous: i 0 at -40, i 2 at -120.
                for (int i = 0; i < item.addiAttr.Count; ++i)
                {
                    int tempI = i;
                    AdditiveAttr attr = item.addiAttr[i];

                    GameObject recastItem = GameObject.Instantiate(recastEquip.attrItem);
                    recastItem.SetActive(true);
                    recastItem.transform.SetParent(recastEquip.attrFrom.transform);
                    recastItem.transform.localScale = new Vector3(1, 1, 1);
                    recastItem.transform.localPosition = new Vector3(0, -40 * (i + 1), 0);

                    // Fill is value over maximum, so 30 of 120 fills a quarter of the bar.
                    float fillValue = attr.attrValue * 1.0f / attr.attrMaxValue;

                    recastItem.transform.Find("Progress").GetComponent<Image>().fillAmount = fillValue;
                    // The attribute label's text id is 10010000 plus the attribute type.
                    int refId = 10010000 + (int)attr.type;
                    recastItem.transform.Find("Text").GetComponent<Text>().text = Util.Helper.GetLanguage(refId);
                    recastItem.transform.Find("ValueText").GetComponent<Text>().text = attr.attrValue.ToString();

                    Toggle toggle = recastItem.transform.Find("Toggle").GetComponent<Toggle>();


                    // When at most one unlocked attribute would remain, only locked toggles are
                    // shown, so the last free attribute cannot be locked. Example: four attributes
                    // with three locked leaves one free, and its toggle is hidden.
                    if (item.addiAttr.Count - lockNum <= 1)
                    {
                        toggle.gameObject.SetActive(attr.isLock == 1);
                    }
                    else
                    {
                        toggle.gameObject.SetActive(true);
                    }
                    // isOn is set before the listener is attached, so building the row does not
                    // send a lock request.
                    toggle.isOn = attr.isLock == 1;
                    toggle.onValueChanged.AddListener((value) =>
                    {
                        // The lock is applied to the local item first, so the rebuilt rows and the
                        // new cost tier reflect it before the server replies.
                        item.addiAttr[tempI].isLock = value ? 1 : 0;

                        this.SetRecastFromAttrs(id);
                        this.UpdateRecastCost();

                        // The request carries the attribute's position in addiAttr, captured per
                        // row.
                        Util.BaseManager<EquipSlotManager>.instance.ReqEquipRecastLock(value ? 1 : 0, item.ID, tempI);
                    });
                }
            }
        }

        /// <summary>
        /// Shows the recast preview for a config id: intro and current side on, with quality and
        /// icon loaded asynchronously from the goods table.
        /// </summary>
        void SetRecastCurEquip(int id)
        {
            recastEquip.intro.SetActive(true);
            recastEquip.attrFrom.SetActive(true);
            recastEquip.quility.gameObject.SetActive(true);

            GoodsDef goodsDef = (Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(id));

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                ItemBagPack.GetItemQualityRes(goodsDef.m_quality), (sprite) => { recastEquip.quility.sprite = sprite; });
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                goodsDef.m_icon, (sprite) => { recastEquip.icon.sprite = sprite; });
        }

        /// <summary>
        /// Fills cost slot index from a cost string: red owned count, add icon and grey icon when
        /// short; plain text and white icon otherwise. Clicking opens item tips only if the player
        /// owns one.
        /// </summary>
        void SetRecastCost(int index, string str)
        {
            GameObject imageAdd = recastEquip.costItem[index].transform.Find("ImageAdd").gameObject;
            Image icon = recastEquip.costItem[index].transform.Find("ImageIcon").GetComponent<Image>();
            int haveNum = 0;
            int costNum = 0;
            int costid;
            // On the recast tab the string overload parses three fields and reads the id and count
            // from fields 1 and 2.
            if (!CheckHaveCost(str, out haveNum, out costNum, out costid))
            {
                recastEquip.costItem[index].transform.Find("Text").GetComponent<Text>().text = string.Format("<color=#ff0000>{0}</color>/{1}", haveNum.ToString(), costNum);

                imageAdd.SetActive(true);
                icon.color = UnityEngine.Color.gray;
            }
            else
            {
                imageAdd.SetActive(false);
                recastEquip.costItem[index].transform.Find("Text").GetComponent<Text>().text = string.Format("{0}/{1}", haveNum.ToString(), costNum);

                icon.color = UnityEngine.Color.white;
            }

            GoodsDef goodDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(costid);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                ItemBagPack.GetItemQualityRes(goodDef.m_quality), (sprite) => { recastEquip.costItem[index].GetComponent<Image>().sprite = sprite; }, true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                goodDef.m_icon, (sprite) => { icon.sprite = sprite; }, true);
            recastEquip.costItem[index].GetComponent<Button>().onClick.RemoveAllListeners();
            recastEquip.costItem[index].GetComponent<Button>().onClick.AddListener(() =>
            {
                Item item = BaseManager<ItemBagPack>.Instance.GetFirstItemByDefId(costid, Bag_Type.Bag);
                if (item != null)
                {
                    Vector2 pos = new Vector2(400, 0);
                    UIManager.Instance.ShowUI("ui_item_tips_panel", pos, item, false);
                }
            });
        }

        /// <summary>
        /// Shows the recast currency cost from global config entry 24 whenever it is zero or more,
        /// and uses the enabled sprite on send and continue only when both the item cost and the
        /// currency are met.
        /// </summary>
        void SetRecastCurrency(int id)
        {
            long have, cost;
            int currencyId;
            bRecastCurrency = CheckHaveCurrency(out have, out cost, out currencyId);

            if (cost >= 0)
            {
                recastEquip.currencyIcon.gameObject.SetActive(true);
                recastEquip.currencyIcon.transform.Find("TextGold").GetComponent<Text>().text = cost.ToString();

                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                    GameDefine.GetCurrencyIcon(currencyId), (sprite) => { recastEquip.currencyIcon.sprite = sprite; }, true);
            }
            else
            {
                recastEquip.currencyIcon.gameObject.SetActive(false);
            }

            if (CheckAllCost(id) && bRecastCurrency)
            {
                SetBtnState(recastEquip.btnSend, true);
                SetBtnState(recastEquip.btnContinue, true);
            }
            else
            {
                SetBtnState(recastEquip.btnSend, false);
                SetBtnState(recastEquip.btnContinue, false);
            }
        }

        /// <summary>
        /// Reads the recast currency cost from global config entry 24 as two fields, currency id
        /// then amount, and compares it with the owned amount of that currency.
        /// </summary>
        bool CheckHaveCurrency(out long have, out long cost, out int curencyid)
        {
            string str = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(24).m_value;
            List<int> consts = Util.BaseManager<EquipSlotManager>.instance.GetCostItem2(str);
            have = BaseManager<CurrencyManager>.instance.GetCurrencyByType(consts[0]);
            cost = consts[1];
            curencyid = consts[0];
            if (have >= cost)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Draws the rerolled additive attributes. Locked ones keep a checked, non-interactive
        /// toggle and unlocked ones hide it; isResponse turns on the row effect only for a fresh
        /// reply, not when redrawing a stored result.
        /// </summary>
        void SetRecastToAttrs(List<AdditiveAttr> addAttrNotSave, bool isResponse)
        {

            List<Transform> children = Helper.GetChildTransform(recastEquip.attrTo.transform);
            foreach (Transform child in children)
            {
                Destroy(child.gameObject);
            }
            children.Clear();

            recastEquip.attrTo.SetActive(true);

            Item item = null;
            if (curEquipShow == EquipShow.Un_Equipped)
            {
                item = Util.BaseManager<ItemBagPack>.instance.FindItem(curEquipid);
            }
            else
            {
                item = Util.BaseManager<EquipSlotManager>.instance.GetEquip((int)curEquipPart);
            }

            //判断该附加属性是否锁定
            if (item != null)
            {
                // Rows are drawn only when the selected item can still be found in the bag or
                // slot.
                for (int i = 0; i < addAttrNotSave.Count; ++i)
                {
                    AdditiveAttr attr = addAttrNotSave[i];
                    GameObject towItem = GameObject.Instantiate(recastEquip.attrItem);
                    towItem.SetActive(true);
                    towItem.transform.SetParent(recastEquip.attrTo.transform);
                    towItem.transform.localScale = new Vector3(1, 1, 1);

                    float value = attr.attrValue * 1.0f / attr.attrMaxValue;

                    towItem.transform.Find("Progress").GetComponent<Image>().fillAmount = value;
                    int refId = 10010000 + (int)attr.type;
                    towItem.transform.Find("Text").GetComponent<Text>().text = Util.Helper.GetLanguage(refId);
                    towItem.transform.Find("ValueText").GetComponent<Text>().text = attr.attrValue.ToString();

                    Toggle toggle = towItem.transform.Find("Toggle").GetComponent<Toggle>();
                    if (isResponse)
                    {
                        towItem.transform.Find("FX_ui_renwuliangtiao").gameObject.SetActive(true);
                    }
                    if (attr.isLock == 1)
                    {
                        toggle.isOn = true;
                        toggle.interactable = false;
                    }
                    else
                    {
                        toggle.gameObject.SetActive(false);
                    }
                }
            }
        }

        #endregion

        #region 宝石部分
        /// <summary>
        /// Refreshes the gem list for the part stored in JewelManager.
        /// </summary>
        private void UpdateBackPackItemsStone()
        {
            SetBackPackJewel((int)Util.BaseManager<JewelManager>.instance.curEqPart);
        }

        /// <summary>
        /// Wires the gem tab once: groove clicks and their red points keyed by groove index, part
        /// toggles with a name label and red points keyed by part index, then part 0 as the
        /// starting view. Each key group is cleared before it is re-added.
        /// </summary>
        private void UpdateJewelInfo()
        {
            var autoRedPointCheck = togglesPage[3].GetComponent<AutoRedPointCheck>();
            autoRedPointCheck.ClearContainsKeyRed(Equip_Stone_compound);
            for (int i = 0; i < jewelPos.Length; i++)
            {
                int index = i;
                jewelPos[i].GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    OnClickJewelGroove(index);
                });

                var image = jewelPos[i].transform.Find("RedPoint").gameObject;
                autoRedPointCheck.AddDynamicRed(image, Equip_Stone_compound + i);

            }

            autoRedPointCheck.ClearContainsKeyRed(Equip_Stone_Pos);

            for (int i = 0; i < slotPos.Length; i++)
            {
                int type = i;
                slotPos[i].GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool state)
                {
                    if (state)
                    {
                        OnSlotValueChange(type);
                    }
                    
                });

                GameObject redPoints = slotPos[i].transform.Find("ImageRedPoint").gameObject;
                var text = slotPos[i].transform.Find("TextSlotName").GetComponent<Text>();
                // Part label: the part's name, a middle dot, then a localized suffix.
                text.text = Util.SingleInstance.SingleInstance<StringMananger>.instance.s_parts_name[i] + "·" + Helper.GetLanguage(50010252);
                autoRedPointCheck.AddDynamicRed(redPoints.gameObject, Equip_Stone_Pos + i);
            }

            // OnSlotValueChange also sets curEqPart, so the list drawn just before it is redrawn
            // once curEqPart is 0.
            SetBackPackJewel(0);
            OnSlotValueChange(0);
            SetSelectJewelInlay(0);
        }

        /// <summary>
        /// For every part in the gem cache, shows a groove marker where a gem is placed and draws
        /// the slot's equipment thumbnail with a tips button, or hides the thumbnail for an empty
        /// slot. The cache's keys are used as slotPos indices.
        /// </summary>
        private void SetEquipShow()
        {
            foreach (var item in Util.BaseManager<JewelManager>.instance.jewelListDic)
            {
                //初始化 每个装备位置上已镶嵌宝石的数量
                foreach (var p in item.Value.modelidList)
                {
                    // Marker i follows modelidList[i], so grid i maps to the child Pos_(i+1).
                    for (int i = 0; i < item.Value.gridList.Count; i++)
                    {
                        if (item.Value.modelidList[i] > 0)
                        {
                            SetEqiupJewPos(item.Key, i, true);
                        }
                        else
                        {
                            SetEqiupJewPos(item.Key, i, false);
                        }
                    }
                }

                Item equip = BaseManager<EquipSlotManager>.Instance.GetEquip(item.Key);
                Image imageQuality = slotPos[item.Key].transform.Find("ImageQuality").GetComponent<Image>();
                if (equip != null)
                {
                    imageQuality.gameObject.SetActive(true);
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                            ItemBagPack.GetItemQualityRes(equip.m_defInfo.m_quality), (sprite) => { imageQuality.gameObject.GetComponent<Image>().sprite = sprite; }, true);
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                        equip.m_defInfo.m_icon, (sprite) => { imageQuality.transform.Find("ImageIcon").GetComponent<Image>().sprite = sprite; }, true);
                    Button button = imageQuality.GetComponent<Button>();
                    button.onClick.RemoveAllListeners();
                    UnityAction unityAction = () =>
                    {
                        Util.BaseManager<ItemBagPack>.Instance.curSelectItem = equip;

                        UIManager.Instance.ShowUI("ui_equip_tips2_panel", 1, equip);
                    };
                    button.onClick.AddListener(unityAction);
                }
                else
                {
                    imageQuality.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Applies an inlay reply to the gem cache and groove views: types 1, 2 and 4 place a gem,
        /// type 3 empties the grid. The grooves and gem list are then redrawn for the part
        /// currently shown, which may differ from the reply's part.
        /// </summary>
        private void UpdateJewelInlay(JewelInLayResponse msg)
        {
            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.宝石镶嵌);
            JewelInfoItem jewelInfoItem = null;
            switch (msg.type)
            {
                case 1:
                case 2:
                case 4: //成功镶嵌宝石
                    // A reply for a part with no cache entry changes nothing, but the views below
                    // still refresh.
                    if (Util.BaseManager<JewelManager>.instance.jewelListDic.TryGetValue((int)msg.equipPosType, out jewelInfoItem))
                    {
                        if (jewelInfoItem != null)
                        {
                            jewelInfoItem.gridList[msg.gridId] = msg.gridId;
                            jewelInfoItem.modelidList[msg.gridId] = msg.modelId;
                            jewelInfoItem.itemList[msg.gridId] = msg.itemId;               
                            SetJewelInlayPos(msg.gridId, msg.modelId);
                            SetEqiupJewPos((int)msg.equipPosType, msg.gridId, true);
                        }
                    }
                    break;
                case 3://移除宝石
                    if (Util.BaseManager<JewelManager>.instance.jewelListDic.TryGetValue((int)msg.equipPosType, out jewelInfoItem))
                    {
                        if (jewelInfoItem != null)
                        {
                            jewelInfoItem.gridList[msg.gridId] = msg.gridId;
                            jewelInfoItem.modelidList[msg.gridId] = 0;
                            SetJewelInlayPos(msg.gridId, 0);
                            SetEqiupJewPos((int)msg.equipPosType, msg.gridId, false);
                        }
                    }
                    break;
            }
            SetSelectJewelInlay((int)Util.BaseManager<JewelManager>.instance.curEqPart);
            SetBackPackJewel((int)Util.BaseManager<JewelManager>.instance.curEqPart);
        }

        /// <summary>
        /// A level-up reply raises a tip with the new gem's name, writes the new model id into the
        /// cache and redraws the groove, marker, grooves and list.
        /// </summary>
        private void UpdateJewelLevelUp(JewelUpResponse response)
        {
            string name = SingleInstance<GoodsDefManager>.Instance.GetDataByID(response.modelId).m_name;
            SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, string.Format(Helper.GetLanguage(1370012), name));
            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.宝石镶嵌);
            JewelInfoItem value = null;
            if (Util.BaseManager<JewelManager>.instance.jewelListDic.TryGetValue(response.equipPosType, out value))
            {
                if (value != null)
                {
                    value.gridList[response.gridId] = response.gridId;
                    value.modelidList[response.gridId] = response.modelId;
                    SetJewelInlayPos(response.gridId, response.modelId);
                    SetEqiupJewPos(response.equipPosType, response.gridId, true);
                }
            }

            SetSelectJewelInlay((int)Util.BaseManager<JewelManager>.instance.curEqPart);
            SetBackPackJewel((int)Util.BaseManager<JewelManager>.instance.curEqPart);
        }

        /// <summary>
        /// Grid index is zero-based while marker names start at 1, so grid 0 toggles
        /// ImagePos/Pos_1.
        /// </summary>
        void SetEqiupJewPos(int type, int index, bool bshow)
        {
            Transform trans = slotPos[type].transform.Find("ImagePos/Pos_" + (index + 1));
            trans.gameObject.SetActive(bshow);
        }

        /// <summary>
        /// Lists bag gems that fit the player's career and part type, ascending by config id. Rows
        /// are reused, new ones cloned from jewelItem, and surplus rows destroyed; each row's red
        /// point is keyed by gem item id.
        /// </summary>
        void SetBackPackJewel(int type)
        {

            curItemShow.Clear();
            var autoRedPointCheck = togglesPage[3].GetComponent<AutoRedPointCheck>();
            autoRedPointCheck.ClearContainsKeyRed(Equip_Stone_Item);
            List<Item> itemList = Util.BaseManager<ItemBagPack>.instance.FindItemByType(Item_MainType.JEWEL);
            foreach (Item item in itemList)
            {
                if (!Util.BaseManager<JewelManager>.instance.IsFitCareer(item.configID))
                {
                    continue;
                }
                bool value = Util.BaseManager<JewelManager>.instance.MatchJewInlayPos(type, item.configID);
                if (value)
                {
                    curItemShow.Add(item);
                }
            }

            // Sorting keeps row order stable across refreshes, and it puts lower config ids first.
            curItemShow.Sort((Item x, Item y) => { return x.configID.CompareTo(y.configID); });
            int count = jewelParent.transform.childCount;
            //创建新的选项
            if (curItemShow.Count > count)
            {

                for (int i = 0; i < curItemShow.Count; i++)
                {
                    if (i < count)
                    {
                        SetJewelItem(jewelParent.transform.GetChild(i), curItemShow[i], autoRedPointCheck);
                    }
                    else
                    {
                        //创建新的选项
                        var child = GameObject.Instantiate(jewelItem);
                        child.SetActive(true);
                        child.transform.SetParent(jewelParent.transform);
                        child.transform.localScale = new Vector3(1, 1, 1);
                        SetJewelItem(child.transform, curItemShow[i], autoRedPointCheck);
                    }
                }
            }
            else
            {

                // Destroy is deferred until the end of the frame, so childCount stays the same
                // while this loop runs and every surplus row is reached.
                for (int i = 0; i < jewelParent.transform.childCount; i++)
                {
                    if (i < curItemShow.Count)
                    {
                        SetJewelItem(jewelParent.transform.GetChild(i), curItemShow[i], autoRedPointCheck);
                    }
                    else
                    {
                        Destroy(jewelParent.transform.GetChild(i).gameObject);
                    }
                }
            }

            // The empty tip shows when no gem fits.
            if (curItemShow.Count > 0)
            {
                tipObj.SetActive(false);
            }
            else
            {
                tipObj.SetActive(true);
            }
            Util.BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Equip_Stone);

        }

        /// <summary>
        /// Draws one gem row. Attribute strings are "type_value", e.g. "3_50" shows the name of
        /// type 3 then "+50". The button replaces (type 1) when this gem's level is above the
        /// lowest placed gem's level and no open empty groove exists; otherwise it inlays (type 0),
        /// and is hidden when the next groove is level-locked or the part cannot take a gem.
        /// </summary>
        void SetJewelItem(Transform _tf, Item _item,AutoRedPointCheck autoRedPointCheck)
        {
            Text textName = _tf.transform.Find("TextName").GetComponent<Text>();
            textName.text = string.Concat(EquipRefineUtils.Instance.GetEquipRefineName(_item.refineLevel), _item.m_defInfo.m_name);
            textName.color = ItemBagPack.GetItemQualityColor(_item.m_defInfo.m_quality);
            _tf.transform.Find("TextNum").GetComponent<Text>().text = _item.number.ToString();
            Text attritext = _tf.transform.Find("AttributeText").GetComponent<Text>();
            string[] values = Util.BaseManager<JewelManager>.Instance.GetAttributeByType(_item.configID);
            StringBuilder sb = new StringBuilder();
            foreach (var item in values)
            {
                string[] tempStr = item.Split('_');
                int attrType;
                int.TryParse(tempStr[0], out attrType);
                string name = Util.BaseManager<JewelManager>.instance.GetAttributeNameByType(attrType);
                sb.Append(name + "+" + tempStr[1] + "  ");
            }
            attritext.text = sb.ToString();
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                    ItemBagPack.GetItemQualityRes(_item.m_defInfo.m_quality), (sprite) => { _tf.Find("ImageQuality").GetComponent<Image>().sprite = sprite; }, true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                _item.m_defInfo.m_icon, (sprite) => { _tf.Find("ImageQuality/ImageIcon").GetComponent<Image>().sprite = sprite; }, true);
            Button imagebutton = _tf.Find("ImageQuality/ImageIcon").GetComponent<Button>();

            GameObject reidPoints = _tf.Find("RedPoint").gameObject;
            autoRedPointCheck.AddDynamicRed(reidPoints, Equip_Stone_Item + _item.ID);

            imagebutton.onClick.RemoveAllListeners();
            imagebutton.onClick.AddListener(() =>
            {
                UIItemSimpleTips.Show(_item.m_defInfo.m_id);
            });

            Button add = _tf.Find("ButtonInlay").GetComponent<Button>();
            add.onClick.RemoveAllListeners();

            // The gem's level comes from the gem level table by config id, and it is compared with
            // the lowest placed level below.
            int level = SingleInstance<Jewel_upDefManager>.instance.GetDataByID(_item.configID).m_level;
            int minlevel = GetJewelItemMinLevel();
            int type = 0;
            if (minlevel != 0 && level > minlevel)
            {
                type = 1;
                _tf.Find("ButtonInlay/Text").GetComponent<Text>().text = Helper.GetLanguage(50010016);

            }
            else
            {
                type = 0;
                _tf.Find("ButtonInlay/Text").GetComponent<Text>().text = Helper.GetLanguage(50010017);
            }

            add.onClick.AddListener(() =>
            {
                OnClickJewelInlay(_item.configID, _item.ID, type);
            });

            int index = Util.BaseManager<JewelManager>.instance.GetCurJewelInlayIndex((int)Util.BaseManager<JewelManager>.instance.curEqPart);
            int levelLimit = Util.BaseManager<JewelManager>.Instance.GetJewelLevelLimit((int)Util.BaseManager<JewelManager>.instance.curEqPart, index);

            // Only the inlay button is hidden by these checks; a replace button always stays
            // visible.
            if (type == 0 && Util.BaseManager<JewelManager>.Instance.CheckIsLevelLimit(levelLimit))
            {
                add.gameObject.SetActive(false);
            }
            else if (type == 0 && !Util.BaseManager<JewelManager>.instance.CheckCanJewelInlay((int)Util.BaseManager<JewelManager>.instance.curEqPart))
            {
                add.gameObject.SetActive(false);
            }
            else
            {
                add.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Returns 0 when any groove is neither locked nor filled, meaning there is a free groove.
        /// Otherwise it returns the lowest level among placed gems, e.g. 3, 1 and 2 give 1. The
        /// groove check reads activeInHierarchy, so it depends on the groove widgets
        /// SetSelectJewelInlay last drew.
        /// </summary>
        int GetJewelItemMinLevel()
        {

            int level = 0;

            for (int i = 0; i < jewelPos.Length; i++)
            {
                GameObject imagelock = jewelPos[i].transform.Find("ImageLock").gameObject;
                Image imageQuality = jewelPos[i].transform.Find("ImageQuality").GetComponent<Image>();
                if (!imagelock.activeInHierarchy && !imageQuality.gameObject.activeInHierarchy)
                {
                    return level;
                }
            }

            // A part with no entry has no placed gems, so the level stays 0.
            if (!Util.BaseManager<JewelManager>.instance.jewelListDic.ContainsKey((int)Util.BaseManager<JewelManager>.instance.curEqPart))
            {
                // The part was already confirmed to have an entry, so indexing the dictionary
                // below cannot miss.
                return level;
            }
            List<int> jew = Util.BaseManager<JewelManager>.instance.jewelListDic[(int)Util.BaseManager<JewelManager>.instance.curEqPart].modelidList;
            foreach (var value in jew)
            {
                if (value != 0)
                {
                    Jewel_upDef jewelDef = SingleInstance<Jewel_upDefManager>.Instance.GetDataByID(value);
                    if (level == 0)
                    {
                        level = jewelDef.m_level;
                    }
                    else
                    {
                        if (jewelDef.m_level < level)
                        {
                            level = jewelDef.m_level;
                        }
                    }
                }
            }

            return level;
        }

        /// <summary>
        /// A click on a filled groove requests removal; a click on an empty, unlocked groove
        /// requests inlay only when a fitting gem is listed. A locked groove only shows a tip with
        /// its level.
        /// </summary>
        void OnClickJewelGroove(int index)
        {
            if (!Util.BaseManager<JewelManager>.instance.jewelListDic.ContainsKey((int)Util.BaseManager<JewelManager>.instance.curEqPart))
            {
                return;
            }

            int levelLimit = Util.BaseManager<JewelManager>.Instance.GetJewelLevelLimit((int)Util.BaseManager<JewelManager>.instance.curEqPart, index);
            if (Util.BaseManager<JewelManager>.Instance.CheckIsLevelLimit(levelLimit))
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, levelLimit + Helper.GetLanguage(50010018));
                return;
            }

            int modelId;
            long itemId = 0;
            // Both branches below send the same removal request for this groove's gem.
            if (CheckIsHaveJewInlay((int)Util.BaseManager<JewelManager>.instance.curEqPart, index, out modelId, out itemId))
            {
                string str = Util.SingleInstance.SingleInstance<JewelDefManager>.Instance.GetDataByID((int)Util.BaseManager<JewelManager>.instance.curEqPart).m_cost_tools;
                if (!string.IsNullOrEmpty(str))
                {
                    string[] tempStr = str.Split(',');
                    int itemid;
                    int.TryParse(tempStr[0], out itemid);
                    int num;
                    int.TryParse(tempStr[1], out num);
                    GoodsDef goodDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemid);
                    //请求拆卸
                    JewelInlayItem jewel = new JewelInlayItem();
                    jewel.type = JewInlayType.Remove_Jew;
                    jewel.gridid = index;
                    jewel.part = Util.BaseManager<JewelManager>.instance.curEqPart;
                    jewel.modelid = modelId;
                    jewel.itemid = itemId;
                    Util.BaseManager<JewelManager>.instance.RequestJewelInlay(jewel);
                }
                else
                {
                    //请求拆卸
                    JewelInlayItem jewel = new JewelInlayItem();
                    jewel.type = JewInlayType.Remove_Jew;
                    jewel.gridid = index;
                    jewel.part = Util.BaseManager<JewelManager>.instance.curEqPart;
                    jewel.modelid = modelId;
                    jewel.itemid = itemId;
                    Util.BaseManager<JewelManager>.instance.RequestJewelInlay(jewel);
                }
            }

            // modelId is 0 only when the groove was empty, so a removal and an inlay request are
            // never both sent from one click.
            if (modelId == 0) //请求镶嵌
            {
                if (CheckIsHaveJewel())
                {
                    JewelInlayItem jewel = new JewelInlayItem();
                    jewel.type = JewInlayType.Click_Groove;
                    jewel.gridid = index;
                    jewel.part = Util.BaseManager<JewelManager>.instance.curEqPart;
                    jewel.modelid = 0;
                    jewel.itemid = 0;
                    Util.BaseManager<JewelManager>.instance.RequestJewelInlay(jewel);
                }
            }
        }

        /// <summary>
        /// Type 0 inlays into the next groove and checks its level lock and whether the part can
        /// take a gem. Type 1 replaces, always targeting grid 0, with no checks here.
        /// </summary>
        void OnClickJewelInlay(int configid, long itemid, int type)
        {
            int index = Util.BaseManager<JewelManager>.instance.GetCurJewelInlayIndex((int)Util.BaseManager<JewelManager>.instance.curEqPart);
            int levelLimit = Util.BaseManager<JewelManager>.Instance.GetJewelLevelLimit((int)Util.BaseManager<JewelManager>.instance.curEqPart, index);
            if (type == 0 && Util.BaseManager<JewelManager>.Instance.CheckIsLevelLimit(levelLimit))
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, levelLimit + Helper.GetLanguage(50010018));
                return;
            }
            if (type == 0 && !Util.BaseManager<JewelManager>.instance.CheckCanJewelInlay((int)Util.BaseManager<JewelManager>.instance.curEqPart))
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010019));
                return;
            }


            JewelInlayItem jewel = new JewelInlayItem();
            if (type == 1)
            {
                jewel.type = JewInlayType.Replace_Jew;
                jewel.gridid = 0;
            }
            else
            {
                jewel.type = JewInlayType.Click_Jew;
                jewel.gridid = index;
            }
            jewel.part = Util.BaseManager<JewelManager>.instance.curEqPart;
            jewel.modelid = configid;
            jewel.itemid = itemid;
            Util.BaseManager<JewelManager>.instance.RequestJewelInlay(jewel);
        }

        /// <summary>
        /// curEqPart must be set before SetBackPackJewel, because SetJewelItem reads it to decide
        /// each row's button.
        /// </summary>
        void OnSlotValueChange(int value)
        {
            SetSelectJewelInlay(value);
            Util.BaseManager<JewelManager>.instance.curEqPart = (EquipPart)value;
            SetBackPackJewel(value);
        }

        /// <summary>
        /// Draws the three grooves of a part. Locked grooves show their level requirement; open
        /// ones point the add icon at a random quick-buy good and, if filled, show the gem and add
        /// its attributes to a per-type total. Example: "1_20" and "1_30" in two grooves show type
        /// 1 "+50".
        /// </summary>
        void SetSelectJewelInlay(int type)
        {

            //如果身上槽位上无装备 直接返回
            if (!Util.BaseManager<JewelManager>.instance.jewelListDic.ContainsKey(type))
            {
                // No cache entry means there is no equipment in that slot, so the total text is
                // cleared and the grooves are left as they were.
                totalAttri.text = string.Empty;
                return;
            }


            int jewelType = 0;

            Dictionary<int, int> attriDic = new Dictionary<int, int>();

            for (int i = 0; i < 3; i++)
            {
                int tempI = i;
                int level = Util.BaseManager<JewelManager>.Instance.GetJewelLevelLimit(type, i);
                Text textLevel = jewelPos[i].transform.Find("ImageBg/Level").GetComponent<Text>();
                GameObject lockimage = jewelPos[i].transform.Find("ImageLock").gameObject;
                GetWay add = jewelPos[i].transform.Find("ImageAdd").GetComponent<GetWay>();
                Image quality = jewelPos[i].transform.Find("ImageQuality").GetComponent<Image>();
                Button button = jewelPos[i].transform.Find("Button").GetComponent<Button>();

                // The model id is captured per groove, so each button opens the gem shown when it
                // was drawn.
                int mpdelid = Util.BaseManager<JewelManager>.instance.jewelListDic[type].modelidList[i];
                int gridid = Util.BaseManager<JewelManager>.instance.jewelListDic[type].gridList[i];

                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    // An empty groove only explains itself, with one message when locked and
                    // another when open; a filled groove opens the gem panel with its model id,
                    // the part and the groove index.
                    if (mpdelid == 0)
                    {
                        if (lockimage.gameObject.activeSelf)
                        {
                            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010020));
                        }
                        else
                        {
                            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010021));
                        }

                        return;
                    }
                    UIManager.Instance.ShowUI("ui_equip_stone_panel", mpdelid, type, tempI);
                });

                SetJewelInlayPos(i, mpdelid);

                int curjem;
                long itemid;
                bool value = CheckIsHaveJewInlay(type, i, out curjem, out itemid);
                SetEqiupJewPos(type, i, value);

                if (Util.BaseManager<JewelManager>.Instance.CheckIsLevelLimit(level))
                {
                    lockimage.SetActive(true);
                    add.gameObject.SetActive(false);
                    textLevel.text = level + Helper.GetLanguage(50020002);
                    quality.gameObject.SetActive(false);
                }
                else
                {
                    lockimage.SetActive(false);
                    add.gameObject.SetActive(true);
                    string strids = SingleInstance<JewelDefManager>.Instance.GetDataByID(type).m_quick_buy;
                    List<GoodsDef> goodsList = null;
                    List<int> goodsNumberList = null;
                    Helper.AwardStringToItemAndNum(strids, out goodsList, out goodsNumberList, '_');
                    if (goodsList == null || goodsList.Count == 0)//如果是null路径或者索引不正确
                    {
                        // A malformed quick-buy config is only logged and leaves the add icon's
                        // previous target.
                        Debug.Log("Jewel 表 m_quick_buy 配置错误");
                    }
                    else
                    {
                        System.Random rand = new System.Random();
                        // Next's upper bound is exclusive, so any index from 0 to Count-1 can be
                        // picked.
                        int index = rand.Next(0, goodsList.Count); //随机一个物品id
                        add.itemID = goodsList[index].m_id;
                    }
                    if (value)
                    {
                        add.gameObject.SetActive(false);
                        GoodsDef goodDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(curjem);

                        //计算宝石加成总属性 
                        string[] values = Util.BaseManager<JewelManager>.instance.GetAttributeByType(curjem);

                        // Attribute values of the same type from different grooves are added
                        // together.
                        foreach (var item in values)
                        {
                            string[] tempStr = item.Split('_');
                            int attritype;
                            int.TryParse(tempStr[0], out attritype);
                            int value2;
                            int.TryParse(tempStr[1], out value2);
                            if (attriDic.ContainsKey(attritype))
                            {
                                int currentnum = attriDic[attritype];
                                attriDic[attritype] = currentnum + value2;
                            }
                            else
                            {
                                attriDic.Add(attritype, value2);
                            }
                        }

                        textLevel.text = goodDef.m_name;
                        quality.gameObject.SetActive(true);

                        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                            ItemBagPack.GetItemQualityRes(goodDef.m_quality), (sprite) => { quality.sprite = sprite; }, true);
                        // Holds the subtype of the last filled groove drawn.
                        jewelType = goodDef.m_subType;
                    }
                    else
                    {
                        quality.gameObject.SetActive(false);
                        textLevel.text = string.Empty;
                    }
                }
            }

            if (attriDic.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (var item in attriDic)
                {
                    sb.AppendLine(Util.BaseManager<JewelManager>.instance.GetAttributeNameByType(item.Key) + " +" + item.Value);
                }
                totalAttri.text = sb.ToString();
            }
            else
            {
                totalAttri.text = string.Empty;
            }
        }

        /// <summary>
        /// Shows the gem icon for a grid, or hides it when the goods lookup returns null. The icon
        /// is switched on only in the load callback, so it stays as it was until the sprite
        /// arrives.
        /// </summary>
        void SetJewelInlayPos(int gridid, int modelid)
        {
            GoodsDef goodDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(modelid);
            Image icon = jewelPos[gridid].transform.Find("ImageIcon").GetComponent<Image>();
            if (goodDef != null)
            {
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                    goodDef.m_icon, (sprite) => { icon.gameObject.SetActive(true); icon.sprite = sprite; }, true);
            }
            else
            {
                icon.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Reads one groove from the gem cache. The part must be a key of jewelListDic and index
        /// within its lists, or the lookups throw.
        /// </summary>
        bool CheckIsHaveJewInlay(int type, int index, out int modelid, out long itemid)
        {
            List<int> list = Util.BaseManager<JewelManager>.instance.jewelListDic[type].modelidList;
            List<long> itemList = Util.BaseManager<JewelManager>.instance.jewelListDic[type].itemList;
            if (list[index] == 0)
            {
                modelid = 0;
                itemid = 0;
                return false;
            }
            modelid = list[index];
            itemid = itemList[index];
            return true;
        }

        bool CheckIsHaveJewel()
        {
            if (curItemShow.Count > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region 洗练部分
        /// <summary>
        /// Wires the wash tab once: send is visible with its disabled sprite, and save and continue
        /// are hidden until a result exists.
        /// </summary>
        private void UpdateWashInfo()
        {
            ShowWashItems(false);
            washEquip.btnSave.gameObject.SetActive(false);
            washEquip.btnContinue.gameObject.SetActive(false);
            washEquip.btnSend.onClick.AddListener(OnClickWash);
            washEquip.btnContinue.onClick.AddListener(OnClickWashContinue);
            washEquip.btnSave.onClick.AddListener(OnClickWashSave);
        }

        /// <summary>
        /// Shows or hides save and continue together and always puts the disabled sprite on send.
        /// </summary>
        void ShowWashItems(bool bshow)
        {
            SetBtnState(washEquip.btnSend, false);
            washEquip.btnSave.gameObject.SetActive(bshow);
            washEquip.btnContinue.gameObject.SetActive(bshow);//两个按钮的显示隐藏状态
        }

        /// <summary>
        /// Runs on bag changes and each showing: it redraws the visible equipment list, refreshes
        /// the current tab's list or red points, and for wash or recast with a selection redraws
        /// cost slots and currency.
        /// </summary>
        void UpdateBackPackItems()
        {
            switch (curEquipShow)
            {
                case EquipShow.Equipped:
                    SetEquipmentedInfo();
                    break;
                case EquipShow.Un_Equipped:
                    SetBackageEquipmentInfo();
                    break;
            }

            switch (curEquipType)
            {
                case EquipType.Intensify:
                    UpdateIntensifyItems();
                    Util.SingleInstance.SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.UpdatePoint, TrackPointType.C_Equip_Intensify);
                    break;
                case EquipType.PosClear:
                    Util.SingleInstance.SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.UpdatePoint, TrackPointType.C_Equip_Wash);
                    break;
                case EquipType.Recast:
                    Util.SingleInstance.SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.UpdatePoint, TrackPointType.C_Equip_Recast);
                    break;
                case EquipType.Stone:
                    UpdateBackPackItemsStone();
                    Util.BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Equip_Stone);
                    break;
                case EquipType.Refine:
                    Util.SingleInstance.SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.UpdatePoint, TrackPointType.C_Equip_Refine);
                    break;
                case EquipType.Polish:
                    Util.SingleInstance.SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.UpdatePoint, TrackPointType.C_Equip_Polish);
                    break;
                case EquipType.Inherit:
                    UpdateIntensifyItems();
                    UpdateIntensifyRightPanel();
                    break;
            }

            // Cost redraw is skipped with no selection, because every cost lookup needs a config
            // id.
            if (curConfigid > 0)
            {
                if (curEquipType == EquipType.PosClear)
                {
                    string str = string.Empty;
                    str = Util.SingleInstance.SingleInstance<Equip_base_attributeDefManager>.instance.GetDataByID(curConfigid).m_clear_stuff;
                    var strs = str.Split(';');
                    Transform trans = washEquip.costParent;
                    int childCount = trans.childCount;

                    // One wash cost slot per ';' entry of the item's clear_stuff; extra slots are
                    // hidden and extra entries ignored.
                    for (int i = 0; i < childCount; i++)
                    {
                        if (i < strs.Length)
                        {
                            washEquip.costItem[i].gameObject.SetActive(true);
                            SetCost(i, strs[i]);
                        }
                        else
                        {
                            washEquip.costItem[i].gameObject.SetActive(false);
                        }
                    }
                    SetWashCurrency(curConfigid);
                }
                else if (curEquipType == EquipType.Recast)
                {
                    //消耗
                    string[] costs = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(21).m_value.Split(';');

                    string str;

                    Item equip = null;

                    if (curEquipShow == EquipShow.Un_Equipped)
                    {
                        equip = Util.BaseManager<ItemBagPack>.instance.FindItem(curEquipid);
                    }
                    else
                    {
                        equip = Util.BaseManager<EquipSlotManager>.instance.GetEquip((int)curEquipPart);
                    }

                    int num = 0;
                    if (equip != null)
                    {
                        foreach (AdditiveAttr attr in equip.addiAttr)
                        {
                            if (attr.isLock == 1)
                            {
                                num += 1;
                            }
                        }
                    }
                    // The recast tier follows the locked-attribute count, the same rule
                    // UpdateRecastCost uses.
                    str = costs[num];

                    Transform trans = recastEquip.costParent;
                    int childCount = trans.childCount;

                    for (int i = 0; i < childCount; i++)
                    {
                        if (i < 1)
                        {
                            recastEquip.costItem[i].gameObject.SetActive(true);
                            SetRecastCost(i, str);
                        }
                        else
                        {
                            recastEquip.costItem[i].gameObject.SetActive(false);
                        }
                    }
                    SetRecastCurrency(curConfigid);
                }
            }
        }

        /// <summary>
        /// Wash reply for the selected item: 5-second banner, save/continue buttons, and the
        /// unsaved base attributes with reply effects and their power against the saved power.
        /// </summary>
        void UpdateEquipmentWash(EquipmentClearResponse msg)
        {
            if (curEquipid != msg.itemId)
            {
                return;
            }
            washSuccess.SetActive(false);
            Helper.StopTimerAction();
            washSuccess.SetActive(true);
            Helper.AddTimerAction(5f, () =>
            {
                washSuccess.SetActive(false);
            });

            curEquipid = msg.itemId;
            washEquip.btnSend.gameObject.SetActive(false);
            washEquip.btnContinue.gameObject.SetActive(true);
            washEquip.btnSave.gameObject.SetActive(true);
            washEquip.intro.SetActive(false);

            SetWashToAttrs(msg.baseAttrNotSave, true);
            int fightNum = Util.FightUtils.Instance.GetBaseAttrsFight(msg.baseAttrNotSave);
            SetToFightAttr(fightNum);
        }

        /// <summary>
        /// After a wash save the tab returns to send-only and redraws from the reply's modelId.
        /// </summary>
        void UpdateEquipmentWashSave(EquipmentClearSaveResponse msg)
        {
            if (curEquipid != msg.itemId)
            {
                return;
            }

            curEquipid = msg.itemId;

            washEquip.btnSend.gameObject.SetActive(true);
            washEquip.btnContinue.gameObject.SetActive(false);
            washEquip.btnSave.gameObject.SetActive(false);
            washEquip.fightToAttr.gameObject.SetActive(false);
            washEquip.attrTo.gameObject.SetActive(false);

            SetWashFromProperty(msg.modelId);
        }

        /// <summary>
        /// Stores the clicked item as the selection; type is the slot index for equipped rows and 0
        /// for bag rows. The wash and recast tabs reset to send-only and redraw; other tabs only
        /// store.
        /// </summary>
        void OnClickEquipItem(long id, int configid, int type = 0)
        {
            curEquipid = id;
            curEquipPart = (EquipPart)type;
            curConfigid = configid;
            switch (curEquipType)
            {
                case EquipType.PosClear:
                    washEquip.tip.gameObject.SetActive(false);
                    washEquip.btnContinue.gameObject.SetActive(false);
                    washEquip.btnSave.gameObject.SetActive(false);
                    washEquip.btnSend.gameObject.SetActive(true);
                    washEquip.fightToAttr.gameObject.SetActive(false);
                    washEquip.attrTo.SetActive(false);

                    SetWashFromProperty(configid);
                    break;
                case EquipType.Recast:
                    recastEquip.tip.gameObject.SetActive(false);
                    recastEquip.btnContinue.gameObject.SetActive(false);
                    recastEquip.btnSave.gameObject.SetActive(false);
                    recastEquip.btnSend.gameObject.SetActive(true);
                    recastEquip.attrTo.SetActive(false);
                    recastEquip.fightToAttr.gameObject.SetActive(false);

                    SetRecastFromProperty(configid);
                    break;
            }
        }


        /// <summary>
        /// Sends a wash when an item is selected and both the clear_stuff item cost and the
        /// clear_currency cost are met; otherwise a tip names the first failure, items before
        /// currency.
        /// </summary>
        void OnClickWash()
        {
            if (curEquipid > 0)
            {
                long have, cost;
                int curencyId;
                if (CheckAllCost(curConfigid) && CheckWashHaveCurrency(curConfigid, out have, out cost, out curencyId))
                {
                    Util.BaseManager<EquipSlotManager>.instance.ReqEquipWash(curEquipid);
                }
                else if (!CheckAllCost(curConfigid))
                {
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010022));
                }
                else
                {
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010012));
                }
            }
            else
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010023));
            }
        }

        void OnClickWashSave()
        {
            // The confirm dialog's callback re-checks the selection before saving the wash result.
            UITipsPanel.DoSimple(Helper.GetLanguage(50010014), true, (bTrue) => { if (curEquipid > 0) { Util.BaseManager<EquipSlotManager>.instance.ReqEquipWashSave(curEquipid); } }, null);
        }

        /// <summary>
        /// Washes again without saving, with a confirm dialog first when the unsaved base
        /// attributes have more power than the saved ones and isSkipTipsWash is false.
        /// </summary>
        void OnClickWashContinue()
        {
            if (curEquipid > 0)
            {
                long have, cost;
                int curencyId;
                if (CheckAllCost(curConfigid) && CheckWashHaveCurrency(curConfigid, out have, out cost, out curencyId))
                {
                    Item saveEquip = null;
                    if (curEquipShow == EquipShow.Un_Equipped)
                    {
                        saveEquip = Util.BaseManager<ItemBagPack>.instance.FindItem(curEquipid);
                    }
                    else
                    {

                        saveEquip = Util.BaseManager<EquipSlotManager>.instance.GetEquip((int)curEquipPart);
                    }

                    int curFight = Util.FightUtils.Instance.GetBaseAttrsFight(saveEquip.baseAttr);
                    int notSaveFight = Util.FightUtils.Instance.GetBaseAttrsFight(saveEquip.baseAttrNotSave);
                    if (!isSkipTipsWash && notSaveFight > curFight)
                    {
                        UITipsPanel.DoDoubleToggle(Helper.GetLanguage(50010024), (bTrue) =>
                        { isSkipTipsWash = bTrue; Util.BaseManager<EquipSlotManager>.instance.ReqEquipWash(curEquipid); },
                        (bTrue) => { isSkipTipsWash = bTrue; }, Helper.GetLanguage(60000036), Helper.GetLanguage(50020001));
                    }
                    else
                    {
                        Util.BaseManager<EquipSlotManager>.instance.ReqEquipWash(curEquipid);
                    }
                }
                else if (!CheckAllCost(curConfigid))
                {
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010022));
                }
                else
                {
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010012));
                }
            }
        }

        /// <summary>
        /// Draws the wash tab for a config id greater than 0: preview, one cost slot per
        /// clear_stuff entry, the currency line, the saved power and the attribute rows.
        /// </summary>
        void SetWashFromProperty(int id)
        {
            if (id > 0)
            {
                SetCurEquip(id);

                string cost = string.Empty;
                cost = Util.SingleInstance.SingleInstance<Equip_base_attributeDefManager>.instance.GetDataByID(id).m_clear_stuff;
                string[] costs = cost.Split(';');

                Transform trans = washEquip.costParent;
                int childCount = trans.childCount;

                for (int i = 0; i < childCount; i++)
                {
                    if (i < costs.Length)
                    {
                        washEquip.costItem[i].gameObject.SetActive(true);
                        SetCost(i, costs[i]);
                    }
                    else
                    {
                        washEquip.costItem[i].gameObject.SetActive(false);
                    }
                }
                SetWashCurrency(id);
                SetFromFightAttr(id);
                SetFromAttrs(id);

            }
        }

        /// <summary>
        /// Rebuilds the saved base attribute rows, and the unsaved side when one exists. With a
        /// two-value range from GetBaseAttrValue, fill is (value - min) / (max - min): range 10 to
        /// 50 and value 30 fill half the bar; without it the prefab's fill stays.
        /// </summary>
        void SetFromAttrs(int id)
        {
            List<Transform> children = Helper.GetChildTransform(washEquip.attrFrom.transform);
            foreach (Transform child in children)
            {
                Destroy(child.gameObject);
            }
            children.Clear();

            washEquip.attrFrom.SetActive(true);

            Item item = null;
            if (curEquipShow == EquipShow.Un_Equipped)
            {
                item = Util.BaseManager<ItemBagPack>.instance.FindItem(curEquipid);
            }
            else
            {
                item = Util.BaseManager<EquipSlotManager>.instance.GetEquip((int)curEquipPart);
            }
            if (item != null)
            {
                if (item.baseAttrNotSave.Count > 0)
                {
                    washEquip.btnContinue.gameObject.SetActive(true);
                    washEquip.btnSave.gameObject.SetActive(true);
                    washEquip.btnSend.gameObject.SetActive(false);
                    washEquip.intro.SetActive(false);

                    SetWashToAttrs(item.baseAttrNotSave, false);
                    int fightNum = Util.FightUtils.Instance.GetBaseAttrsFight(item.baseAttrNotSave);
                    SetToFightAttr(fightNum);
                }

                for (int i = 0; i < item.baseAttr.Count; ++i)
                {
                    GameObject fromItem = GameObject.Instantiate(washEquip.attrItem);
                    fromItem.SetActive(true);
                    fromItem.transform.SetParent(washEquip.attrFrom.transform);
                    fromItem.transform.localScale = new Vector3(1, 1, 1);
                    fromItem.transform.localPosition = new Vector3(0, -40 * (i + 1), 0);
                    List<int> values = Util.BaseManager<EquipSlotManager>.instance.GetBaseAttrValue(id, item.baseAttr[i]);
                    if (values.Count == 2)
                    {
                        float value = (item.baseAttr[i].attrValue * 1.0f - values[0]) / (values[1] - values[0]);
                        fromItem.transform.Find("Progress").GetComponent<Image>().fillAmount = value;
                    }
                    int refId = 10010000 + (int)item.baseAttr[i].type;
                    fromItem.transform.Find("Text").GetComponent<Text>().text = Util.Helper.GetLanguage(refId);
                    fromItem.transform.Find("ValueText").GetComponent<Text>().text = item.baseAttr[i].attrValue.ToString();
                }
            }
        }

        /// <summary>
        /// Wash counterpart of SetRecastCurEquip, drawing into the wash widgets.
        /// </summary>
        void SetCurEquip(int id)
        {
            washEquip.intro.SetActive(true);
            washEquip.attrFrom.SetActive(true);
            washEquip.quility.gameObject.SetActive(true);

            GoodsDef goodsDef = (Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(id));

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                ItemBagPack.GetItemQualityRes(goodsDef.m_quality), (sprite) => { washEquip.quility.sprite = sprite; });
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                goodsDef.m_icon, (sprite) => { washEquip.icon.sprite = sprite; });
        }

        /// <summary>
        /// Wash counterpart of SetRecastCost; on the wash tab the string is two fields, item id
        /// then count.
        /// </summary>
        void SetCost(int index, string str)
        {
            GameObject imageAdd = washEquip.costItem[index].transform.Find("ImageAdd").gameObject;
            Image icon = washEquip.costItem[index].transform.Find("ImageIcon").GetComponent<Image>();
            int haveNum = 0;
            int costNum = 0;
            int costid;
            if (!CheckHaveCost(str, out haveNum, out costNum, out costid))
            {
                washEquip.costItem[index].transform.Find("Text").GetComponent<Text>().text = string.Format("<color=#ff0000>{0}</color>/{1}", haveNum.ToString(), costNum);
                imageAdd.SetActive(true);
                icon.color = UnityEngine.Color.gray;
            }
            else
            {
                imageAdd.SetActive(false);
                washEquip.costItem[index].transform.Find("Text").GetComponent<Text>().text = string.Format("{0}/{1}", haveNum.ToString(), costNum);
                icon.color = UnityEngine.Color.white;
            }


            GoodsDef goodDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(costid);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                ItemBagPack.GetItemQualityRes(goodDef.m_quality), (sprite) => { washEquip.costItem[index].GetComponent<Image>().sprite = sprite; }, true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(

                goodDef.m_icon, (sprite) => { icon.sprite = sprite; }, true);
            washEquip.costItem[index].GetComponent<Button>().onClick.RemoveAllListeners();
            washEquip.costItem[index].GetComponent<Button>().onClick.AddListener(() =>
            {
                Item item = BaseManager<ItemBagPack>.Instance.GetFirstItemByDefId(costid, Bag_Type.Bag);
                if (item != null)
                {
                    Vector2 pos = new Vector2(400, 0);
                    UIManager.Instance.ShowUI("ui_item_tips_panel", pos, item, false);
                }
            });
        }

        /// <summary>
        /// Checks the item cost only. Wash reads the first clear_stuff entry (id, count); recast
        /// reads the tier picked by lock count from global config entry 21 (three fields, id and
        /// count in fields 1 and 2). Counts come from the bag only.
        /// </summary>
        bool CheckAllCost(int id)
        {
            string[] costs;
            if (curEquipType == EquipType.PosClear)
            {
                costs = Util.SingleInstance.SingleInstance<Equip_base_attributeDefManager>.instance.GetDataByID(id).m_clear_stuff.Split(';');
            }
            else
            {
                costs = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(21).m_value.Split(';');
            }

            Item item = null;
            if (curEquipShow == EquipShow.Un_Equipped)
            {
                item = Util.BaseManager<ItemBagPack>.instance.FindItem(curEquipid);
            }
            else
            {
                item = Util.BaseManager<EquipSlotManager>.instance.GetEquip((int)curEquipPart);
            }

            if (curEquipType == EquipType.PosClear)
            {
                string str = costs[0];
                List<int> consts = Util.BaseManager<EquipSlotManager>.instance.GetCostItem2(str);
                int curNum = Util.BaseManager<ItemBagPack>.instance.GetItemNumber(consts[0], Bag_Type.Bag);
                int needNum = consts[1];
                int itemid = consts[0];

                if (curNum < consts[1])
                {
                    return false;
                }
            }
            else
            {
                int num = 0;
                if (item != null)
                {
                    foreach (AdditiveAttr attr in item.addiAttr)
                    {
                        if (attr.isLock == 1)
                        {
                            num += 1;
                        }
                    }
                }
                // The recast tier here is the raw lock count, so config entry 21 needs an entry
                // for every count that can occur.
                string str = costs[num];

                List<int> consts = Util.BaseManager<EquipSlotManager>.instance.GetCostItem(str);
                int curNum = Util.BaseManager<ItemBagPack>.instance.GetItemNumber(consts[1], Bag_Type.Bag);
                int needNum = consts[2];
                int itemid = consts[1];

                if (curNum < consts[2])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the wash currency only when its cost is above 0, and uses the enabled sprite on
        /// send and continue only when both costs are met.
        /// </summary>
        void SetWashCurrency(int id)
        {
            long have, cost;
            int currencyId;
            bWashCurrency = CheckWashHaveCurrency(id, out have, out cost, out currencyId);
            if (cost > 0)
            {
                washEquip.currencyIcon.gameObject.SetActive(true);
                washEquip.currencyIcon.transform.Find("TextGold").GetComponent<Text>().text = cost.ToString();

                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                    GameDefine.GetCurrencyIcon(currencyId), (sprite) => { washEquip.currencyIcon.sprite = sprite; }, true);
            }
            else
            {
                washEquip.currencyIcon.gameObject.SetActive(false);
            }

            if (CheckAllCost(id) && bWashCurrency)
            {
                SetBtnState(washEquip.btnSend, true);
                SetBtnState(washEquip.btnContinue, true);
            }
            else
            {
                SetBtnState(washEquip.btnSend, false);
                SetBtnState(washEquip.btnContinue, false);
            }
        }

        /// <summary>
        /// Picks a cost string by locked-attribute count for either tab and parses it in the
        /// three-field format; recast continue is the only caller.
        /// </summary>
        bool CheckHaveCost(int id, out int haveNum, out int costNum, out int costid)
        {
            string[] costs;
            if (curEquipType == EquipType.PosClear)
            {
                costs = Util.SingleInstance.SingleInstance<Equip_base_attributeDefManager>.instance.GetDataByID(id).m_clear_stuff.Split(';');
            }
            else
            {
                costs = Util.SingleInstance.SingleInstance<GlobalDefManager>.Instance.GetDataByID(21).m_value.Split(';');
            }

            Item item = null;
            if (curEquipShow == EquipShow.Un_Equipped)
            {
                item = Util.BaseManager<ItemBagPack>.instance.FindItem(curEquipid);
            }
            else
            {
                item = Util.BaseManager<EquipSlotManager>.instance.GetEquip((int)curEquipPart);
            }

            int num = 0;
            if (item != null)
            {
                foreach (AdditiveAttr attr in item.addiAttr)
                {
                    if (attr.isLock == 1)
                    {
                        num += 1;
                    }
                }
            }
            string str = costs[num];

            List<int> consts = Util.BaseManager<EquipSlotManager>.instance.GetCostItem(str);
            haveNum = Util.BaseManager<ItemBagPack>.instance.GetItemNumber(consts[1], Bag_Type.Bag);
            costNum = consts[2];
            costid = consts[1];
            if (haveNum >= consts[2])
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Parses one cost string in the current tab's format: wash as "id,count", recast as three
        /// fields with the id and count in fields 1 and 2.
        /// </summary>
        bool CheckHaveCost(string str, out int haveNum, out int costNum, out int costid)
        {
            if (curEquipType == EquipType.PosClear)
            {
                List<int> consts = Util.BaseManager<EquipSlotManager>.instance.GetCostItem2(str);
                haveNum = Util.BaseManager<ItemBagPack>.instance.GetItemNumber(consts[0], Bag_Type.Bag);
                costNum = consts[1];
                costid = consts[0];
                if (haveNum >= consts[1])
                {
                    return true;
                }
            }
            else
            {
                List<int> consts = Util.BaseManager<EquipSlotManager>.instance.GetCostItem(str);
                haveNum = Util.BaseManager<ItemBagPack>.instance.GetItemNumber(consts[1], Bag_Type.Bag);
                costNum = consts[2];
                costid = consts[1];
                if (haveNum >= consts[2])
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the item's clear_currency as currency id then amount and compares the amount with
        /// the owned currency.
        /// </summary>
        bool CheckWashHaveCurrency(int id, out long have, out long cost, out int curencyid)
        {
            string str = string.Empty;
            str = Util.SingleInstance.SingleInstance<Equip_base_attributeDefManager>.instance.GetDataByID(id).m_clear_currency;
            List<int> consts = Util.BaseManager<EquipSlotManager>.instance.GetCostItem2(str);
            have = BaseManager<CurrencyManager>.instance.GetCurrencyByType(consts[0]);
            cost = consts[1];
            curencyid = consts[0];
            if (have >= cost)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows the saved power of the selected item: base attributes on the wash tab, additive
        /// ones on the recast tab. On other tabs, or if the item is missing, nothing is drawn.
        /// </summary>
        void SetFromFightAttr(int id)
        {
            Transform trans = null;
            int num = 0;
            Item item;
            if (curEquipShow == EquipShow.Un_Equipped)
            {
                item = Util.BaseManager<ItemBagPack>.instance.FindItem(curEquipid);
            }
            else
            {
                item = Util.BaseManager<EquipSlotManager>.instance.GetEquip((int)curEquipPart);
            }

            if (item != null)
            {
                switch (curEquipType)
                {
                    case EquipType.PosClear:
                        trans = washEquip.fightFromAttr;
                        num = Util.FightUtils.Instance.GetBaseAttrsFight(item.baseAttr);
                        break;
                    case EquipType.Recast:
                        trans = recastEquip.fightFromAttr;
                        num = Util.FightUtils.Instance.GetAddiAttrsFight(item.addiAttr);
                        break;
                }
            }

            if (trans != null)
            {
                trans.gameObject.SetActive(true);
                trans.Find("ValueText").GetComponent<Text>().text = num.ToString();
            }
        }

        /// <summary>
        /// Shows the rerolled power against the saved power. Higher turns on the up arrow and the
        /// recommend label, equal shows neither arrow, lower shows the down arrow. Example: saved
        /// 1200, new 1350 gives up plus recommendation.
        /// </summary>
        void SetToFightAttr(int fight)
        {
            Transform trans = null;
            Item item;
            int num = 0;
            if (curEquipShow == EquipShow.Un_Equipped)
            {
                item = Util.BaseManager<ItemBagPack>.instance.FindItem(curEquipid);
            }
            else
            {
                item = Util.BaseManager<EquipSlotManager>.instance.GetEquip((int)curEquipPart);
            }

            if (item != null)
            {
                switch (curEquipType)
                {
                    case EquipType.PosClear:
                        trans = washEquip.fightToAttr;
                        num = Util.FightUtils.Instance.GetBaseAttrsFight(item.baseAttr);
                        break;
                    case EquipType.Recast:
                        trans = recastEquip.fightToAttr;
                        num = Util.FightUtils.Instance.GetAddiAttrsFight(item.addiAttr);
                        break;
                }
            }

            if (trans != null)
            {
                trans.gameObject.SetActive(true);
                if (num < fight)
                {
                    trans.transform.Find("Up").gameObject.SetActive(true);
                    trans.transform.Find("Down").gameObject.SetActive(false);
                    textRecommend.gameObject.SetActive(true);
                }
                else if (num == fight)
                {
                    trans.transform.Find("Up").gameObject.SetActive(false);
                    trans.transform.Find("Down").gameObject.SetActive(false);
                    textRecommend.gameObject.SetActive(false);
                }
                else
                {
                    trans.transform.Find("Up").gameObject.SetActive(false);
                    trans.transform.Find("Down").gameObject.SetActive(true);
                    textRecommend.gameObject.SetActive(false);
                }

                trans.Find("ValueText").GetComponent<Text>().text = fight.ToString();
            }
        }

        /// <summary>
        /// Clears the wash view when nothing can be selected; curConfigid 0 stops later cost and
        /// currency refreshes.
        /// </summary>
        void ResetWashAttrs()
        {
            curConfigid = 0;
            washEquip.attrFrom.SetActive(false);
            washEquip.attrTo.SetActive(false);
            washEquip.fightFromAttr.gameObject.SetActive(false);
            washEquip.fightToAttr.gameObject.SetActive(false);
            washEquip.btnContinue.gameObject.SetActive(false);
            washEquip.btnSave.gameObject.SetActive(false);
            washEquip.btnSend.gameObject.SetActive(false);
            washEquip.currencyIcon.gameObject.SetActive(false);

            Transform trans = washEquip.costParent;
            int childCount = trans.childCount;

            for (int i = 0; i < childCount; i++)
            {
                washEquip.costItem[i].gameObject.SetActive(false);
            }

            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(
                ItemBagPack.GetItemQualityRes(0), (sprite) => { washEquip.icon.sprite = sprite; });
        }

        /// <summary>
        /// Draws the unsaved base attributes row by row up to the shorter of the saved and unsaved
        /// lists, each with an arrow against the saved value at the same index, e.g. 40 saved and
        /// 45 unsaved shows up. isResponse adds the reply effect.
        /// </summary>
        void SetWashToAttrs(List<BaseAttr> notSaveAttr, bool isResponse)
        {
            List<Transform> children = Helper.GetChildTransform(washEquip.attrTo.transform);
            foreach (Transform child in children)
            {
                Destroy(child.gameObject);
            }
            children.Clear();

            washEquip.attrTo.SetActive(true);

            Item item = null;
            if (curEquipShow == EquipShow.Un_Equipped)
            {
                item = Util.BaseManager<ItemBagPack>.instance.FindItem(curEquipid);
            }
            else
            {
                item = Util.BaseManager<EquipSlotManager>.instance.GetEquip((int)curEquipPart);
            }
            if (item != null)
            {
                for (int i = 0; i < item.baseAttr.Count; ++i)
                {
                    if (item.baseAttrNotSave.Count > i)
                    {
                        GameObject fromItem = GameObject.Instantiate(washEquip.attrItem);
                        fromItem.SetActive(true);
                        fromItem.transform.SetParent(washEquip.attrTo.transform);
                        fromItem.transform.localScale = new Vector3(1, 1, 1);

                        List<int> values = Util.BaseManager<EquipSlotManager>.instance.GetBaseAttrValue(item.m_defInfo.m_id, item.baseAttrNotSave[i]);
                        if (values.Count == 2)
                        {
                            float value = (notSaveAttr[i].attrValue * 1.0f - values[0]) / (values[1] - values[0]);
                            fromItem.transform.Find("Progress").GetComponent<Image>().fillAmount = value;
                        }
                        int refId = 10010000 + (int)notSaveAttr[i].type;
                        fromItem.transform.Find("Text").GetComponent<Text>().text = Util.Helper.GetLanguage(refId);
                        fromItem.transform.Find("ValueText").GetComponent<Text>().text = notSaveAttr[i].attrValue.ToString();
                        if (isResponse)
                        {
                            fromItem.transform.Find("FX_ui_renwuliangtiao").gameObject.SetActive(true);
                        }

                        if (item.baseAttr[i].attrValue < notSaveAttr[i].attrValue)
                        {
                            fromItem.transform.Find("Up").gameObject.SetActive(true);
                            fromItem.transform.Find("Down").gameObject.SetActive(false);
                        }
                        else if (item.baseAttr[i].attrValue == notSaveAttr[i].attrValue)
                        {
                            fromItem.transform.Find("Up").gameObject.SetActive(false);
                            fromItem.transform.Find("Down").gameObject.SetActive(false);
                        }
                        else
                        {
                            fromItem.transform.Find("Up").gameObject.SetActive(false);
                            fromItem.transform.Find("Down").gameObject.SetActive(true);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
