/*
 * A fashion panel that lets the player browse fashion series by type page, preview the chosen
 * item's model, read its attribute contributions, and unlock, star up or equip it. OnLoaded wires
 * the page toggles and the equip click. OnShow subscribes to game events and switches on a page,
 * which runs OnChangeType, then UpdateListType, which selects the first series and passes its
 * items to colorItemList. The FashionItem_OnSelect event drives OnFashionItemSelect. That method
 * sets selectFashionItem, goodId, costNum and fashionTimer, which UpdateBackpackItem and
 * FixedUpdate read. OnHide removes exactly the subscriptions OnShow adds.
 */
using System;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using ProtoMessage;
using Game;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class UIFashionCulturePhantomPanel : UIBase
    {
        /// <summary>
        /// Each child Toggle, in hierarchy order and including inactive ones, becomes a page;
        /// toggle index i maps to page type i + 1.
        /// </summary>
        public GameObject toggleGroup;

        public Transform verticalLayout;

        public Transform baseAttrs;

        public Transform groupStar;

        /// <summary>
        /// Shows the material needed for the current unlock or star-up; it is hidden whenever
        /// goodId is 0.
        /// </summary>
        public GoodsInfoItem infoItem;

        /// <summary>
        /// Placed from the first three numbers and rotated from the next three numbers of the
        /// selected FashionDef.m_post.
        /// </summary>
        public Transform cameraModel;
        /// <summary>
        /// Parent of the loaded preview model; it is emptied before each new load.
        /// </summary>
        public Transform modelPos;
        public Transform modelDragImage;

        public Toggle toggleEquip;

        public UIFashionColorItemList colorItemList;

        public Text textName;

        public GameObject buttonActivate;
        public GameObject buttonStar;

        public Text textShopLevel;
        public Text textShopExp;
        public Button buttonShopLevelPanel;

        public RectTransform allAttributePanel;
        public Text textAllAttribute;
        public Text textAttrDescription;
        public Text textAttrTitle;
        public Text textNeed;

        /// <summary>
        /// Filled in OnLoaded; OnShow and UpdateListType index it with a 1-based type minus one, so
        /// OnLoaded must run first.
        /// </summary>
        private Toggle[] togglesType;
        /// <summary>
        /// The most recently instantiated preview model, which OnDragPlayer rotates.
        /// </summary>
        private GameObject m_role_obj;
        /// <summary>
        /// Series picked in the list; OnFashionRefresh does nothing while it is null.
        /// </summary>
        private FashionSeries fashionSeries;
        /// <summary>
        /// Item last passed to OnFashionItemSelect; its fashion id decides whether the model is
        /// reloaded.
        /// </summary>
        private FashionItem selectFashionItem;
        /// <summary>
        /// Material id and amount for the pending unlock or star-up; both are reset to 0 at the
        /// start of each selection.
        /// </summary>
        private int goodId;
        private int costNum;

        /// <summary>
        /// Multiplies the horizontal drag delta to get the rotation angle.
        /// </summary>
        public float rotateSpeed = 1;

        /// <summary>
        /// 1-based page type, used both as a toggle index and as the type passed to
        /// FashionInfoManager queries.
        /// </summary>
        private int curPageType = 1;
        /// <summary>
        /// Timed item ticked by FixedUpdate; each selection clears it before possibly setting it
        /// again.
        /// </summary>
        public FashionTimer fashionTimer;

        /// <summary>
        /// Reset to closed whenever the page changes.
        /// </summary>
        private bool bOpenAttributePanel = false;//判断页签是打开还是关闭


        public override void OnLoaded()
        {
            base.OnLoaded();

            // A horizontal drag on this image spins the preview model.
            UIEventDragListener.Get(modelDragImage.gameObject)._OnDrag = OnDragPlayer;

            togglesType = toggleGroup.GetComponentsInChildren<Toggle>(true);
            for (int i = 0; i < togglesType.Length; i++)
            {
                // Copied per iteration so each listener keeps its own type; with three toggles the
                // listeners receive 1, 2 and 3.
                int changeType = i + 1;
                togglesType[i].onValueChanged.AddListener((bool value) =>
                {
                    // A false value is ignored, so only the toggle being switched on rebuilds the
                    // page.
                    if (value)
                    {
                        OnChangeType(changeType);
                        // Changing page closes the all-attribute panel and refreshes its text for
                        // the new type.
                        bOpenAttributePanel = false;
                        allAttributePanel.gameObject.SetActive(false);
                        RefreshAllAttribute();
                    }
                });
            }

            UIEventListener.Get(toggleEquip.gameObject).OnClick = (obj) =>
            {
                // The click handler flips the toggle itself and sends the new state;
                // IsEquipFashion needs selectFashionItem to be set.
                toggleEquip.isOn = !toggleEquip.isOn;
                IsEquipFashion(toggleEquip.isOn);
            };
        }

        /// <summary>
        /// Rotates around the model's local up axis; for example, a drag delta x of 10 with
        /// rotateSpeed 1 gives a rotation of -10 degrees.
        /// </summary>
        private void OnDragPlayer(GameObject arg1, Vector2 arg2)
        {
            if (m_role_obj != null)
            {
                m_role_obj.transform.Rotate(Vector3.up, -arg2.x * rotateSpeed);
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);

            // Each AddEvent here is paired with a RemoveEvent in OnHide, using the same handler.
            GameEventManager.instance.AddEvent<FashionItem>(GameEventEnum.FashionItem_OnSelect, OnFashionItemSelect);
            GameEventManager.instance.AddEvent<bool>(GameEventEnum.Fashion_Refresh, OnFashionRefresh);
            GameEventManager.instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBackpackItem);
            GameEventManager.instance.AddEvent(GameEventEnum.Fashion_ShopExpUpdate, ShopExpUpdate);
            GameEventManager.instance.AddEvent(GameEventEnum.Fashion_ShopLevelUp, ShopExpUpdate);
            GameEventManager.instance.AddEvent(GameEventEnum.FashionUpStars, UpdateSelectFashionItem);

            // Fills the shop level text right away instead of waiting for a shop event.
            ShopExpUpdate();

            int page = 1;
            // The optional first argument is a 1-based page type and must be a boxed int no larger
            // than the toggle count; for example, {2} opens the second page.
            if (_args.Length > 0)
            {
                page = (int)_args[0];
            }
            else
            {
                page = 1;
            }
            togglesType[page - 1].isOn = true;
            // Setting isOn to a value it already has raises no onValueChanged, so the listener is
            // invoked directly to rebuild the page on every show.
            togglesType[page - 1].onValueChanged.Invoke(true);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);

            GameEventManager.instance.RemoveEvent<FashionItem>(GameEventEnum.FashionItem_OnSelect, OnFashionItemSelect);
            GameEventManager.instance.RemoveEvent<bool>(GameEventEnum.Fashion_Refresh, OnFashionRefresh);
            GameEventManager.instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBackpackItem);
            GameEventManager.instance.RemoveEvent(GameEventEnum.Fashion_ShopExpUpdate, ShopExpUpdate);
            GameEventManager.instance.RemoveEvent(GameEventEnum.Fashion_ShopLevelUp, ShopExpUpdate);
            GameEventManager.instance.RemoveEvent(GameEventEnum.FashionUpStars, UpdateSelectFashionItem);
        }

        private void ShopExpUpdate()
        {
            // The bar compares the current exp with the current level's m_exp; when no definition
            // exists for the level, maxExp stays 0.
            int level = FashionInfoManager.instance.level;
            int exp = FashionInfoManager.instance.exp;
            textShopLevel.text = level.ToString();

            Fashion_shopDef shopLevelDef = FashionInfoManager.instance.GetShopInfo(level);
            Fashion_shopDef peerLevelDef = FashionInfoManager.instance.GetShopInfo(level + 1);

            int maxExp = 0;
            if (shopLevelDef != null)
                maxExp = shopLevelDef.m_exp;

            // Exp below the threshold is shown in red; for example, exp 40 with m_exp 100 shows
            // (40/100) with 40 in red.
            if (exp < maxExp)
            {
                textShopExp.text = Util.Helper.GetLanguage(50010043) + "(<color=red>" + exp + "</color>/" + maxExp + ")";
                buttonShopLevelPanel.interactable = false;
            }
            else
            {
                textShopExp.text = Util.Helper.GetLanguage(50010043) + "(" + exp + "/" + maxExp + ")";
                buttonShopLevelPanel.interactable = true;
            }
            buttonShopLevelPanel.interactable = true;

            // With no definition for the next level, only the label is shown and the numbers are
            // dropped.
            if (peerLevelDef == null)
            {
                textShopExp.text = Util.Helper.GetLanguage(50010043);
            }
        }

        void UpdateListType()
        {
            // Dynamic red points keyed with Fashion_Type_ are cleared from every page toggle
            // before the current page registers its own again.
            foreach (var t in togglesType)
            {
                AutoRedPointCheck autoRedPointCheck = t.GetComponent<AutoRedPointCheck>();
                autoRedPointCheck.ClearContainsKeyRed("Fashion_Type_");
            }

            AutoRedPointCheck CurToggleAutoRedPointCheck = togglesType[curPageType - 1].GetComponent<AutoRedPointCheck>();

            // Rows are reused by index through InstantiateChild; each series must have at least
            // one item, because itemList[0] is read for the red-point key.
            List<FashionSeries> seriesList = FashionInfoManager.instance.GetSeriesListByType(curPageType);
            for (int i = 0; i < seriesList.Count; i++)
            {
                Transform itemTransform = UITools.InstantiateChild(i, verticalLayout);
                itemTransform.gameObject.SetActive(true);
                UIFashionItemPanel itemPanel = itemTransform.GetComponent<UIFashionItemPanel>();

                itemPanel.UpdateUI(seriesList[i]);
                var goRedArt = (itemTransform.Find("RedPoint")).gameObject;
                goRedArt.SetActive(false);
                // The key joins the type and the first item's id; for example, type 2 and id 3005
                // give Fashion_Type_2_3005.
                CurToggleAutoRedPointCheck.AddDynamicRed(goRedArt, "Fashion_Type_" + curPageType + "_" + seriesList[i].itemList[0].fashionDef.m_id);

                // A reused row still has listeners from an earlier build, so they are removed, and
                // isOn is cleared before the new listener is attached.
                itemPanel.toggle.onValueChanged.RemoveAllListeners();
                itemPanel.toggle.isOn = false;

                // Per-iteration copy so each row's listener selects its own series.
                int tempI = i;
                itemPanel.toggle.onValueChanged.AddListener((bool value) =>
                {
                    if (value)
                    {
                        fashionSeries = seriesList[tempI];
                        OnFashionTypeSelect();
                    }
                });
                // Only the first row is selected, through an explicit Invoke; with an empty list
                // fashionSeries keeps its previous value.
                if (i == 0)
                {
                    itemPanel.toggle.isOn = true;
                    itemPanel.toggle.onValueChanged.Invoke(true);
                }
            }


            // Hides rows left over from a longer earlier list.
            for (int i = seriesList.Count; i < verticalLayout.childCount; i++)
            {
                verticalLayout.GetChild(i).gameObject.SetActive(false);
            }

            VerticalLayoutGroup verticalLayoutGroup = verticalLayout.GetComponent<VerticalLayoutGroup>();
            // Turning the layout group off and on marks it dirty, so the reused rows are laid out
            // again.
            verticalLayoutGroup.enabled = false;
            verticalLayoutGroup.enabled = true;
            // Asks for red points to be re-evaluated after the new rows have registered theirs.
            Util.BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_FashionPhantom);
        }

        private void OnFashionRefresh(bool onlyUpdate)
        {
            if (fashionSeries == null)
            {
                Debug.Log("没有时装信息");
                return;
            }

            // Only a true flag triggers a refresh; false only passes the null check.
            if (onlyUpdate)
            {
                UpdateSelectFashionItem();
            }
        }

        private void UpdateSelectFashionItem()
        {
            if (selectFashionItem != null)
            {
                // Re-runs selection with the same item; because the id matches, only texts, stars
                // and buttons are rebuilt, not the model.
                OnFashionItemSelect(selectFashionItem);
            }
        }



        private void OnFashionTypeSelect()
        {
            // Hands the chosen series' items to the color list.
            colorItemList.UpdateItemList(fashionSeries.itemList);
        }

        private void UpdateBackpackItem()
        {
            // goodId 0 means the current state has no material cost, so the cost row is hidden.
            if (goodId == 0)
            {
                infoItem.gameObject.SetActive(false);
                return;
            }
            infoItem.gameObject.SetActive(true);
            infoItem.UpdateUI(goodId, costNum.ToString());

            int ownNum = Util.BaseManager<ItemBagPack>.Instance.GetItemNumber(goodId, Bag_Type.Bag);
            var getWay = infoItem.transform.Find("ImageAdd").GetComponent<GetWay>();
            getWay.itemID = goodId;
            // The get-way shortcut shows only when the player is short; for example, 3 owned of 5
            // needed shows 3/5 with 3 in red.
            getWay.gameObject.SetActive(ownNum < costNum);
            if (ownNum >= costNum)
                infoItem.textNum.text = ownNum + "/" + costNum;
            else
                infoItem.textNum.text = "<color=#f00>" + ownNum + "</color>/" + costNum;
        }

        void OnFashionItemSelect(FashionItem fashionItem)
        {
            // The model and camera are reloaded only when the fashion id changes; re-selecting the
            // same item skips to the refresh below.
            if (selectFashionItem == null || selectFashionItem.fashionDef.m_id != fashionItem.fashionDef.m_id)
            {
                FashionDef fashionDef = fashionItem.fashionDef;

                toggleEquip.isOn = Util.BaseManager<FashionInfoManager>.instance.IsEquip(fashionDef.m_id, curPageType);

                textName.text = Util.Helper.GetLanguage(fashionDef.m_name);
                // m_post needs at least six comma-separated floats, parsed with the current
                // culture; for example, 0,1.5,-3,10,180,0 gives position (0,1.5,-3) and angles
                // (10,180,0).
                string[] posArray = fashionDef.m_post.Split(new char[] { ',' });
                Vector3 eulerAngles = new Vector3();

                eulerAngles.x = float.Parse(posArray[0]);
                eulerAngles.y = float.Parse(posArray[1]);
                eulerAngles.z = float.Parse(posArray[2]);
                cameraModel.localPosition = eulerAngles;

                eulerAngles.x = float.Parse(posArray[3]);
                eulerAngles.y = float.Parse(posArray[4]);
                eulerAngles.z = float.Parse(posArray[5]);
                cameraModel.localEulerAngles = eulerAngles;

                // The previous model is removed before the asynchronous load starts.
                Util.Helper.RemoveAllChildren(modelPos);

                // The loaded asset is copied, moved to FashionStageLayer and parented under
                // modelPos with a zero local pose; m_role_obj changes only when this callback
                // runs.
                ResourceManager.GetInstance().LoadGameObject(fashionDef.m_meshName, (go) =>
                {
                    GameObject tempGO = GameObject.Instantiate(go);
                    Util.Helper.ChangeRenderLayer(tempGO.transform, GameDefine.LayerDefine.FashionStageLayer);
                    tempGO.AddComponent<UIModelShaderAdapter>();
                    m_role_obj = tempGO;

                    tempGO.transform.SetParent(modelPos, false);
                    tempGO.transform.localEulerAngles = new Vector3(0, 0, 0);
                    tempGO.transform.localPosition = Vector3.zero;
                }, true);
            }

            selectFashionItem = fashionItem;

            List<BaseAttribute> baseAttrList = FashionInfoManager.instance.GetFashionAddAttr(selectFashionItem.fashionDef);
            // curCount is the series' stars plus its unlock count; for example, attrValue 20 with
            // 2 stars and 1 unlock shows 60 and +20.
            var curCount = FashionInfoManager.instance.GetStar(fashionSeries) + FashionInfoManager.instance.GetUnlockNum(fashionSeries);
            string attrString = string.Empty;
            string addString = string.Empty;
            for (int i = 0; i < baseAttrList.Count; i++)
            {
                Transform itemTransform = UITools.InstantiateChild(i, baseAttrs);
                itemTransform.gameObject.SetActive(true);
                BaseAttribute baseAttr = baseAttrList[i];

                // Speed is not multiplied once curCount is above 0: the row shows the base value
                // with no add text, and at 0 it shows 0 with +value.
                if (baseAttr.basetype == AttributeType.SPEED)
                {
                    if (curCount == 0)
                    {
                        attrString = string.Format("{0}:{1}", Util.Helper.GetLanguage(10010000 + (int)baseAttr.basetype), baseAttr.attrValue * curCount);
                        addString = string.Format("+{0}", baseAttr.attrValue);
                    }
                    else
                    {
                        attrString = string.Format("{0}:{1}", Util.Helper.GetLanguage(10010000 + (int)baseAttr.basetype), baseAttr.attrValue);
                        addString = string.Empty;
                    }
                }
                else
                {
                    attrString = string.Format("{0}:{1}", Util.Helper.GetLanguage(10010000 + (int)baseAttr.basetype), baseAttr.attrValue * curCount);
                    addString = string.Format("+{0}", baseAttr.attrValue);
                }
                itemTransform.Find("TextAttr").GetComponent<Text>().text = attrString;
                itemTransform.Find("TextAdd").GetComponent<Text>().text = addString;

            }

            //加值经验
            Transform expTransform = UITools.InstantiateChild(baseAttrList.Count, baseAttrs);
            expTransform.gameObject.SetActive(true);
            attrString = string.Format("{0}:{1}", Util.Helper.GetLanguage(50010563), (selectFashionItem.fashionDef.m_exp) * curCount);
            addString = string.Format("+{0}", selectFashionItem.fashionDef.m_exp);
            expTransform.Find("TextAttr").GetComponent<Text>().text = attrString;
            expTransform.Find("TextAdd").GetComponent<Text>().text = addString;

            // Hides every row after the attribute rows and the exp row.
            for (int i = baseAttrList.Count + 1; i < baseAttrs.childCount; i++)
            {
                baseAttrs.GetChild(i).gameObject.SetActive(false);
            }
            VerticalLayoutGroup verticalLayoutGroup = baseAttrs.GetComponent<VerticalLayoutGroup>();
            verticalLayoutGroup.enabled = false;
            verticalLayoutGroup.enabled = true;

            // Inactive star toggles are not collected; the first GetStar toggles are lit, so 2
            // stars out of 5 turns on the first two.
            Toggle[] stars = groupStar.GetComponentsInChildren<Toggle>();
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].isOn = i < FashionInfoManager.instance.GetStar(fashionSeries);
            }

            // Clears the cost and timer state, so a branch that sets no cost leaves the cost row
            // hidden.
            goodId = 0;
            costNum = 0;
            textNeed.text = string.Empty;
            fashionTimer = null;

            if (fashionItem.IsLock)
            {
                //解锁页面
                var goRedArt = (buttonActivate.transform.Find("RedPoint")).gameObject;
                goRedArt.SetActive(false);
                buttonActivate.gameObject.SetActive(true);
                buttonStar.gameObject.SetActive(false);
                toggleEquip.gameObject.SetActive(false);

                if (fashionItem.fashionTimerList.Count > 0)
                {
                    // Only the first timer's conditions are read, in order, and a later condition
                    // can overwrite textNeed or the activate button state set by an earlier one.
                    foreach (var lockCondition in fashionItem.fashionTimerList[0].conditions)
                    {
                        if (lockCondition.type == 2)//材料
                        {
                            goodId = lockCondition.configId;
                            costNum = lockCondition.needNumber;
                            int ownNum = Util.BaseManager<ItemBagPack>.Instance.GetItemNumber(goodId, Bag_Type.Bag);
                            if (ownNum >= costNum)
                            {
                                // The activate red point lights only when the owned material
                                // covers the cost.
                                goRedArt.SetActive(true);
                            }
                        }
                        if (lockCondition.type == 4)//时装
                        {
                            // This depends on whether the series' first item is still locked; if
                            // it is, activation is hidden and textNeed names the required fashion.
                            if (fashionSeries.itemList[0].IsLock)
                            {
                                buttonActivate.gameObject.SetActive(false);
                                var fashion = SingleInstance<FashionDefManager>.instance.GetDataByID(lockCondition.configId);
                                string fashionName = Util.Helper.GetLanguage(fashion.m_name);
                                textNeed.text = string.Format(Util.Helper.GetLanguage(60001336), fashionName);
                            }
                            else
                            {
                                textNeed.text = string.Empty;
                                buttonActivate.gameObject.SetActive(true);
                            }
                        }
                        if (lockCondition.type == 8)//限时时装
                        {
                            textNeed.text = lockCondition.content;
                            buttonActivate.gameObject.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                //升星页面
                buttonActivate.gameObject.SetActive(false);
                buttonStar.gameObject.SetActive(true);
                toggleEquip.gameObject.SetActive(true);
                // Any timer hides the star button; if no timer has a non-default type, execution
                // falls through and the star lookup below can show it again.
                if (fashionItem.fashionTimerList.Count > 0)
                {
                    buttonStar.gameObject.SetActive(false);
                    foreach (var fashionTimer in fashionItem.fashionTimerList)
                    {
                        // The first timer whose type is not the default is kept for FixedUpdate's
                        // countdown. The method then hides the cost row and returns, skipping the
                        // star cost lookup.
                        if (fashionTimer.timerType != default(EFashionTimerType))//限时
                        {
                            this.fashionTimer = fashionTimer;
                            UpdateBackpackItem();
                            return;
                        }
                    }
                }

                // m_cost is read as id,count, for example 2001,5 gives goodId 2001 and costNum 5;
                // a failed TryParse leaves 0, and fewer than two parts makes the index throw.
                FashionstarsDef fashionstarsDef = SingleInstance<FashionstarsDefManager>.instance.GetDataByID(selectFashionItem.fashionDef.m_starsId);
                if (fashionstarsDef != null)
                {
                    string[] costString = fashionstarsDef.m_cost.Split(new char[] { ',' });
                    int.TryParse(costString[0], out goodId);
                    int.TryParse(costString[1], out costNum);

                    // Star-up stays available only while the item's stars are below m_maxStarsNum.
                    buttonStar.gameObject.SetActive(fashionItem.stars < fashionstarsDef.m_maxStarsNum);
                }
                else
                {
                    buttonStar.gameObject.SetActive(false);
                }
            }

            // Refreshes the cost row for the goodId and costNum chosen above.
            UpdateBackpackItem();
        }

        /// <summary>
        /// Only unlocked seven-day and thirty-day timers count down; the remaining time is
        /// countTimer minus the server Unix time, shown through SecondToDay.
        /// </summary>
        void FixedUpdate()
        {
            if (fashionTimer != null)//限时
            {
                if ((!fashionTimer.isLock))
                {
                    if (fashionTimer.timerType == EFashionTimerType.DaySeven || fashionTimer.timerType == EFashionTimerType.DayThirty)//限时日
                    {
                        fashionTimer.countTimer -= (long)Time.fixedDeltaTime;
                        long time = Util.TimeHelper.GetServerUnixTime();
                        long diff = fashionTimer.countTimer - time;
                        // The difference must fit in an int for Convert.ToInt32.
                        int diffCount = Convert.ToInt32(diff);
                        Util.TimeHelper.SecondToDay(textNeed, diffCount);
                        if (diffCount <= 0)
                        {
                            // On expiry the timer is marked locked and the selection is re-run,
                            // which rebuilds the buttons and text and resets fashionTimer.
                            fashionTimer.isLock = true;
                            fashionTimer.Timer = 0;
                            if (selectFashionItem != null)
                                OnFashionItemSelect(selectFashionItem);
                        }
                    }
                }
            }
        }

        private void OnChangeType(int type)
        {
            // Set before the rebuild because UpdateListType reads curPageType.
            curPageType = type;
            UpdateListType();
        }

        /// <summary>
        /// 点击解锁
        /// </summary>
        public void OnClickUnLock()
        {
            //发送服务端
            Util.BaseManager<FashionInfoManager>.instance.RequestBuyFashion(selectFashionItem.fashionDef.m_id);
        }

        /// <summary>
        /// 升星
        /// </summary>
        public void OnClickUpStars()
        {
            // Sends the star-up request; the panel refreshes when the FashionUpStars event arrives
            // through UpdateSelectFashionItem.
            Util.BaseManager<FashionCultureManager>.instance.RequestFashionUpStars(selectFashionItem.fashionDef.m_id);
        }

        /// <summary>
        /// 装备时装
        /// </summary>
        /// <param name="isEquip"></param>
        private void IsEquipFashion(bool isEquip)
        {
            // Sends the equip or unequip request by fashion id; the toggle was already flipped by
            // the click handler.
            Util.BaseManager<FashionInfoManager>.instance.RequestEquipFashion(selectFashionItem.fashionDef.m_id, isEquip);
        }

        /// <summary>
        /// 打开所有属性面板
        /// </summary>
        public void OnAllAttributePanelClick()
        {
            // Flips the panel and its flag together, then refreshes the text whether it opened or
            // closed.
            if (bOpenAttributePanel==false)
            {
                allAttributePanel.gameObject.SetActive(true);
                bOpenAttributePanel=true;
            }
            else
            {
                allAttributePanel.gameObject.SetActive(false);
                bOpenAttributePanel= false;
            }

            RefreshAllAttribute();
        }

        /// <summary>
        /// 刷新属性
        /// </summary>
        private void RefreshAllAttribute()
        {
            // fashionId is shown in the title line and logged.
            int fashionId = FashionInfoManager.Instance.GetSeriesUnLockByType(curPageType);
            float addvalue = FashionInfoManager.Instance.GetAttributeAddValue(fashionId, curPageType) / 10000.0f;

            // The description comes from GetAddAllAttrs only when a max series exists for the
            // type, and that branch reads selectFashionItem; otherwise the text is cleared.
            FashionSeries fashionSeries = Util.BaseManager<FashionInfoManager>.Instance.GetMaxSeriesListByType(curPageType);
            if (null != fashionSeries)
            {
                List<ProtoMessage.BaseAttribute> baseAttrList = Util.BaseManager<FashionInfoManager>.instance.GetFashionAddAttr(selectFashionItem.fashionDef);

                string descriptionStr = string.Empty;
                descriptionStr = FashionInfoManager.Instance.GetAddAllAttrs(curPageType);

                textAttrDescription.text = descriptionStr;

            }
            else
            {
                textAttrDescription.text = string.Empty;
            }

            string fashionName = string.Empty;
            // Types 1 to 3 pick their labels; any other type leaves fashionName empty and
            // textAllAttribute unchanged.
            switch (curPageType)
            {
                case 1:
                    fashionName = Util.Helper.GetLanguage(50010036);//头部装饰

                    textAllAttribute.text = Util.Helper.GetLanguage(50010039);
                    break;
                case 2:
                    fashionName = Util.Helper.GetLanguage(50010038);//尾部装饰

                    textAllAttribute.text = Util.Helper.GetLanguage(50010041);
                    break;
                case 3:
                    fashionName = Util.Helper.GetLanguage(50010037);//身体装饰

                    textAllAttribute.text = Util.Helper.GetLanguage(50010040);
                    break;
            }
            // The title format receives the type name and fashionId, followed by a newline.
            textAttrTitle.text = string.Format(Util.Helper.GetLanguage(50010042), fashionName, fashionId) + "\n";
            Debug.Log("当前激活时装：" + fashionId);
        }


    }
}
