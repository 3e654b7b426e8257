/*
 * Runs a shop screen with main shop-type toggles, sub-type toggles built from a config string, a
 * pooled grid of goods, and a detail panel for buying the selected goods. Choosing a type clears
 * the selection and requests that type's list from ShopManager. The ShopList_Update event rebuilds
 * the grid and picks a sub type. Picking a grid item fills the right panel and sets
 * shopGoodsCurrent, which the quantity, max and buy handlers all read. PreShow takes optional
 * arguments: main type, target goods id, starting quantity and sub type.
 */
using System;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using ProtoMessage;
using Util;
using UnityEngine.UI;
using Game;
using UIFrameWork;
using DG.Tweening;

namespace UI
{
    public class UIShopPanel : UIBase
    {
        /// <summary>
        /// Parent of the main-type toggles; each child carries a UIShopType whose type value
        /// becomes shopType when that toggle turns on.
        /// </summary>
        public VerticalLayoutGroup verticalTypeGroup;
        private Toggle[] typeToggles;

        /// <summary>
        /// Sub-type toggles in child order; the code treats the toggle at position i as sub type i
        /// + 1 in PreShow and ResetSubType.
        /// </summary>
        private Toggle[] subTypeToggles;
        public GridLayoutGroup gridLayoutTypeGroup;
        /// <summary>
        /// Cloned once per entry of the sub-type config string in OnLoaded.
        /// </summary>
        public Toggle shopTypePrefab;
        /// <summary>
        /// Label shown in place of the sub-type grid only when shopType is 7; PreShow sets its text
        /// from the player's guild state.
        /// </summary>
        public Toggle shopTypeGuild;

        public GridLayoutGroup gridLayoutGroup;
        public UIShopPanelItem shopItemPrefab;

        public Text textName;
        public Text textDec;
        public InputField textInput;
        public Text textCost;
        public Text textHava;

        public Button buttonBuy;
        public Text textBattleInfo;

        int shopType = 1;
        int subShopType = 1;
        /// <summary>
        /// Sub type requested by PreShow's fourth argument; ResetSubType uses it once and resets it
        /// to 0 so later refreshes fall back to the first non-empty sub type.
        /// </summary>
        int preSelectSubShopType = 0;

        int selectPosition = 0;
        int curNum = 0;
        /// <summary>
        /// Upper bound for the quantity from OnClickAdd and OnClickMax when no smaller purchase
        /// limit applies.
        /// </summary>
        int maxNum = 99;
        /// <summary>
        /// Goods shown in the right panel; null means nothing is selected, and the quantity and buy
        /// handlers then show a tip instead of acting.
        /// </summary>
        ShopGoodsInfo shopGoodsCurrent;

        public override void OnLoaded()
		{
            base.OnLoaded();
            // A list update rebuilds the grid with isResetSub true, so sub-type visibility and
            // selection are recomputed for the new data.
            GameEventManager.Instance.AddEvent(GameEventEnum.ShopList_Update, delegate () { UpdateShopList(true); });
            GameEventManager.Instance.AddEvent<ShopGoodsInfo>(GameEventEnum.Shop_Buy, UpdateShopNum);

            GameEventManager.Instance.AddEvent(GameEventEnum.Currency_Changed, OnCurrencyChanged);
            GameEventManager.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, OnCurrencyChanged);

            textInput.onValueChanged.AddListener(OnInputChange);
            // The config value is a ';'-separated list of "type_label" entries; a type that fails
            // to parse becomes 0.
            var types = GlobalDefManager.Instance.GetDataByID(41).m_value.Split(';');
            // This first fetch only switches off toggles already in the grid; the fetch after the
            // loop picks up the cloned toggles as well.
            subTypeToggles = gridLayoutTypeGroup.GetComponentsInChildren<Toggle>(true);
            foreach (var item in subTypeToggles)
            {
                item.isOn = false;
            }
            foreach (var tp in types)
            {
                // Declared inside the loop so each listener captures its own parsed type rather
                // than the last one.
                int type;
                var info = tp.Split('_');
                int.TryParse(info[0], out type);
                var toggleType = Instantiate(shopTypePrefab);
                toggleType.transform.SetParent(gridLayoutTypeGroup.transform);
                toggleType.transform.localScale = Vector3.one;
                toggleType.GetComponentInChildren<Text>().text = info[1];
                toggleType.onValueChanged.AddListener((value) =>
                {
                    if (value)
                    {
                        subShopType = type;
                        UpdateShopList(false);
                    }
                });
            }

            //子配置列表提前获取
            subTypeToggles = gridLayoutTypeGroup.GetComponentsInChildren<Toggle>(true);

            typeToggles = verticalTypeGroup.GetComponentsInChildren<Toggle>(true);
            for (int i = 0; i < typeToggles.Length; i++)
            {
                // Read before the listener is built so each lambda keeps the type of its own
                // toggle.
                var currentType = typeToggles[i].GetComponent<UIShopType>().type;
                    typeToggles[i].onValueChanged.AddListener((value) =>
                    {
                        if (value)
                        {
                            shopType = currentType;
                            // Clears the selection at once; the grid for the new type is rebuilt
                            // later, when the list update event fires.
                            UpdateRightPanel(null);
                            BaseManager<ShopManager>.Instance.ReqShopScoreList(shopType);
                        }
                    });
            }
		}

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            int selectType = 1;
            // Quantity and sub-type preference are reset on every show so values from an earlier
            // opening don't carry over.
            curNum = 0;
            preSelectSubShopType = 0;
            if (_args.Length > 0)
            {
                int pos = 0;
                int.TryParse(_args[0].ToString(), out pos);
                // A first argument of 0, or one that doesn't parse, falls back to type 1.
                if (pos == 0)
                {
                    pos = 1;
                }
                selectType = pos;
            }
            int selectSubShopType = subShopType;
            if (_args.Length > 3)
            {
                int.TryParse(_args[3].ToString(), out selectSubShopType);
                preSelectSubShopType = selectSubShopType;
                for (int i = 0; i < subTypeToggles.Length; i++)
                {
                    if(selectSubShopType == i + 1)
                    {
                        subTypeToggles[i].isOn = true;
                        // Setting isOn does not raise onValueChanged when the toggle is already
                        // on, so the listener is run directly to make sure subShopType is set and
                        // the list is redrawn.
                        subTypeToggles[i].onValueChanged.Invoke(true);
                    }
                    else
                    {
                        subTypeToggles[i].isOn = false;
                    }
                }
            }
            for (int i = 0; i < typeToggles.Length; i++)
            {
                var toggleType = typeToggles[i];
                var curType = toggleType.GetComponent<UIShopType>().type;
                // Type 7 is shown in a separate mode: opening with 7 shows only type-7 toggles,
                // and any other type hides them.
                if(selectType == 7)
                {
                    toggleType.gameObject.SetActive(curType == 7);
                }
                else
                {
                    toggleType.gameObject.SetActive(curType != 7);
                }
                if (selectType == curType)
                {
                    // If the toggle is off, turning it on runs its listener and requests the list.
                    // If it is already on, no request is made, so the sub-type preference is
                    // dropped and the current goods are redrawn instead.
                    if(typeToggles[i].isOn == false)
                    {
                        typeToggles[i].isOn = true;
                        typeToggles[i].onValueChanged.Invoke(true);
                    }
                    else
                    {
                        preSelectSubShopType = 0;
                        UpdateRightPanel(shopGoodsCurrent);
                    }
                }
                else
                {
                    toggleType.isOn = false;
                }
            }
            if (!GuildInfoManager.instance.HasJoinedGuild())
            {
                shopTypeGuild.GetComponentInChildren<Text>(true).text = Helper.GetLanguage(50020020);
            }
            else
            {
                var guild = GuildInfoManager.instance.GetSelfGuildEntity();
                shopTypeGuild.GetComponentInChildren<Text>(true).text = string.Format(Helper.GetLanguage(60001222),guild.guildLevel);
            }
            // The second argument names goods to select once the list is ready; 0 or an unparsable
            // value means no target.
            int targetConfigId = 0;
            if (_args.Length > 1)
            {
                if (int.TryParse(_args[1].ToString(), out targetConfigId))
                {
                    if(targetConfigId != 0)
                    {
                        UIShopPanelItem targetItem = null;
                        // If the id resolves to a shop definition, items are matched by goods id;
                        // otherwise the lookup matches by item id (the isShopId flag).
                        Shop_scoreDef def = Shop_scoreDefManager.Instance.GetDataByID(targetConfigId);
                            // The last delegate repeats the lookup as the readiness check, the
                            // first selects the found item and scrolls to it, and the second only
                            // logs the type and id. The wait is keyed by a type that OnHide
                            // removes.
                            Helper.WaitForCondition(WaitForConditionType.等待商店列表刷新
                                , () =>
                                {
                                    int index;
                                    if (this.FindUIItemByConfigId(selectType, selectSubShopType, targetConfigId, out targetItem
                                        , out index, def != null))
                                    {
                                        targetItem.toggle.isOn = true;
                                        // The first two items need no scrolling. For index 5:
                                        // ceil(6 / 2) - 1 = 2, so the grid moves up two cell
                                        // heights. The formula places two items on each row.
                                        if (index > 1)
                                        {
                                            float posY = gridLayoutGroup.cellSize.y * ((int)(Math.Ceiling((index + 1) / 2f) - 1));
                                            RectTransform rectTrans = gridLayoutGroup.GetComponent<RectTransform>();
                                            var localPos = rectTrans.localPosition;
                                            localPos.y = posY;
                                            rectTrans.localPosition = localPos;
                                        }
                                    }
                                }
                                , () =>
                                {
                                    Debug.Log(selectType + " " + targetConfigId);
                                }
                                , () =>
                                {
                                    int index;
                                    return this.FindUIItemByConfigId(selectType, selectSubShopType, targetConfigId, out targetItem
                                        , out index, def != null);
                                }
                                ,3f);
                    }
                }
            }
            if(_args.Length > 2)
            {
                // The third argument is the starting quantity; UpdateRightPanel shows at least 1
                // whatever value is given.
                if(int.TryParse(_args[2].ToString(), out curNum))
                {
                }
            }
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            UIManager.Instance.ShowUI("ui_currency_panel");
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            UIManager.Instance.HideUI("ui_currency_panel", false);
            // Drops any pending target search so it can't select or scroll items after the panel
            // is hidden.
            Helper.RemoveWaitForCondition(WaitForConditionType.等待商店列表刷新);
        }

        /// <summary>
        /// Runs on every change to the quantity field and recomputes only the cost text. Text that
        /// doesn't parse counts as 0, so the cost shows 0. N0 formatting adds group separators, so
        /// 12345 shows as 12,345.
        /// </summary>
        public void OnInputChange(string numStr)
        {
            if (shopGoodsCurrent == null)
                return;
            int num;
            int.TryParse(numStr, out num);
            Shop_scoreDef conf = Shop_scoreDefManager.Instance.GetDataByID(shopGoodsCurrent.goodID);
            GoodsDef goods = GoodsDefManager.Instance.GetDataByID(conf.m_cost_itemID);
            long hava;
            // m_type 2 cost items are read through CurrencyManager; all other cost items are
            // counted in the bag.
            if (goods.m_type == 2)
            {
                hava = CurrencyManager.Instance.GetCurrencyByType(conf.m_cost_itemID);
            }
            else
            {
                hava = BaseManager<ItemBagPack>.instance.GetItemNumber(conf.m_cost_itemID, Bag_Type.Bag) / conf.m_goods_price_current;
            }
            long cost = num * conf.m_goods_price_current;
            textCost.text = cost.ToString("N0");
        }

        /// <summary>
        /// Chooses which sub-type toggles are visible and which one is on for the current shopType.
        /// Each sub type is tested with GetShopListBySubType: empty ones are hidden, and the first
        /// non-empty one is chosen unless a preferred one has goods.
        /// </summary>
        private void ResetSubType()
        {
            bool hasConfig = false;
            // Type 7 hides the sub-type grid and always lists sub type 1.
            if (shopType == 7)
            {
                shopTypeGuild.gameObject.SetActive(true);
                gridLayoutTypeGroup.gameObject.SetActive(false);
                subShopType = 1;
                UpdateShopList(false);
            }
            else
            {
                shopTypeGuild.gameObject.SetActive(false);
                gridLayoutTypeGroup.gameObject.SetActive(true);
            }
            int preferSub = 0;
            // A preferred sub type is only kept if it has goods. Otherwise preferSub stays 0 and
            // the first non-empty sub type wins.
            if (preSelectSubShopType > 0 && ShopManager.Instance.GetShopListBySubType(shopType, preSelectSubShopType).Count > 0)
                preferSub = preSelectSubShopType;
            preSelectSubShopType = 0;
            for (int i = 0; i < subTypeToggles.Length; i++)
            {
                var shopList = ShopManager.Instance.GetShopListBySubType(shopType, i + 1);
                if (shopList.Count == 0)
                {
                    subTypeToggles[i].gameObject.SetActive(false);
                }
                else
                {
                    subTypeToggles[i].gameObject.SetActive(true);
                    // Example: preferSub 3, with sub types 1 and 3 non-empty. At i = 0 the
                    // preference doesn't match, so that toggle goes off. At i = 2 it matches, so
                    // subShopType becomes 3. Turning a toggle on runs its listener, which also
                    // redraws the list.
                    if (!hasConfig && (preferSub == 0 || preferSub == i + 1))
                    {
                        subShopType = i + 1;
                        subTypeToggles[i].isOn = true;
                        hasConfig = true;
                    }
                    else
                    {
                        subTypeToggles[i].isOn = false;
                    }
                }
            }
        }

		/// <summary>
		/// Rebuilds the grid for shopType and subShopType and clears the selection. When isResetSub
		/// is true, the sub type is chosen first through ResetSubType.
		/// </summary>
		public void UpdateShopList(bool isResetSub)
		{
            if (isResetSub)
            {
                ResetSubType();
            }
            // A zero-duration tween puts the grid back at the top before it is refilled.
            gridLayoutGroup.transform.DOLocalMoveY(0f, 0);
            var shopList = ShopManager.Instance.GetShopListBySubType(shopType, subShopType);
            shopList.Sort(new ShopGoodsComparer());

            // Inactive children are included so hidden items from an earlier build are reused
            // before new ones are cloned.
            var items = gridLayoutGroup.GetComponentsInChildren<UIShopPanelItem>(true);
            foreach (var item in items)
            {
                item.gameObject.SetActive(false);
                // Deselecting here fires the old listeners with false, and those only react to
                // true.
                item.toggle.isOn = false;
            }
            for (int i = 0; i < shopList.Count; i++)
            {
                var shopInfo = shopList[i];
                UIShopPanelItem itemUI;
                // Cloning happens only when the list is longer than the pool. For example, 12
                // goods with 8 pooled items reuse 8 and clone 4.
                if (i > items.Length - 1)
                {
                    itemUI = Instantiate(shopItemPrefab);
                }
                else
                {
                    itemUI = items[i];
                }
                itemUI.transform.SetParent(gridLayoutGroup.transform);
                itemUI.transform.localScale = Vector3.one;
                itemUI.gameObject.SetActive(true);
                itemUI.name = "Item"+i;
                itemUI.updateItem(shopInfo, subShopType);
                // Old listeners are removed first, since pooled items would otherwise collect one
                // handler per rebuild, each bound to earlier goods.
                itemUI.toggle.onValueChanged.RemoveAllListeners();
                itemUI.toggle.onValueChanged.AddListener(
                    (value)=> {
                        if(value)
                            UpdateRightPanel(shopInfo);
                    }
                    );
            }
            UpdateRightPanel(null);
        }
        /// <summary>
        /// Searches every grid child, hidden ones included, for the first item with the given shop
        /// type whose goods id (or item id, when isShopId is false) equals configId. index is that
        /// child's position, which PreShow uses to compute the scroll offset.
        /// </summary>
        bool FindUIItemByConfigId(int shopType,int subShopType,int configId, out UIShopPanelItem targetItem,
            out int index, bool isShopId = true)
        {
            bool hasItem = false;
            targetItem = null;
            index = 0;
            var items = gridLayoutGroup.GetComponentsInChildren<UIShopPanelItem>(true);
            for (int i = 0; i < items.Length; i++)
            {
                var item = items[i];
                if (shopType != item._ShopType)
                {
                    continue;
                }
                if (isShopId)
                {
                    if (item._goodID == configId)
                    {
                        hasItem = true;
                        targetItem = item;
                        index = i;
                        break;
                    }
                }
                else
                {
                    if (item._ItemID == configId)
                    {
                        hasItem = true;
                        targetItem = item;
                        index = i;
                        break;
                    }
                }
            }
            return hasItem;
        }

        /// <summary>
        /// Redraws the active grid items whose goods id matches the bought goods, so counts change
        /// without a full rebuild.
        /// </summary>
        public void UpdateShopNum(ShopGoodsInfo shopGoodsInfo)
        {
            if (shopGoodsInfo == null)
                return;
            var shopList = ShopManager.Instance.GetShopListBySubType(shopType, subShopType);
            var items = gridLayoutGroup.GetComponentsInChildren<UIShopPanelItem>();
            foreach (var item in items)
            {
                if (item._goodID == shopGoodsInfo.goodID)
                {
                    item.updateItem(shopGoodsInfo, subShopType);
                }
            }
        }

        /// <summary>
        /// Setting the input to "0" runs OnInputChange. UpdateRightPanel sets shopGoodsCurrent to
        /// null before calling this, so that handler returns at once.
        /// </summary>
        void ClearSelectItem()
        {
            textName.text = string.Empty;
            textDec.text = Helper.GetLanguage(60001223);
            textInput.text = 0.ToString();
            textHava.text = string.Empty;
            textCost.text = string.Empty;
            textBattleInfo.gameObject.SetActive(false);
            buttonBuy.gameObject.SetActive(true);
        }

        void UpdateRightPanel(ShopGoodsInfo shopGoodsInfo)
        {
            // Assigned before the input text is written, because writing it runs OnInputChange,
            // which reads shopGoodsCurrent.
            shopGoodsCurrent = shopGoodsInfo;
            if (shopGoodsInfo == null)
            {
                ClearSelectItem();
                return;
            }
            Shop_scoreDef conf = Shop_scoreDefManager.Instance.GetDataByID(shopGoodsInfo.goodID);
            GoodsDef goods = GoodsDefManager.Instance.GetDataByID(conf.m_goods_id);
            GoodsDef costItemGoods = GoodsDefManager.Instance.GetDataByID(conf.m_cost_itemID);

            textName.text = goods.m_name;
            textDec.text = goods.m_detail_des;
            // The quantity shown is curNum, or 1 when curNum is 0 or less.
            textInput.text = Mathf.Max(1,curNum).ToString();
            int num;
            int.TryParse(textInput.text, out num);
            long cost = num * conf.m_goods_price_current;

            long hava = 0;
            if (costItemGoods.m_type == 2)
            {
                hava = CurrencyManager.Instance.GetCurrencyByType(conf.m_cost_itemID);
            }
            else
            {
                hava = BaseManager<ItemBagPack>.instance.GetItemNumber(conf.m_cost_itemID, Bag_Type.Bag);
            }
            textCost.text = (num * conf.m_goods_price_current).ToString("N0");
            textHava.text = hava.ToString("N0");

            // For type 4 goods with a rank requirement, buying is hidden only when both ranks from
            // GetRankDef are below m_battleLevel; meeting it with either one shows the buy button.
            if (shopType == 4 && conf.m_battleLevel != 0)
            {
                var battleRank = BattleManager.Instance.GetRankDef(1, MainCharacterBase.instance.mInfo.DestinyIntegral);//获取当前等级排行
                var flagRank = BattleManager.Instance.GetRankDef(2, MainCharacterBase.instance.mInfo.FlagIntegral);//获取当前等级排行

                if (battleRank.m_rank < conf.m_battleLevel && flagRank.m_rank < conf.m_battleLevel)
                {
                    var rankDef = BattleManager.Instance.GetRankDef(conf.m_battleLevel);
                    textBattleInfo.text = string.Format(Helper.GetLanguage(60001224), Helper.GetLanguage(rankDef.m_nameid));
                    textBattleInfo.gameObject.SetActive(true);
                    buttonBuy.gameObject.SetActive(false);
                }
                else
                {
                    textBattleInfo.gameObject.SetActive(false);
                    buttonBuy.gameObject.SetActive(true);
                }
            }
            else if (shopType == 9 
                && !string.IsNullOrEmpty(conf.m_condition))//竞技场形式为  竞技场排名限制，用条件字段配置
            {
                int index;
                int.TryParse(conf.m_condition, out index);
                // m_condition is read as the worst allowed arena rank. With condition "10" and a
                // current rank of 15, 15 > 10 blocks the purchase. If response is null the
                // comparison is false and buying stays open. A limit of 1 uses its own tip text.
                if (ArenaManager.instance.response?.oneCurrentRank > index)
                {
                    int tipId = 60001313;
                    if(index == 1)
                    {
                        tipId = 60001314;
                    }
                    textBattleInfo.text = string.Format(Helper.GetLanguage(tipId), conf.m_condition);
                    textBattleInfo.gameObject.SetActive(true);
                    buttonBuy.gameObject.SetActive(false);
                }
                else
                {
                    textBattleInfo.gameObject.SetActive(false);
                    buttonBuy.gameObject.SetActive(true);
                }
            }
            else
            {
                textBattleInfo.gameObject.SetActive(false);
                buttonBuy.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Runs on currency or bag changes and refreshes only the held amount of the selected
        /// goods' cost item.
        /// </summary>
        void OnCurrencyChanged()
        {
            if (shopGoodsCurrent != null)
            {
                Shop_scoreDef conf = Shop_scoreDefManager.Instance.GetDataByID(shopGoodsCurrent.goodID);
                GoodsDef goods = GoodsDefManager.Instance.GetDataByID(conf.m_cost_itemID);
                long hava = 0;
                if (goods.m_type == 2)
                {
                    hava = CurrencyManager.Instance.GetCurrencyByType(conf.m_cost_itemID);
                }
                else
                {
                    hava = BaseManager<ItemBagPack>.instance.GetItemNumber(conf.m_cost_itemID, Bag_Type.Bag);
                }
                textHava.text = hava.ToString("N0");
            }
        }

        public void OnClickBuy()
        {
            string num = textInput.text;
            if (shopGoodsCurrent != null)
            {
                int realNum;
                Shop_scoreDef conf = Shop_scoreDefManager.Instance.GetDataByID(shopGoodsCurrent.goodID);
                GoodsDef goods = GoodsDefManager.Instance.GetDataByID(conf.m_goods_id);
                GoodsDef costItemGoods = GoodsDefManager.Instance.GetDataByID(conf.m_cost_itemID);
                int.TryParse(num, out realNum);
                // limitNum > 0 marks limited goods, and the amount left is limitNum - buyNum. With
                // limit 5 and 3 bought, asking for 3 is refused because only 2 are left.
                if (shopGoodsCurrent.limitNum > 0 && realNum > shopGoodsCurrent.limitNum - shopGoodsCurrent.buyNum)
                {
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001225));
                    return;
                }
                long cost = realNum * conf.m_goods_price_current;
                long hava = 0;
                if (costItemGoods.m_type == 2)
                {
                    hava = CurrencyManager.Instance.GetCurrencyByType(conf.m_cost_itemID);
                    if (hava < cost)
                    {
                        GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, GameDefine.GetCurrencyName(conf.m_cost_itemID) + Helper.GetLanguage(50020012));
                        return;
                    }
                }
                else
                {
                    hava = BaseManager<ItemBagPack>.instance.GetItemNumber(conf.m_cost_itemID, Bag_Type.Bag);
                    if (hava < cost)
                    {
                        GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, costItemGoods.m_name + Helper.GetLanguage(50020012));
                        return;
                    }
                }
                // Cost item 2000003 opens a cost confirmation through UITipsPanel, and the buy
                // request is sent from its callback. Other cost items are requested at once.
                if (conf.m_cost_itemID == 2000003)
                {
                    UITipsPanel.DoCostTip(conf.m_cost_itemID, cost, realNum, goods.m_id,(bool b)=> {
                        BaseManager<ShopManager>.instance.ReqShopScoreBuy(shopGoodsCurrent.goodID, realNum);
                    },null);
                }
                else
                {
                                BaseManager<ShopManager>.instance.ReqShopScoreBuy(shopGoodsCurrent.goodID, realNum);
                }
            }
            else
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips , Helper.GetLanguage(60001226));
            }
        }

        public void OnClickDel()
        {
            if (shopGoodsCurrent != null)
            {
                int num;
                int.TryParse(textInput.text, out num);
                // The quantity never goes below 0.
                if (num > 0)
                    num--;
                textInput.text = num.ToString();
            }
            else
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips , Helper.GetLanguage(60001226));
            }
        }
        public void OnClickAdd()
        {
            if (shopGoodsCurrent != null)
            {
                int num;
                int.TryParse(textInput.text, out num);
                // The cap is maxNum, or the amount left under a purchase limit. With limit 5 and 2
                // bought the cap is 3, and pressing add at 3 shows the limit tip with no change.
                int realnum = maxNum;
                if (shopGoodsCurrent.limitNum > 0)
                {
                    realnum = shopGoodsCurrent.limitNum - shopGoodsCurrent.buyNum;
                    if (realnum <= 0 || realnum <= num)
                    {
                        GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001225));
                        return;
                    }
                }
                if (num < realnum)
                    num++;
                textInput.text = num.ToString();
            }
            else
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001226));
            }
        }
        /// <summary>
        /// Sets the quantity to the smallest of three values: what the player can afford, what is
        /// left under the limit, and maxNum.
        /// </summary>
        public void OnClickMax()
        {
            if (shopGoodsCurrent != null)
            {
                long num = maxNum;
                Shop_scoreDef conf = Shop_scoreDefManager.Instance.GetDataByID(shopGoodsCurrent.goodID);
                GoodsDef costItemGoods = GoodsDefManager.Instance.GetDataByID(conf.m_cost_itemID);
                long hava = 0;
                // Affordable count uses integer division. For example, 250 held at a price of 30
                // gives 8.
                if (costItemGoods.m_type == 2)
                {
                    hava = CurrencyManager.instance.GetCurrencyByType(conf.m_cost_itemID) / conf.m_goods_price_current;
                }
                else
                {
                    hava = BaseManager<ItemBagPack>.instance.GetItemNumber(conf.m_cost_itemID, Bag_Type.Bag) / conf.m_goods_price_current;
                }
                if (hava == 0)
                {
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, GameDefine.GetCurrencyName(conf.m_cost_itemID) + Helper.GetLanguage(50020012));
                    num = 0;
                }
                else if (shopGoodsCurrent.limitNum > 0)
                {
                    int realnum = shopGoodsCurrent.limitNum - shopGoodsCurrent.buyNum;
                    if (realnum <= 0)
                    {
                        GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001225));
                        num = 0;
                    }
                    else
                        num = realnum >= hava ? hava : realnum;
                }
                else
                {
                    num = hava;
                }
                if (num > maxNum)
                    num = maxNum;
                textInput.text = num.ToString();
            }
            else
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips , Helper.GetLanguage(60001226));
            }
        }

        public void OnClickCharge()
        {
            // The shop hides itself before the other panel opens.
            HideSelf();
            UIManager.Instance.ShowUI("ui_vip_panel", 0);
        }
    }
}
