/*
 * Runs a wardrobe screen with three pages (mount, fashion, wings) where the player previews items,
 * picks a duration entry, and buys, equips or unequips it. OnShow pauses auto-running, opens the
 * stage, subscribes to game events and picks the starting page from its arguments. OnHide undoes
 * the subscriptions and restores auto-running. Switching a page toggle rebuilds the series list.
 * Selecting a series fills the colour list, and selecting an item sets up the three duration
 * toggles, whose FashionItemTimer event lands in OnFashionItemTimerSelect to choose the action
 * buttons and update the stage preview. curPageType, curSelectItem and fashionTimer carry the
 * selection between these handlers, and the request handlers send fashionTimer's configId to
 * FashionInfoManager.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using DG.Tweening;
using Util;
using ProtoMessage;
using AI;
using System;
using System.Collections.Generic;
using UIFrameWork;

namespace UI
{
    /// <summary>
    /// Button and toggle listeners are wired in OnLoaded, while game event handlers are added in
    /// OnShow and removed in OnHide, so event-driven refreshes only reach this panel between those
    /// two calls.
    /// </summary>
    public class UIFashionPanel : UIFrameWork.UIBase
    {
        /// <summary>
        /// Selects which series list, preview slot, attribute labels and stage slot the handlers
        /// work on; it starts on the mount page.
        /// </summary>
        private int curPageType = FASHION_TYPE_MOUNT;
        
        /// <summary>
        /// These page numbers are passed unchanged to FashionInfoManager and stage.RefreshStage,
        /// and OnShow's openType argument uses the same numbering, so wings is 2 and fashion is 3.
        /// </summary>
        public const int FASHION_TYPE_MOUNT = 1;
        public const int FASHION_TYPE_FASHION = 3;
        public const int FASHION_TYPE_WINGS = 2;
        /// <summary>
        /// Update interpolates the right panel's X from SLIDE_IN_X (slide value 0) to SLIDE_OUT_X
        /// (slide value 1).
        /// </summary>
        private const float SLIDE_IN_X = -640f;
        private const float SLIDE_OUT_X = -280f;

        /// <summary>
        /// Set to 0 or 1 by the slide buttons; currentSlide moves toward it each frame.
        /// </summary>
        private float slideTarget;
        private float currentSlide;
        
        public FashionStage stage;
        public UIFashionColorItemList colorItemList;
        public UIFashionSeriesItemList seriesItemList;
        public UIFashionConditionItemList conditionItemList;
        public Text textSelectItemTitle;
        public Text textSelectItemDescription;
        public Text textPageTitle;
        public Text textShopLevel;
        public Text textShopExp;
        public Text textAllAttribute;
        public Text textAttrDescription;
        public Text textAttrTitle;
        public Toggle toggleMountPage;
        public Toggle toggleFashionPage;
        public Toggle toggleWingPage;
        public Button buttonBack;
        public Button buttonMountUp;
        public Button buttonMountDown;
        public Button buttonSlideIn;
        public Button buttonSlideOut;
        public Button buttonBuy;
        public Button buttonEquip;
        public Button buttonUnequip;
        public Button buttonGetway;
        public Button buttonShopLevelPanel;
        public Button buttonBuySus;
        public Button buttonAllAttribute;
        public RectTransform rightAnchor;
        public RectTransform shopLevelPanel;
        public RectTransform allAttributePanel;
        /// <summary>
        /// Null until the first item selection; the buy, equip and get-way handlers return early
        /// while it is null.
        /// </summary>
        private FashionItem curSelectItem;
        /// <summary>
        /// Snapshot of whether any series on the current page was equipped, taken at page switch
        /// and after each selection, so OnFashionItemTimerSelect can spot a change to unequipped.
        /// </summary>
        private bool anyEquipInCurType = false;
        /// <summary>
        /// Indices 0, 1 and 2 stand for seven-day, thirty-day and permanent; OnLoaded and
        /// OnFashionItemSelect index three entries directly, so the list must hold at least three
        /// toggles.
        /// </summary>
        public List<Toggle> mTimeToggle = new List<Toggle>();
        public Text surplusTimer;
        public Image cankaotu;
        /// <summary>
        /// The duration entry of curSelectItem that is currently chosen; every request and the
        /// countdown in FixedUpdate use it.
        /// </summary>
        public FashionTimer fashionTimer;
        public FashionTimer maxFashionTimer;
        /// <summary>
        /// Copied from fashionTimer when a request is sent, so that the next selection of the same
        /// item can turn the matching duration toggle back on.
        /// </summary>
        public FashionTimer lastEquipfashionTimer;
        public GameObject yongjiuNode;
        public GameObject timerTypeNode;
        /// <summary>
        /// timeColor1 is the label colour of an off duration toggle, timeColor2 the colour of an on
        /// one.
        /// </summary>
        public Color timeColor1 = Color.white;
        public Color timeColor2 = new Color(0.37647057f, 0.27058825f, 0.18039216f, 1);
        /// <summary>
        /// Holds the requested id only while OnShow switches pages and refreshes; OnShow resets it
        /// to 0 before returning.
        /// </summary>
        public static int openUIModelId;
        /// <summary>
        /// Remembers whether auto-running was on when the panel opened, so OnHide can turn it back
        /// on.
        /// </summary>
        public bool lastAutoRunning;
        /// <summary>
        /// Tracks the attribute panel's visibility so one button can toggle it.
        /// </summary>
        private bool bOpenAttributePanel = false;

        public override void OnLoaded()
        {
            base.OnLoaded();
            this.buttonBuy.onClick.AddListener(this.OnBuyClick);
            this.buttonBuySus.onClick.AddListener(this.OnBuyClick);
            this.buttonEquip.onClick.AddListener(this.OnEquipClick);
            this.buttonUnequip.onClick.AddListener(this.OnUnEquipClick);
            this.buttonGetway.onClick.AddListener(this.OnGetWayClick);
            this.buttonMountDown.onClick.AddListener(this.OnMountDownClick);
            this.buttonMountUp.onClick.AddListener(this.OnMountUpClick);
            this.buttonBack.onClick.AddListener(this.OnBackClick);
            this.buttonSlideIn.onClick.AddListener(this.OnSlideInClick);
            this.buttonSlideOut.onClick.AddListener(this.OnSlideOutClick);
            this.buttonShopLevelPanel.onClick.AddListener(this.OnDisplayShopLevelPanelClick);
            this.buttonAllAttribute.onClick.AddListener(this.OnAllAttributePanelClick);
            // Each page handler acts only when its toggle turns on. curPageType must be set before
            // HasAnyEquipInCurType runs, because that method reads the list for curPageType.
            this.toggleMountPage.onValueChanged.AddListener((bool state) =>
            {
                if (state)
                {
                    this.textPageTitle.text = Helper.GetLanguage(50010030);
                    curPageType = FASHION_TYPE_MOUNT;
                    anyEquipInCurType = HasAnyEquipInCurType();
                    Game.FashionInfoManager.Instance.RecoverPreviewInfo();
                    OnFashionRefresh();
                    RefreshAllAttribute();
                }
            });
            // Same sequence as the mount page handler, for the fashion page.
            this.toggleFashionPage.onValueChanged.AddListener((bool state) =>
            {
                if (state)
                {
                    this.textPageTitle.text = Helper.GetLanguage(50010031);
                    curPageType = FASHION_TYPE_FASHION;
                    anyEquipInCurType = HasAnyEquipInCurType();
                    Game.FashionInfoManager.Instance.RecoverPreviewInfo();
                    OnFashionRefresh();
                    RefreshAllAttribute();
                }
            });
            // Same sequence as the mount page handler, for the wings page.
            this.toggleWingPage.onValueChanged.AddListener((bool state) =>
            {
                if (state)
                {
                    this.textPageTitle.text = Helper.GetLanguage(50010032);
                    curPageType = FASHION_TYPE_WINGS;
                    anyEquipInCurType = HasAnyEquipInCurType();
                    Game.FashionInfoManager.Instance.RecoverPreviewInfo();
                    OnFashionRefresh();
                    RefreshAllAttribute();
                }
            });

            // The toggle is copied into a local per iteration because a lambda capturing i would
            // see the loop's final value. The listener fires on both on and off; OnClickTimeToggle
            // checks isOn itself.
            for (int i = 0; i < mTimeToggle.Count; i++)
            {
                Toggle tmpToggle = mTimeToggle[i];
                mTimeToggle[i].onValueChanged.AddListener((bool a) =>
                {
                    this.OnClickTimeToggle(tmpToggle);
                });
                Text txt = mTimeToggle[i].GetComponentInChildren<Text>();
                if (txt != null)
                {
                    txt.color = timeColor1;
                }
            }

            // cankaotu is hidden at load when it is assigned.
            if (cankaotu != null)
            {
                cankaotu.gameObject.SetActive(false);
            }

            // Unity only raises onValueChanged when the value changes, so a toggle that was on in
            // the prefab fires the listener here and gets its label reset to timeColor1.
            mTimeToggle[0].isOn = false;
            mTimeToggle[1].isOn = false;
            mTimeToggle[2].isOn = false;

        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            shopLevelPanel.gameObject.SetActive(false);

            // Stops the character's AI, remembers and clears auto-running, and forces the idle
            // state before the stage opens.
            MainCharacterAIHelper.Instance.AIRecoverNone();
            lastAutoRunning = MainCharacterAIHelper.isAutoRunning;
            if (MainCharacterAIHelper.isAutoRunning)
            {
                MainCharacterAIHelper.isAutoRunning = false;
            }
            MainCharacterBase.Instance.ChangeState(CharacterStateType.IDLE_STATE);
            stage.Open();
            // Every subscription added here is removed with the same handler in OnHide; adding one
            // without its removal would leave the panel receiving events while hidden.
            GameEventManager.Instance.AddEvent<bool>(GameEventEnum.Fashion_Refresh, OnFashionRefresh);
            GameEventManager.Instance.AddEvent(GameEventEnum.Fashion_Put_Refresh, OnFashinPutRefresh);
            GameEventManager.Instance.AddEvent<FashionSeries>(GameEventEnum.FashionSlot_OnSelect, OnFashionSlotSelect);
            GameEventManager.Instance.AddEvent<FashionItem>(GameEventEnum.FashionItem_OnSelect, OnFashionItemSelect);
            GameEventManager.Instance.AddEvent(GameEventEnum.Fashion_ShopExpUpdate, ShopExpUpdate);
            GameEventManager.Instance.AddEvent(GameEventEnum.Fashion_ShopLevelUp, OnFashionShopLevelUp);
            GameEventManager.Instance.AddEvent<FashionItem>(GameEventEnum.FashionItemColor, OnFashionColorSelect);
            GameEventManager.Instance.AddEvent<FashionTimer>(GameEventEnum.FashionItemTimer, OnFashionItemTimerSelect);
            // Paired with the false broadcast in OnHide.
            GameEventManager.Instance.OnEvent(GameEventEnum.Fashion_Open_State, true);
            // _args[0] is the page number and _args[1] an optional FashionDef id. int.TryParse
            // writes 0 on failure, so an unparsable first argument leaves openType at 0 and no
            // page toggle is switched on below.
            int openType = 1;
            int openId = 0;
            if (_args.Length > 0)
            {
                int.TryParse(_args[0].ToString(), out openType);
                if (_args.Length >= 2)
                {
                    int.TryParse(_args[1].ToString(), out openId);
                    // The definition's item type overrides the page from _args[0]: 12 gives 1, 9
                    // or 13 give 2, and 8 gives 3. Any other type keeps the parsed value.
                    FashionDef fashionDef = FashionDefManager.Instance.GetDataByID(openId);
                    if (fashionDef.m_itemType == 12)
                    {
                        // 坐骑
                        openType = 1;
                    }
                    if (fashionDef.m_itemType == 9 || fashionDef.m_itemType == 13)
                    {
                        openType = 2;
                    }
                    if (fashionDef.m_itemType == 8)
                    {
                        openType = 3;
                    }
                }
            }
            // Published here and cleared at the end of OnShow, so it carries the requested id only
            // while the page switch and refresh below run.
            openUIModelId = openId;

            // Snaps the panel to SLIDE_IN_X; OnSlideOutClick then sets slideTarget to 0 and shows
            // the slide-in button.
            this.rightAnchor.anchoredPosition = new Vector2(SLIDE_IN_X, 0);

            OnSlideOutClick();
            // Refreshes with whatever curPageType is still set from before, ahead of the page
            // toggle change.
            OnFashionRefresh();
            // With no arguments the mount page opens, and the stage's mount state is turned off
            // first when nothing on the current page is equipped. Setting isOn to a value the
            // toggle already has raises no onValueChanged, so a page handler runs only if its
            // toggle actually changes.
            if (_args.Length == 0)
            {
                if (!this.HasAnyEquipInCurType())
                {
                    stage.SetMountState(false);
                }
                this.toggleMountPage.isOn = true;
            }
            else
            {
                if (openType == 1)
                {
                    this.toggleMountPage.isOn = true;
                }
                else if (openType == 2)
                {
                    this.toggleWingPage.isOn = true;
                }
                else if (openType == 3)
                {
                    this.toggleFashionPage.isOn = true;
                }
            }

            RefreshShopLevelInfo();

            openUIModelId = 0;

            // GameObject.Find searches active objects in the whole scene by name and returns null
            // when none matches; the object is hidden if found.
            GameObject obj = GameObject.Find("FX_ui_scjm_hongkuang");
            if (obj != null)
            {
                obj.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Handles the on and off events of a duration toggle. Turning one on selects a duration
        /// entry and broadcasts it; turning one off only resets its label colour.
        /// </summary>
        public void OnClickTimeToggle(Toggle b)
        {
            if (b.isOn)
            {
                string ss = b.gameObject.name;
                RectTransform rt = b.transform as RectTransform;
                // The duration comes from the toggle's sibling index in the hierarchy, not its
                // position in mTimeToggle: 0 is seven-day, 1 thirty-day, 2 permanent, and any
                // other index stays seven-day.
                int index = rt.GetSiblingIndex();
                EFashionTimerType ssType = EFashionTimerType.DaySeven;
                if (index == 0)
                {
                    ssType = EFashionTimerType.DaySeven;
                }
                if (index == 1)
                {
                    ssType = EFashionTimerType.DayThirty;
                }
                if (index == 2)
                {
                    ssType = EFashionTimerType.DayPermanent;
                }
                // Takes the first entry of the selected item with that duration. If none matches,
                // fashionTimer keeps its previous value and that value is broadcast.
                foreach (FashionTimer timer in curSelectItem.fashionTimerList)
                {
                    if (ssType == timer.timerType)
                    {
                        fashionTimer = timer;
                        break;
                    }
                }
                // While the panel is shown, this event reaches OnFashionItemTimerSelect, which
                // sets up the buttons and the preview.
                GameEventManager.Instance.OnEvent<FashionTimer>(GameEventEnum.FashionItemTimer, fashionTimer);

                Text text = b.GetComponentInChildren<Text>();
                text.color = timeColor2;
            }
            else
            {
                Text text = b.GetComponentInChildren<Text>();
                text.color = timeColor1;
            }
        }

        public void RefreshShopLevelInfo() {
            // 顶部状态刷新
            RefreshTopState();
        }

        public override void OnHide(UIBase _next_ui)
        {
            // Closes the stage and removes exactly the handlers OnShow added. Auto-running is only
            // turned back on, never off, depending on the state saved at show time.
            base.OnHide(_next_ui);
            stage.Close();
            GameEventManager.Instance.RemoveEvent<bool>(GameEventEnum.Fashion_Refresh, OnFashionRefresh);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.Fashion_Put_Refresh, OnFashinPutRefresh);
            GameEventManager.Instance.RemoveEvent<FashionSeries>(GameEventEnum.FashionSlot_OnSelect, OnFashionSlotSelect);
            GameEventManager.Instance.RemoveEvent<FashionItem>(GameEventEnum.FashionItem_OnSelect, OnFashionItemSelect);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.Fashion_ShopExpUpdate, ShopExpUpdate);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.Fashion_ShopLevelUp, OnFashionShopLevelUp);
            GameEventManager.Instance.RemoveEvent<FashionItem>(GameEventEnum.FashionItemColor, OnFashionColorSelect);
            GameEventManager.Instance.RemoveEvent<FashionTimer>(GameEventEnum.FashionItemTimer, OnFashionItemTimerSelect);
            GameEventManager.Instance.OnEvent(GameEventEnum.Fashion_Open_State, false);
            if (lastAutoRunning)
            {
                MainCharacterAIHelper.isAutoRunning = true;
            }
        }

        /// <summary>
        /// Decides whether buying the chosen duration is allowed by checking the item's other
        /// entries; if it is, sends the purchase request for that entry's configId.
        /// </summary>
        private void OnBuyClick()
        {
            if (curSelectItem == null)
            {
                return;
            }

            bool isBuy = false;

            // For a seven-day choice the entries are checked in list order and the first rule that
            // matches decides. Example: [seven-day with Timer 5, thirty-day with Timer 0] hits the
            // seven-day rule first and shows a tip; the reverse order hits the thirty-day rule and
            // allows buying.
            if (fashionTimer.timerType == EFashionTimerType.DaySeven)
            {
                foreach (FashionTimer T in curSelectItem.fashionTimerList)
                {
                    if (T.timerType == EFashionTimerType.DayThirty && T.Timer <= 0)
                    {
                        isBuy = true;
                        break;
                    }
                    else if (T.timerType == EFashionTimerType.DayPermanent && T.isLock && curSelectItem.fashionTimerList.Count == 2)
                    {
                        isBuy = true;
                        break;
                    }
                    else if (T.timerType == EFashionTimerType.DaySeven && T.Timer > 0)
                    {
                        GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010033));
                        return;
                    }
                    else if (T.timerType == EFashionTimerType.DayPermanent && !T.isLock)
                    {
                        GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010034));
                        return;
                    }
                }
            }
            // The thirty-day choice applies the same rules with the roles of the seven-day and
            // thirty-day entries swapped, stopping at the first match.
            if (fashionTimer.timerType == EFashionTimerType.DayThirty)
            {
                bool isOtherLock = false;
                bool isOtherForever = false;
                foreach (FashionTimer T in curSelectItem.fashionTimerList)
                {
                    if (T.timerType == EFashionTimerType.DaySeven && T.Timer <= 0)
                    {
                        isBuy = true;
                        isOtherLock = true;
                        break;
                    }
                    else if (T.timerType == EFashionTimerType.DayPermanent && T.isLock && curSelectItem.fashionTimerList.Count == 2)
                    {
                        isBuy = true;
                        isOtherForever = true;
                        break;
                    }
                    else if (T.timerType == EFashionTimerType.DaySeven && T.Timer > 0)
                    {
                        GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010033));
                        return;
                    }
                    else if (T.timerType == EFashionTimerType.DayPermanent && !T.isLock)
                    {
                        GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010034));
                        return;
                    }
                }
                // isOtherLock and isOtherForever record which rule matched; either way isBuy is
                // already true, so this only allows buying when no entry matched any rule.
                if (!(isOtherLock || isOtherForever))
                {
                    isBuy = true;
                }
            }
            // Buying the permanent entry is always allowed at this point.
            if (fashionTimer.timerType == EFashionTimerType.DayPermanent)
            {
                isBuy = true;
            }

            // 消耗品不走这个流程
            if (curSelectItem.fashionTimerList.Count <= 1)
            {
                isBuy = true;
            }

            // The chosen timer is remembered so the next selection of this item restores the same
            // duration toggle. The request carries the duration entry's configId, not the item's.
            if (isBuy)
            {
                lastEquipfashionTimer = fashionTimer;
                FashionInfoManager.Instance.RequestBuyFashion(fashionTimer.configId);
            }
            else
            {
                GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010033));
            }
        }
        /// <summary>
        /// Checks map rules before sending an equip request for the chosen duration entry. Types
        /// other than wings and mounts skip the checks.
        /// </summary>
        private void OnEquipClick()
        {
            if (curSelectItem == null)
            {
                return;
            }

            // Wings need a map that allows flying. Mounts are refused on a fight map while the
            // character holds the flag, and on maps that do not allow mounts.
            if (curSelectItem.type == Item_MainType.WING)
            {
                if (!MainCharacterMountHelper.Instance.IsMapFlyAble(SceneManager.Instance.CurScene.MapID))
                {
                    GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50020003));
                    return;
                }
            }
            else if (curSelectItem.type == Item_MainType.MOUNTS)
            {
                if (SceneManager.Instance.CurSceneType == Map_Type.Fight_Map
                    && MainCharacterBase.Instance.flagStatus == Flag_Status.Flag_Picked)
                {
                    GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010035));
                    return;
                }
                if (!MainCharacterMountHelper.Instance.IsMapMountAble(SceneManager.Instance.CurScene.MapID))
                {
                    GameEventManager.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50020004));
                    return;
                }
            }

            // Same remember-then-request order as the buy path, so the reselected item keeps the
            // same duration toggle.
            lastEquipfashionTimer = fashionTimer;
            FashionInfoManager.Instance.RequestEquipFashion(fashionTimer.configId, true);
        }
        /// <summary>
        /// Sends the same request as OnEquipClick with false, without the curSelectItem guard or
        /// map checks.
        /// </summary>
        private void OnUnEquipClick()
        {
            lastEquipfashionTimer = fashionTimer;
            FashionInfoManager.Instance.RequestEquipFashion(fashionTimer.configId, false);
        }
        /// <summary>
        /// Opens the get-ways panel for the first condition of type 2 on the chosen duration entry;
        /// nothing opens when none has that type.
        /// </summary>
        private void OnGetWayClick()
        {
            if (curSelectItem == null)
            {
                return;
            }
            foreach (FashionLockCondition condition in fashionTimer.conditions)
            {   if (condition.type == 2)
                {
                    UIManager.Instance.ShowUI("ui_get_ways_panel", condition.configId);
                    break;
                }
            }
        }
        private void OnBackClick()
        {
            // HideSelf is passed to the stage as the callback for its back move, not called
            // directly here.
            this.stage.GoBackMove(this.HideSelf);
        }
        /// <summary>
        /// Both mount buttons only call MountButtonUpdate.
        /// </summary>
        private void OnMountUpClick()
        {
            MountButtonUpdate();
        }
        private void OnMountDownClick()
        {
            MountButtonUpdate();
        }
        /// <summary>
        /// Only sets the slide target and swaps the two slide buttons; Update performs the
        /// animation.
        /// </summary>
        private void OnSlideInClick()
        {
            this.slideTarget = 1;
            this.buttonSlideIn.gameObject.SetActive(false);

            this.buttonSlideOut.gameObject.SetActive(true);
        }
        private void OnSlideOutClick()
        {
            this.slideTarget = 0;
            this.buttonSlideIn.gameObject.SetActive(true);

            this.buttonSlideOut.gameObject.SetActive(false);
        }
        /// <summary>
        /// The shop level panel is hidden again on every OnShow.
        /// </summary>
        private void OnDisplayShopLevelPanelClick()
        {
            shopLevelPanel.gameObject.SetActive(true);
        }
        /// <summary>
        /// Flips the attribute panel's visibility and refreshes its text either way.
        /// </summary>
        private void OnAllAttributePanelClick()
        {
            if (!bOpenAttributePanel)
            {
                allAttributePanel.gameObject.SetActive(true);
                bOpenAttributePanel = true;
            }
            else
            {
                allAttributePanel.gameObject.SetActive(false);
                bOpenAttributePanel = false;
            }
            RefreshAllAttribute();
        }

        /// <summary>
        /// MoveTowards advances at 4 units per second, so a full 0 to 1 slide takes 0.25 s. The X
        /// is lerped between the two constants: at currentSlide 0.5 it is (-640 + -280) / 2 = -460.
        /// </summary>
        private void Update()
        {
            this.currentSlide = Mathf.MoveTowards(this.currentSlide, this.slideTarget, Time.deltaTime * 4);
            this.rightAnchor.anchoredPosition = new Vector2(Mathf.Lerp(SLIDE_IN_X, SLIDE_OUT_X, this.currentSlide), 0);
        }

        /// <summary>
        /// Fills the attribute panel for curPageType. The stored add value is scaled by 1/10000, so
        /// a stored 1500 becomes 0.15 and is printed as "+15%".
        /// </summary>
        private void RefreshAllAttribute()
        {
            int id = FashionInfoManager.Instance.GetSeriesUnLockByType(curPageType);
            float value = FashionInfoManager.Instance.GetAttributeAddValue(id , curPageType) / 10000F;
            FashionSeries maxSeries = FashionInfoManager.Instance.GetMaxSeriesListByType(curPageType);
            // The description is built from the definition of the first duration entry of the
            // first item in the max series; with no max series it is cleared.
            if (maxSeries != null)
            {
                FashionDef fashionDef = FashionDefManager.Instance.GetDataByID(maxSeries.itemList[0].fashionTimerList[0].configId);
                string attDescription = FashionInfoManager.Instance.GetFashionAddTimerType(fashionDef, value);
                textAttrDescription.text = attDescription;
            }
            else
            {
                textAttrDescription.text = string.Empty;
            }

            string name = string.Empty;
            // Picks the page name and the all-attribute label per page. An unknown page number
            // leaves name empty and textAllAttribute unchanged.
            switch (curPageType)
            {
                case FASHION_TYPE_MOUNT:
                    name = Helper.GetLanguage(50010036);
                    textAllAttribute.text = Helper.GetLanguage(50010039);
                    break;
                case FASHION_TYPE_FASHION:
                    name = Helper.GetLanguage(50010037);
                    textAllAttribute.text = Helper.GetLanguage(50010040);
                    break;
                case FASHION_TYPE_WINGS:
                    name = Helper.GetLanguage(50010038);
                    textAllAttribute.text = Helper.GetLanguage(50010041);
                    break;
            }
            textAttrTitle.text = string.Format(Helper.GetLanguage(50010042), name, id) + "\n +" + (value * 100) + "%";
            Debug.Log("当前激活时装：" + id );
        }

        /// <summary>
        /// Reloads the series list for curPageType. With onlyUpdate true the existing list items
        /// are kept and updated, and the current item is selected again so its toggles and buttons
        /// are rebuilt; otherwise the list is rebuilt.
        /// </summary>
        private void OnFashionRefresh(bool onlyUpdate = false)
        {
            // 缓存时装各种信息
            List<FashionSeries> seriesList = FashionInfoManager.instance.GetSeriesListByType(curPageType);

            // 显示各种时装
            if (this.seriesItemList == null)
            {
                Debug.Log("没有时装信息");
                return;
            }

            if (onlyUpdate)
            {
                seriesItemList.UpdateItemListWithoutDestroy(seriesList);
                OnFashionItemSelect(curSelectItem);
            }
            else
            {
                this.seriesItemList.UpdateItemList(seriesList);
            }
            MountButtonUpdate();
            RefreshShopLevelInfo();
        }

        /// <summary>
        /// Shop experience changes can affect both the top bar and the attribute totals, so both
        /// are refreshed.
        /// </summary>
        private void ShopExpUpdate()
        {
            RefreshShopLevelInfo();
            RefreshAllAttribute();
        }

        private void OnFashionShopLevelUp()
        {
            // 顶部状态刷新
            RefreshTopState();
        }

        /// <summary>
        /// The selected colour argument is not read; this only switches on the first duration
        /// toggle, whose listener runs OnClickTimeToggle if the value changes.
        /// </summary>
        private void OnFashionColorSelect(FashionItem itemColor)
        {
            mTimeToggle[0].isOn = true;
        }
        /// <summary>
        /// Shows shop level and experience against the current level's m_exp, treating a missing
        /// row as 0 needed. Example: level 3 with exp 40 and m_exp 100 shows the label then "(", 40
        /// in red, and "/100)".
        /// </summary>
        private void RefreshTopState()
        {
            int shopLevel = FashionInfoManager.instance.level;
            int shopExp = FashionInfoManager.instance.exp;
            this.textShopLevel.text = shopLevel.ToString();
            Fashion_shopDef curData = FashionInfoManager.instance.GetShopInfo(shopLevel);
            Fashion_shopDef nextData = FashionInfoManager.instance.GetShopInfo(shopLevel + 1);

            int needExp = 0;
            if (curData != null)
            {
                needExp = curData.m_exp;
            }

            if (shopExp < needExp)
            {
                this.textShopExp.text = Util.Helper.GetLanguage(50010043) + "(<color=red>" + shopExp + "</color>/" + needExp + ")";
                buttonShopLevelPanel.interactable = false;
            }
            else
            {
                this.textShopExp.text = Util.Helper.GetLanguage(50010043) + "(" + shopExp + "/" + needExp + ")";
                buttonShopLevelPanel.interactable = true;
            }

            buttonShopLevelPanel.interactable = true;
            // With no row for the next level, only the label is shown, without the counts.
            if (nextData == null)
            {
                this.textShopExp.text = Util.Helper.GetLanguage(50010043);
            }
        }

        /// <summary>
        /// Both branches hide the up and down buttons, so they stay hidden on every page.
        /// </summary>
        private void MountButtonUpdate()
        {
            // 坐骑的格子不从这边控制
            if (curPageType != FASHION_TYPE_MOUNT)
            {
                buttonMountDown.gameObject.SetActive(false);
                buttonMountUp.gameObject.SetActive(false);
            }
            else
            {
                buttonMountDown.gameObject.SetActive(false);
                buttonMountUp.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Rebuilds the action buttons for the current fashionTimer using the same rules as
        /// OnFashionItemTimerSelect, without touching the title, the preview or the stage. It does
        /// nothing while no item is selected.
        /// </summary>
        private void OnFashinPutRefresh()
        {
            if (curSelectItem != null)
            {
                // Unlocked entries show unequip when equipped and equip otherwise. Permanent
                // entries close the condition list; timed ones list their conditions and show
                // either buy-again or get-way, depending on hasBuy.
                if (!fashionTimer.isLock)
                {
                    if (fashionTimer.IsEquip)
                    {
                        ShowOperationButton(3);
                    }
                    else
                    {
                        ShowOperationButton(4);
                    }

                    bool hasBuy = false;

                    if (fashionTimer.timerType == EFashionTimerType.DayPermanent)
                    {
                        conditionItemList.CloseList();
                    }
                    else
                    {
                        conditionItemList.UpdateItemList(fashionTimer.conditions, out hasBuy);
                    }

                    if (fashionTimer.timerType == EFashionTimerType.DayPermanent)
                    {
                        surplusTimer.text = string.Empty;
                        buttonBuySus.gameObject.SetActive(false);

                    }
                    else
                    {
                        // Remaining seconds are countTimer minus the server Unix time;
                        // Convert.ToInt32 throws OverflowException when the difference is outside
                        // the int range.
                        long current = TimeHelper.GetServerUnixTime();
                        long timerData = fashionTimer.countTimer - current;
                        int times = Convert.ToInt32(timerData);
                        TimeHelper.SecondToDay(times);
                        buttonBuySus.gameObject.SetActive(hasBuy);
                        buttonGetway.gameObject.SetActive(!hasBuy);
                    }
                }
                else
                {
                    // A locked entry shows buy when its conditions report hasBuy, otherwise the
                    // get-way button.
                    bool hasBuy = false;
                    this.conditionItemList.UpdateItemList(fashionTimer.conditions, out hasBuy);
                    if (hasBuy)
                    {
                        ShowOperationButton(2);
                    }
                    else
                    {
                        ShowOperationButton(1);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the colour list with the items of the chosen series; a null series is logged and
        /// ignored.
        /// </summary>
        private void OnFashionSlotSelect(FashionSeries series)
        {
            if (series == null)
            {
                // 理论上这里不会有系列信息没有返回
                Debug.Log("缺少时装信息");
                return;
            }

            this.colorItemList.UpdateItemList(series.itemList);
        }

        /// <summary>
        /// Resets the three duration toggles for a newly selected item, enables the ones whose
        /// duration exists, and turns one on, which leads to OnFashionItemTimerSelect. With an
        /// empty entry list the toggles keep their previous on and interactable states.
        /// </summary>
        private void OnFashionItemSelect(FashionItem item)
        {
            mTimeToggle[2].gameObject.SetActive(true);
            mTimeToggle[1].gameObject.SetActive(true);
            mTimeToggle[0].gameObject.SetActive(true);
            curSelectItem = item;
            bool isPermanent = false;
            if (curSelectItem.fashionTimerList.Count > 0)
            {
                mTimeToggle[0].isOn = false;
                mTimeToggle[1].isOn = false;
                mTimeToggle[2].isOn = false;

                mTimeToggle[0].interactable = false;
                mTimeToggle[1].interactable = false;
                mTimeToggle[2].interactable = false;

                // 如果只有一个且是永久，直接进行操作(目前消耗类型的道具，只能是永久类型的)
                if (curSelectItem.fashionTimerList.Count == 1)
                {
                    EFashionTimerType lastType = curSelectItem.fashionTimerList[0].timerType;
                    if (lastType == EFashionTimerType.DayPermanent)
                    {
                        isPermanent = true;
                        yongjiuNode.gameObject.SetActive(true);
                        timerTypeNode.gameObject.SetActive(false);
                        mTimeToggle[0].interactable = false;
                        mTimeToggle[1].interactable = false;
                        mTimeToggle[2].interactable = true;
                        mTimeToggle[2].isOn = true;
                        return;
                    }
                }
                timerTypeNode.gameObject.SetActive(true);
                yongjiuNode.gameObject.SetActive(false);
                // 检查二级菜单的状态
                foreach (FashionTimer T in curSelectItem.fashionTimerList)
                {
                    if (T.timerType == EFashionTimerType.DayPermanent)
                    {
                        mTimeToggle[2].interactable = true;
                    }
                    if (T.timerType == EFashionTimerType.DayThirty)
                    {
                        mTimeToggle[1].interactable = true;
                    }
                    if (T.timerType == EFashionTimerType.DaySeven)
                    {
                        mTimeToggle[0].interactable = true;
                    }
                }
            }

            // When the last requested entry belongs to this item, the toggle matching
            // fashionTimer's duration is turned on (lastEquipfashionTimer was copied from
            // fashionTimer at request time). The memory is then cleared, so it is used only once.
            if (lastEquipfashionTimer != null && curSelectItem.InId(lastEquipfashionTimer.configId))
            {
                // 记住上一次装备的时间类型
                if (fashionTimer.timerType == EFashionTimerType.DayPermanent)
                {
                    mTimeToggle[2].isOn = true;
                }
                if (fashionTimer.timerType == EFashionTimerType.DayThirty)
                {
                    mTimeToggle[1].isOn = true;
                }
                if (fashionTimer.timerType == EFashionTimerType.DaySeven)
                {
                    mTimeToggle[0].isOn = true;
                }
                lastEquipfashionTimer = null;
            }
            else
            {
                // Otherwise the first toggle that is active in the hierarchy and interactable is
                // turned on, in list order. The explicit Invoke(true) calls the listener directly,
                // in addition to any change event from setting isOn.
                for (int i = 0; i < mTimeToggle.Count; i++)
                {
                    if (mTimeToggle[i].gameObject.activeInHierarchy && mTimeToggle[i].interactable)
                    {
                        mTimeToggle[i].isOn = true;
                        mTimeToggle[i].onValueChanged.Invoke(true);
                        break;
                    }
                }
            }

            // isPermanent is still false here, because the only path that sets it returns early,
            // so this hides yongjiuNode.
            yongjiuNode.gameObject.SetActive(isPermanent);
        }
        /// <summary>
        /// Applies a chosen duration entry: stores it in fashionTimer, picks the action buttons,
        /// shows the name and description, and updates the preview and the stage for the current
        /// page.
        /// </summary>
        private void OnFashionItemTimerSelect(FashionTimer item)
        {
            fashionTimer = item;
            buttonBuySus.gameObject.SetActive(false);
            // Unlocked entries choose between unequip and equip. Timed entries also show their
            // conditions and either buy-again or get-way; locked entries clear the countdown text
            // and choose between buy and get-way.
            if (!item.isLock)
            {
                if (fashionTimer.IsEquip)
                {
                    ShowOperationButton(3);
                }
                else
                {
                    ShowOperationButton(4);
                }

                bool hasBuy = false;
                if (fashionTimer.timerType == EFashionTimerType.DayPermanent)
                {
                    conditionItemList.CloseList();
                }
                else
                {
                    conditionItemList.UpdateItemList(item.conditions, out hasBuy);
                }
                if (item.timerType == EFashionTimerType.DayPermanent)
                {
                    surplusTimer.text = string.Empty;
                    buttonBuySus.gameObject.SetActive(false);
                }
                else
                {
                    long current = TimeHelper.GetServerUnixTime();
                    long timerData = item.countTimer - current;
                    int times = Convert.ToInt32(timerData);
                    TimeHelper.SecondToDay(times);
                    buttonBuySus.gameObject.SetActive(hasBuy);
                    buttonGetway.gameObject.SetActive(!hasBuy);
                }

            }
            else
            {
                surplusTimer.text = string.Empty;
                bool hasBuy = false;
                conditionItemList.UpdateItemList(item.conditions, out hasBuy);
                if (hasBuy)
                {
                    ShowOperationButton(2);
                }
                else
                {
                    ShowOperationButton(1);
                }
            }

            this.textSelectItemTitle.text = item.itemName;
            this.textSelectItemDescription.text = item.itemDesc;

            // The mount page writes the mount preview id and turns the stage's mount state on if
            // it is off; the fashion and wings pages write their own preview id and turn the mount
            // state off.
            if (curPageType == FASHION_TYPE_MOUNT)
            {
                FashionInfoManager.Instance.fashionPreview.mountId = item.configId;
                if (!stage.MountState)
                {
                    stage.SetMountState(true);
                }
            }
            else if (curPageType == FASHION_TYPE_FASHION)
            {
                FashionInfoManager.Instance.fashionPreview.fashionId = item.configId;
                stage.SetMountState(false);
            }
            else if (curPageType == FASHION_TYPE_WINGS)
            {
                FashionInfoManager.Instance.fashionPreview.wingsId = item.configId;
                stage.SetMountState(false);
            }

            // 当 当前类型下原来有装备 && 现在没装备 那么卸下当前类型
            if (anyEquipInCurType && !HasAnyEquipInCurType())
            {
                if (curPageType == FASHION_TYPE_MOUNT)
                {
                    stage.SetMountState(false);
                }
                else if (curPageType == FASHION_TYPE_FASHION)
                {
                    stage.SetFashionState(false);
                }
                else if (curPageType == FASHION_TYPE_WINGS)
                {
                    stage.SetWingState(false);
                }
            }
            else
            {
                stage.RefreshStage(curPageType, item.configId);
            }

            // The snapshot is retaken so the next selection compares against the current state.
            this.anyEquipInCurType = HasAnyEquipInCurType();
        }

        /// <summary>
        /// Counts down an unlocked seven-day or thirty-day entry each physics step, recomputing the
        /// remaining seconds against server time and writing them to surplusTimer.
        /// </summary>
        private void FixedUpdate()
        {
            if (this.fashionTimer != null)
            {
                if (!fashionTimer.isLock)
                {
                    if (fashionTimer.timerType == EFashionTimerType.DaySeven
                        || fashionTimer.timerType == EFashionTimerType.DayThirty)
                    {
                        fashionTimer.countTimer -= (long)Time.fixedDeltaTime;
                        long current = TimeHelper.GetServerUnixTime();
                        long timerData = fashionTimer.countTimer - current;
                        int times = Convert.ToInt32(timerData);
                        UI.UIFashionPanel.SecondToDay(surplusTimer, times);
                        // When the time runs out, the entry is marked locked with Timer 0 and
                        // re-applied, so the buttons switch to buy or get-way. Because it is now
                        // locked, later steps skip the countdown.
                        if (times <= 0)
                        {
                            fashionTimer.isLock = true;
                            fashionTimer.Timer = 0;
                            OnFashionItemTimerSelect(fashionTimer);
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Returns true when any series in the current page's list is equipped, and false for an
        /// empty list. It depends on curPageType, which must be set first.
        /// </summary>
        private bool HasAnyEquipInCurType()
        {
            List<FashionSeries> seriesList = FashionInfoManager.instance.GetSeriesListByType(curPageType);
            bool hasAnyEquip = false;
            foreach (FashionSeries series in seriesList)
            {
                if (series.isEquip)
                {
                    hasAnyEquip = true;
                    break;
                }
            }
            return hasAnyEquip;
        }

        /// <summary>
        /// Cases 1 to 4 each leave exactly one of the equip, unequip, get-way and buy buttons
        /// visible; any other value changes nothing.
        /// </summary>
        private void ShowOperationButton(int type)
        {
            switch (type)
            {
                case 1:
                    // 未解锁且不可购买
                    buttonEquip.gameObject.SetActive(false);
                    buttonUnequip.gameObject.SetActive(false);
                    buttonGetway.gameObject.SetActive(true);
                    buttonBuy.gameObject.SetActive(false);
                    break;
                case 2:
                    // 可购买
                    buttonEquip.gameObject.SetActive(false);
                    buttonUnequip.gameObject.SetActive(false);
                    buttonGetway.gameObject.SetActive(false);
                    buttonBuy.gameObject.SetActive(true);
                    break;
                case 3:
                    // 已装备
                    buttonEquip.gameObject.SetActive(false);
                    buttonUnequip.gameObject.SetActive(true);
                    buttonGetway.gameObject.SetActive(false);
                    buttonBuy.gameObject.SetActive(false);
                    break;
                case 4:
                    // 时长没用完
                    buttonEquip.gameObject.SetActive(true);
                    buttonUnequip.gameObject.SetActive(false);
                    buttonGetway.gameObject.SetActive(false);
                    buttonBuy.gameObject.SetActive(false);
                    break;
            }
        }

        /// <summary>
        /// Formats the remaining seconds into a countdown using the largest non-zero unit, writes
        /// it to the given text and returns it. At one hour or more it is white; below that it is
        /// red.
        /// </summary>
        public static string SecondToDay(Text text,int remain) {
            var timeSpan = new TimeSpan(0,0,Convert.ToInt32(remain));
            string str = string.Empty;
            text.color = Color.white;
            // Example: 90061 s is 1 day 1 h 1 min 1 s and uses the day format, which omits the
            // seconds. 125 s is 2 min 5 s, uses the minute format in red and drops the 5 s.
            if (timeSpan.Days > 0)
            {
                str = string.Format("{0} {1}{2}{3}{4}{5}{6}", Helper.GetLanguage(50010044), timeSpan.Days, Helper.GetLanguage(50020005), timeSpan.Hours, Helper.GetLanguage(50020006), timeSpan.Minutes, Helper.GetLanguage(50020007));
            }
            else if (timeSpan.Hours > 0)
            {
                str = string.Format("{0} {1}{2}{3}{4}", Helper.GetLanguage(50010044), timeSpan.Hours, Helper.GetLanguage(50020006), timeSpan.Minutes, Helper.GetLanguage(50020007));
            }
            else if (timeSpan.Minutes > 0)
            {
                str = string.Format("{0} {1}{2} {3}", Helper.GetLanguage(50010044), timeSpan.Minutes, Helper.GetLanguage(50020007), Helper.GetLanguage(50010045));
                text.color = Color.red;
            }
            else if (timeSpan.Seconds > 0)
            {
                str = string.Format("{0} {1}{2} ", Helper.GetLanguage(50010044), timeSpan.Seconds, Helper.GetLanguage(50020008));
                text.color = Color.red;
            }
            else if (timeSpan.Seconds <= 0)
            {
                str = Helper.GetLanguage(50010046);
                text.color = Color.red;
            }
            else
            {
                Debug.Log("时间已经过期" + timeSpan.ToString());
                str = string.Format("{0}{1}", timeSpan.Minutes, Helper.GetLanguage(50020007));
            }
            
            text.text = str;
            return str;
        }
    }
}
