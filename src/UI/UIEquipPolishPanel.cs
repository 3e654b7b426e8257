/*
 * Runs the equipment polish screen. Two tabs switch between worn equipment and bag equipment, and
 * each list is drawn into reused rows whose toggles pick the item to work on. Picking an item
 * shows its material and currency cost, its saved attributes and any pending attributes. Clicking
 * polish checks both costs, plays a roughly three-second roll of random attribute rows and sends
 * the request. The reply is stored in _response and drawn either when the roll ends or, if it
 * comes later, when it arrives; a confirm dialog then sends the save request. selectItem,
 * curEquipShow and _response carry the state between these steps, and buttonPolish.interactable
 * doubles as the "roll finished" flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using ProtoMessage;
using UIFrameWork;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Game;
using DG.Tweening;
using Util.Resources;

namespace UI
{
	public class UIEquipPolishPanel : MonoBehaviour
	{
		/// <summary>
		/// Minimum use level for an item to be listed. The worn list compares it with m_uselevel,
		/// and the bag list passes it to FindRefineItemByType.
		/// </summary>
		private int levelGlobal = 60;

		//格子高度
		public float itemHeight = 32;

		//属性刷新速度(越小越快)
		public float updateTime = 0.01f;

        [Header("雕琢")]
        public Toggle[] toggleEquiped;
        [SerializeField]
        GameObject equipItem;
        [SerializeField]
        Toggle[] equipSlots;
        [SerializeField]
        GameObject equipeContent;
        [SerializeField]
        GameObject backContent;

        [SerializeField]
        GameObject equipeScroll;
        [SerializeField]
        GameObject backScroll;

        [SerializeField]
        GameObject emptyTips;
        /// <summary>
        /// Indicator with Up and Down children and a Text child showing how much the pending
        /// attributes' score differs from the saved one.
        /// </summary>
        [SerializeField]
        GameObject newValue;
        /// <summary>
        /// Shown only when the pending attributes score higher than the saved ones.
        /// </summary>
        [SerializeField]
        GameObject saveTips;

        #region 左侧装备
        public GoodsInfoItem imageLeftEquip;
		/// <summary>
		/// Placeholder shown while no item is selected.
		/// </summary>
		public GameObject imageLeftAdd;
        #endregion

        #region 右侧装备
        public GoodsInfoItem imageRightEquip;
		#endregion

		#region 属性面板
		public GameObject attrBeforeEmpty;
		public GameObject attrBeforeVertical;
		public TextAttributeValue attrBeforePrefab;
		public GameObject attrAfterEmpty;
		public GameObject attrResultVertical;
		public TextAttributeValue attrResultPrefab;
		/// <summary>
		/// Column of rows filled with random data during the roll. It is hidden again whenever
		/// UpdateEquipAttr redraws the attributes.
		/// </summary>
		public GameObject attrScrollVertical;
		#endregion

		#region 突破材料
		public GameObject imageStone;
		public GameObject textConsume;
		#endregion

		#region 操作按钮
		public Button buttonPolish;
		/// <summary>
		/// Shown in place of buttonPolish while the item has pending, unsaved attributes.
		/// </summary>
		public GameObject buttonPolishNoSave;
		#endregion

		/// <summary>
		/// Popup shown for five seconds when a roll yields more attributes than the item had saved
		/// before it.
		/// </summary>
		public GameObject polishSuccess;

		public AutoRedPointCheck autoRedPointCheck;

        /// <summary>
        /// 当前装备分组查看对象
        /// </summary>
        private UIEquipPanel.EquipShow curEquipShow;

        /// <summary>
        /// Excluded values. The worn list compares them with the slot index, while the bag list
        /// compares them with m_defInfo.m_subType.
        /// </summary>
        public static int[] FilterPart = {4,6,8};

        private int qualityGlobal ;

        /// <summary>
        /// The two server-reply subscriptions are made once here. The backpack subscription is
        /// instead tied to OnEnable and OnDisable.
        /// </summary>
        void Awake()
        {
            for (int i = 0; i < toggleEquiped.Length; i++)
            {
                // The loop variable is copied because a lambda capturing i would see its final
                // value, toggleEquiped.Length, instead of the tab's index.
                int index = i;
                toggleEquiped[i].onValueChanged.AddListener((bool state) =>
                {
                    if (state)
                        OnToggleSelectEquipGrounp((UIEquipPanel.EquipShow)index);
                });
            }
            //注册属性吟唱完成的事件
            GameEventManager.Instance.AddEvent<EquipmentNirvanaResponse>(GameEventEnum.Equip_Polish, updateResponse);
            //注册属性保存消息事件
            GameEventManager.Instance.AddEvent<EquipmentNirvanaSaveResponse>(GameEventEnum.Equip_Polish_Save, updateResponseSave);
        }
		#region What

        private void OnEnable()
        {
            // 界面初始化时才会显示的提示框
            polishSuccess.SetActive(false);
            // Setting isOn to a value it already has raises no onValueChanged, so the handler is
            // invoked explicitly to redraw the worn list each time the panel opens.
            toggleEquiped[0].isOn = true;
            toggleEquiped[0].onValueChanged.Invoke(true);
            //更新列表
            GameEventManager.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBackPack);
		}

        private void OnDisable()
        {
            polishSuccess.SetActive(false);
            GameEventManager.Instance.RemoveEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateBackPack);
        }


        #endregion

        #region 事件

        /// <summary>
        /// 每次刷新背包，重绘装备栏
        /// </summary>
        private void UpdateBackPack()
        {
            // Redraws only the tab being shown, then refreshes the cost display, because a bag
            // change can alter owned material counts.
            switch (curEquipShow)
            {
                case UIEquipPanel.EquipShow.Equipped:
                    SetEquipmentedInfo();
                    break;
                case UIEquipPanel.EquipShow.Un_Equipped:
                    SetBackageEquipmentInfo();
                    break;
            }
            UpdateBackPackItems();
        }

        /// <summary>
        /// 返回吟唱属性
        /// </summary>
        /// <param name="response"></param>
        private void updateResponse(EquipmentNirvanaResponse response)
        {
            // Replies for any item other than the current selection are dropped, so switching
            // items during a roll discards that roll's reply.
            if (selectItem != null && selectItem.ID == response.itemId)
            {
                // The reply is stored here; the result attributes are drawn when the roll
                // finishes, or here if the roll has already finished.
                _response = response;
                //刷新装备显示的属性2015-12-23
                switch (curEquipShow)
                {
                    case UIEquipPanel.EquipShow.Equipped:
                        SetEquipmentedInfo();
                        break;
                    case UIEquipPanel.EquipShow.Un_Equipped:
                        SetBackageEquipmentInfo();
                        break;
                }
                if (buttonPolish.interactable)
                {
                    UpdateEquipAttr(selectItem, true);
                }
            }
        }

        /// <summary>
        /// 保存属性，刷新UI
        /// </summary>
        /// <param name="response"></param>
        private void updateResponseSave(EquipmentNirvanaSaveResponse response)
        {
            // Uses the same item filter as the polish reply. The redraw passes false, so result
            // rows appear without the sweep effect.
            if (selectItem != null && selectItem.ID == response.itemId)
            {
                //刷新装备显示的属性2015-12-23
                switch (curEquipShow)
                {
                    case UIEquipPanel.EquipShow.Equipped:
                        SetEquipmentedInfo();
                        break;
                    case UIEquipPanel.EquipShow.Un_Equipped:
                        SetBackageEquipmentInfo();
                        break;
                }
                //刷新装备属性
                UpdateEquipAttr(selectItem, false);
            }
        }

        /// <summary>
        /// 刷新背包里装备的显示
        /// </summary>
        private void UpdateBackPackItems()
        {
            // Both cost strings are read as "id,amount" pairs, so "7,3" in m_cost_stuff means item
            // 7, three pieces. A part that fails to parse leaves 0, and each string must contain
            // both parts.
            Equip_nirvana_costDef def = BaseManager<EquipSlotManager>.Instance.GetEquipNirvanaCostDef(selectItem);
            string[] split = def.m_cost_stuff.Split(',');
            int itemid = 0;
            int.TryParse(split[0], out itemid);
            int cost = 0;
            int.TryParse(split[1], out cost);

            // These children are looked up by name on every call, so renaming them in the prefab
            // breaks this method.
            GetWay stoneGetWay = imageStone.transform.Find("ImageAdd").GetComponent<GetWay>();
            Text stoneHave = imageStone.transform.Find("TextStoneHava").GetComponent<Text>();
            Image imageIcon = imageStone.transform.Find("ImageIcon").GetComponent<Image>();
            var button=imageIcon.GetComponent<Button>();
            // This method runs on every selection and every bag refresh. Clearing the listeners
            // first keeps one click from opening one tips panel per earlier call.
            button.onClick.RemoveAllListeners();
            GoodsDef stoneTypeDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemid);
            // If the material definition is missing, the method logs and returns before the
            // currency part, so the currency display keeps its previous values.
            if (stoneTypeDef == null)
            {
                Debug.Log("找不到Item配置id " + itemid);
                return;
            }
            button.onClick.AddListener(() =>
            {
                if (stoneTypeDef != null)
                {
                    UIManager.Instance.ShowUI("ui_item_simple_tips_panel", new object[] { stoneTypeDef });
                }
            });
            //请求图标
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(stoneTypeDef.m_icon, (Sprite _sprite) =>
            {
                imageIcon.sprite = _sprite;
            }, true);

            int count = BaseManager<ItemBagPack>.Instance.GetItemNumber(itemid, Bag_Type.Bag);
            stoneGetWay.itemID = itemid;
            // Owning 2 of a cost of 3 shows a red "2" followed by "/3" and reveals the get-way
            // button. Owning 3 shows a plain "3/3" and hides the button.
            if (count < cost)
            {
                stoneHave.text = "<color=#f00>" + count + "</color>/" + cost;
                stoneGetWay.gameObject.SetActive(true);
            }
            else
            {
                stoneHave.text = count + "/" + cost;
                stoneGetWay.gameObject.SetActive(false);
            }


            Text consumeNumber=textConsume.transform.Find("ImageBG/TextValue").GetComponent<Text>();
            Image consumeIcon=textConsume.transform.Find("ImageBG/ImageIcon").GetComponent<Image>();
            //消耗的游戏外货币
            var splitC= def.m_cost_currency.Split(',');
            int currencyId = 0;
            int.TryParse(splitC[0], out currencyId);
            // The currency amount is shown as the raw config text, not as a parsed number.
            consumeNumber.text = splitC[1];
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(GameDefine.GetCurrencyIcon(currencyId), (sprite) => {
                consumeIcon.sprite = sprite;
            }, true);
        }


        /// <summary>
        /// 刷新装备属性
        /// </summary>
        /// <param name="item"></param>
        private void UpdateEquipAttr(Item item,bool isResult)
        {
            // With no item, both attribute areas show their empty placeholders and both indicators
            // are hidden. The polish buttons are left as they were.
            if (item == null)
            {
                attrBeforeEmpty.gameObject.SetActive(true);
                attrBeforeVertical.gameObject.SetActive(false);
                attrAfterEmpty.gameObject.SetActive(true);
                attrResultVertical.gameObject.SetActive(false);
                attrScrollVertical.gameObject.SetActive(false);
                saveTips.SetActive(false);
                newValue.gameObject.SetActive(false);
            }
            else
            {
                // Attribute names are language ids at this base plus the attribute type, so type 5
                // reads id 10010005.
                int nStrId = 10010000;
                attrBeforeEmpty.gameObject.SetActive(item.nirvanaAttr.Count == 0);
                attrBeforeVertical.gameObject.SetActive(item.nirvanaAttr.Count != 0);
                buttonPolish.gameObject.SetActive(item.nirvanaAttrNotSave.Count == 0);
                buttonPolishNoSave.gameObject.SetActive(item.nirvanaAttrNotSave.Count != 0);
                if (item.nirvanaAttrNotSave.Count == 0)
                {
                    saveTips.SetActive(false);
                    newValue.gameObject.SetActive(false);
                }
                else
                {
                    // Compares the score of the pending attributes with that of the saved ones.
                    // With old 120 and new 150, Up shows "30" and saveTips is shown. With old 150
                    // and new 120, Down shows a red "30" and saveTips stays hidden. Equal scores
                    // hide the indicator.
                    int oldValue=FightUtils.Instance.GetNirvanaAttrsFight(item.nirvanaAttr);
                    int newvalue=FightUtils.Instance.GetNirvanaAttrsFight(item.nirvanaAttrNotSave);
                    saveTips.SetActive(newvalue>oldValue);
                    if (newvalue == oldValue)
                    {
                        newValue.gameObject.SetActive(false);
                    }
                    else
                    {
                        newValue.gameObject.SetActive(true);
                        GameObject up=newValue.transform.Find("Up").gameObject;
                        GameObject down=newValue.transform.Find("Down").gameObject;
                        Text number=newValue.transform.Find("Text").GetComponent<Text>();
                        up.gameObject.SetActive(newvalue > oldValue);
                        down.gameObject.SetActive(newvalue < oldValue);
                        if (newvalue > oldValue)
                        {
                            number.text = (newvalue - oldValue).ToString();
                        }
                        else
                        {
                            number.text = string.Format("<color=#F00>{0}</color>", oldValue-newvalue);
                        }
                    }
                }

                // Old rows are removed before rebuilding. Destroy takes effect at the end of the
                // frame, so the new rows are added alongside the old ones until then.
                TextAttributeValue[] o = attrBeforeVertical.GetComponentsInChildren<TextAttributeValue>();

                for (int index = 0; index < o.Length; index++)
                {
                    GameObject.Destroy(o[index].gameObject);
                }

                for (int j = 0; j < item.nirvanaAttr.Count; j++)//装备已洗练的属性
                {
                    var info = item.nirvanaAttr[j];
                    TextAttributeValue uiItem = GameObject.Instantiate<TextAttributeValue>(attrBeforePrefab);
                    attrBeforeVertical.transform.AddChild(uiItem.transform);
                    uiItem.gameObject.SetActive(true);
                    string attrName = Helper.GetLanguage(nStrId + (int)info.type);
                    uiItem.UpdateUI(1, attrName, "+" + info.attrValue);
                }

                // The result column holds only the pending attributes; the saved ones are drawn in
                // the before column above.
                attrAfterEmpty.gameObject.SetActive(item.nirvanaAttrNotSave.Count == 0);
                attrResultVertical.gameObject.SetActive(item.nirvanaAttrNotSave.Count != 0);
                // The rolling column is hidden whenever attributes are drawn, which also ends its
                // display after a roll.
                attrScrollVertical.gameObject.SetActive(false);
                TextAttributeValue[] oScroll = attrResultVertical.GetComponentsInChildren<TextAttributeValue>();
                for (int index = 0; index < oScroll.Length; index++)
                {
                    GameObject.Destroy(oScroll[index].gameObject);
                }

                for (int j = 0; j < item.nirvanaAttrNotSave.Count; j++)//装备已洗练的属性
                {
                    var info = item.nirvanaAttrNotSave[j];
                    TextAttributeValue uiItem = GameObject.Instantiate<TextAttributeValue>(attrResultPrefab);
                    // The sweep effect is turned on only for the rows drawn as the result of a
                    // roll.
                    if (isResult)
                    {
                        uiItem.transform.Find("FX_ui_diaozuosaoguang").gameObject.SetActive(true);
                    }
                    attrResultVertical.transform.AddChild(uiItem.transform);
                    uiItem.gameObject.SetActive(true);
                    string attrName = Helper.GetLanguage(nStrId + (int)info.type);
                    uiItem.UpdateUI(1, attrName, "+" + info.attrValue);
                }
            }
        }

        /// <summary>
        /// 左侧装备选择变化
        /// </summary>
        /// <param name="item"></param>
        private void EquipSelectChange(Item item)
        {
            // selectItem is set first because both UpdateBackPackItems and UpdateEquipAttr below
            // read it.
            selectItem = item;
            if (item == null)
            {
                imageLeftAdd.SetActive(true);
                // Without a selection, the quality-1 sprite fills both the frame and the icon on
                // the left and right cards.
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(1), (Sprite sprite) =>
                {
                    imageLeftEquip.imageQuality.sprite = sprite;
                }, true);

                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(1), (Sprite sprite) =>
                {
                    imageLeftEquip.imageIcon.sprite = sprite;
                }, true);

                imageLeftEquip.textName.text = Helper.GetLanguage(50010254);


                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(1), (Sprite sprite) =>
                {
                    imageRightEquip.imageQuality.sprite = sprite;
                }, true);

                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(1), (Sprite sprite) =>
                {
                    imageRightEquip.imageIcon.sprite = sprite;
                }, true);
                imageRightEquip.textName.text = Helper.GetLanguage(50010254);
            }
            else
            {
                imageLeftAdd.SetActive(false);
                // The left and right cards both show the selected item.
                imageLeftEquip.UpdateUI(item.configID, string.Empty);
                imageRightEquip.UpdateUI(item.configID, string.Empty);
            }

            UpdateBackPackItems();//右侧材料界面
            UpdateEquipAttr(selectItem,false);
        }

        /// <summary>
        /// 所有页面UI重置,为了更好展示，操作完后重置操作，可切换界面刷新
        /// </summary>
        private void ResetUI()
        {
            // Used when the chosen tab lists no item: the empty hint is shown and the selection
            // and displays are cleared.
            emptyTips.SetActive(true);
            EquipSelectChange(null);
        }

        Item selectItem;
		int oldItemAttrCount;
		/// <summary>
		/// 洗练
		/// </summary>
		public void OnClickPolish()
		{
			if (selectItem != null)
			{
				Equip_nirvana_costDef def = BaseManager<EquipSlotManager>.Instance.GetEquipNirvanaCostDef(selectItem);
				// The material cost is checked before the currency cost. Either failure shows a
				// moving tip with the goods name looked up from that pair's id part, and returns
				// without sending a request.
				if (!GameDefine.CheckCost(def.m_cost_stuff))
				{
					string[] split = def.m_cost_stuff.Split(',');
					int itemid = 0;
					int.TryParse(split[0], out itemid);
					GoodsDef goodDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemid);
					SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, string.Format(Helper.GetLanguage(50010257), goodDef.m_name));
					return;
				}
				if (!GameDefine.CheckCost(def.m_cost_currency))
				{
					string[] split = def.m_cost_currency.Split(',');
					int itemid = 0;
					int.TryParse(split[0], out itemid);
					GoodsDef goodDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemid);
					SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, string.Format(Helper.GetLanguage(50010257), goodDef.m_name));
					return;
				}
				// The saved attribute count is recorded before the roll. The roll's OnComplete
				// compares it with the reply's count to decide whether to show polishSuccess.
				oldItemAttrCount = selectItem.nirvanaAttr.Count;
				// StartMove clears _response, so it runs before the request is sent, leaving the
				// slot empty for this request's reply.
				StartMove();
				BaseManager<EquipSlotManager>.Instance.RequestEquipPolish(selectItem.ID);
			}
		}

		/// <summary>
		/// 保存属性点击
		/// </summary>
		public void OnClickPolishSave()
		{
			// selectItem is checked again inside the callback because the selection can change
			// while the dialog is open.
			UITipsPanel.DoSimple(Helper.GetLanguage(50010258), true, (b) =>
			{
				if (selectItem != null)
				{
					BaseManager<EquipSlotManager>.Instance.RequestEquipPolishSave(selectItem.ID);
				}
			});
		}

        EquipmentNirvanaResponse _response;

        #region 洗练动画

		/// <summary>
		/// 更新数据
		/// </summary>
		/// <param name="uiItem"></param>
		private void UpdateItemDate(TextAttributeValue uiItem)
		{
			int nStrId = 10010000;
			// Random.Range with int arguments excludes the upper bound, giving ids 405–434 and
			// values 50–299. These values are only shown during the roll.
			int nAttrId = UnityEngine.Random.Range(405, 435);
			string attrName = Helper.GetLanguage(nStrId + nAttrId);
			int nAttrValue = UnityEngine.Random.Range(50, 300);
			uiItem.UpdateUI(1,attrName,"+"+nAttrValue);                                                      
		}

		/// <summary>
		/// 开始洗练
		/// </summary>
		void StartMove()
		{
            // Clears any earlier reply so that OnComplete draws a result only once this roll's
            // reply has arrived.
            _response = null;
			// Disabling the button also marks the roll as running; updateResponse reads this to
			// decide whether it should draw the result itself.
			buttonPolish.interactable = false;
			attrAfterEmpty.gameObject.SetActive(false);
			attrResultVertical.gameObject.SetActive(false);
			attrScrollVertical.gameObject.SetActive(true);
			// includeInactive is true so that hidden rows are also switched on and filled.
			TextAttributeValue[] oScroll = attrScrollVertical.GetComponentsInChildren<TextAttributeValue>(true);
			foreach (TextAttributeValue item in oScroll)
			{
				item.gameObject.SetActive(true);
				UpdateItemDate(item);
			}

			// Each step moves the column up by itemHeight in updateTime. With the default restart
			// looping, every step snaps back to the start, and OnStepComplete rotates the rows,
			// which makes the column look like a continuous scroll for (int)(3 / updateTime)
			// steps.
			attrScrollVertical.transform.DOLocalMoveY(itemHeight, updateTime).SetEase(Ease.Linear).SetLoops((int)(3f / updateTime)).OnComplete(() =>
			{
                buttonPolish.interactable = true;
				// A zero-duration tween puts the column back at its starting Y.
				attrScrollVertical.transform.DOLocalMoveY(0, 0);
                if (selectItem == null) return;
                // The result is drawn here only if the server reply arrived during the roll; a
                // reply that comes later is drawn by updateResponse, not by this callback.
                if (_response == null) return;
                UpdateEquipAttr(selectItem,true);
                polishSuccess.SetActive(false);
                Helper.StopTimerAction();
                // The success popup appears only when the reply has more attributes than were
                // saved before the roll, and it closes itself after five seconds.
                if (_response.nirvanaAttr.Count > oldItemAttrCount)
                {
                    polishSuccess.SetActive(true);
                    Helper.AddTimerAction(5, () =>
                    {
                        polishSuccess.SetActive(false);
                    });
                }
               
                // The result column briefly grows to 1.1 and shrinks back, in two steps of 0.1
                // seconds each.
                Sequence s = DOTween.Sequence();
                s.Append(attrResultVertical.transform.DOScale(1.1f, 0.1f));
                s.Append(attrResultVertical.transform.DOScale(1f, 0.1f));
			}).OnStepComplete(() =>
			{
				// The top row is moved to the bottom and given new random text, so the column
				// stays filled while it snaps back.
				TextAttributeValue uiItem = attrScrollVertical.transform.GetChild(0).GetComponent<TextAttributeValue>();
				uiItem.transform.SetAsLastSibling();
				UpdateItemDate(uiItem);
			});
		}

		#endregion
        #endregion

        #region 界面处理

        /// <summary>
        /// 筛选装备分组显示
        /// </summary>
        private void OnToggleSelectEquipGrounp(UIEquipPanel.EquipShow equip_show)
        {
            //记录状态
            curEquipShow = equip_show;
            bool hasSelect = false;
            switch (equip_show)
            {
                case UIEquipPanel.EquipShow.Equipped:
                    toggleEquiped[0].isOn = true;
                    toggleEquiped[1].isOn = false;
                    hasSelect=SetEquipmentedInfo() > 0;
                    if (hasSelect)
                    {
                        // GetComponentsInChildren without includeInactive returns only the shown
                        // rows, so the first listed item is selected. The explicit Invoke covers
                        // the case where that toggle was already on and would raise no event.
                        Toggle[] list = equipeContent.transform.GetComponentsInChildren<Toggle>();
                        for (int i = 0; i < list.Length; i++)
                        {
                            list[i].isOn = i == 0;
                            if (i == 0)
                            {
                                list[i].onValueChanged.Invoke(true);
                            }
                        }
                    }
                    break;
                case UIEquipPanel.EquipShow.Un_Equipped:
                    toggleEquiped[0].isOn = false;
                    toggleEquiped[1].isOn = true;
                    hasSelect =  SetBackageEquipmentInfo() > 0;
                    if (hasSelect)
                    {
                        Toggle[] list = backContent.transform.GetComponentsInChildren<Toggle>();
                        for (int i = 0; i < list.Length; i++)
                        {
                            list[i].isOn = i == 0;
                            if (i == 0)
                            {
                                list[i].onValueChanged.Invoke(true);
                            }
                        }
                    }
                    break;
            }
            // When the tab lists nothing, the selection, the cost display and the attributes are
            // all reset.
            if (!hasSelect)
            {
                ResetUI();
            }
            else
            {
                emptyTips.SetActive(false);
            }
        }

        /// <summary>
        /// 绘制装备条目
        /// </summary>
        /// <param name="_tf"></param>
        /// <param name="item"></param>
        /// <param name="type"></param>
        private void DrawEquip(Transform _tf, Item _item, int type,bool isZhuagbei)
        {
            #region  物品显示
            // Worn-list row drawer: unlike the bag variant, it registers the row's red point under
            // a key built from the item ID.
            Image quality = _tf.transform.Find("ImageQuality").GetComponent<Image>();
            Image icon = quality.transform.Find("ImageIcon").GetComponent<Image>();
            Text nameText = _tf.transform.Find("TextSlotName").GetComponent<Text>();
            Text level = _tf.transform.Find("TextLevel").GetComponent<Text>();
            var redPoint = _tf.transform.Find("ImageRedPoint").GetComponent<Image>();
            if (_item == null)
            {
                _tf.gameObject.SetActive(false);
                return;
            }
            else
            {
                // The key prefix matches the one SetEquipmentedInfo clears, so red points
                // registered by earlier redraws are dropped before new ones are added.
                autoRedPointCheck.AddDynamicRed(redPoint.gameObject, "Equip_Polish_Item_" + _item.ID);
                _tf.gameObject.SetActive(true);
                nameText.color = ItemBagPack.GetItemQualityColor(_item.m_defInfo.m_quality);
                nameText.text = EquipRefineUtils.Instance.GetEquipRefineName(_item.refineLevel) + _item.m_defInfo.m_name;
                level.text = _item.m_defInfo.m_uselevel.ToString() + Helper.GetLanguage(50020002);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(_item.m_defInfo.m_quality), (Sprite _sprite) =>
                {
                    quality.sprite = _sprite;
                }, false);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(_item.m_defInfo.m_icon, (Sprite _sprite) =>
                {
                    icon.sprite= _sprite;
                }, false);
            }
            #endregion

            #region 事件监听

            Item itemTemp = _item;

            // Rows are reused across redraws, so the old listener is removed; otherwise one toggle
            // would select every item it has ever shown.
            _tf.GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
            _tf.GetComponent<Toggle>().onValueChanged.AddListener((bool value) =>
                {
                    if (value)
                    {
                        EquipSelectChange(itemTemp);
                    }
                });

            Button qulityButton = quality.GetComponent<Button>();
            qulityButton.onClick.RemoveAllListeners();
            qulityButton.onClick.AddListener(() =>
            {
                // The tips panel receives 1 for worn items and 0 for bag items, along with the
                // item itself.
                BaseManager<ItemBagPack>.Instance.curSelectItem = _item;
                UIManager.Instance.ShowUI("ui_equip_tips2_panel", new object[] { isZhuagbei?1:0, _item });
            });
            #endregion
        }
        private void DrawEquip(Transform _tf, Item _item, bool isZhuagbei)
        {
            #region  物品显示
            Image quality = _tf.transform.Find("ImageQuality").GetComponent<Image>();
            Image icon = quality.transform.Find("ImageIcon").GetComponent<Image>();
            Text nameText = _tf.transform.Find("TextSlotName").GetComponent<Text>();
            Text level = _tf.transform.Find("TextLevel").GetComponent<Text>();
            var redPoint = _tf.transform.Find("ImageRedPoint").GetComponent<Image>();
            // Bag rows never show a red point.
            redPoint.gameObject.SetActive(false);
            if (_item == null)
            {
                _tf.gameObject.SetActive(false);
                return;
            }
            else
            {
                _tf.gameObject.SetActive(true);
                nameText.color = ItemBagPack.GetItemQualityColor(_item.m_defInfo.m_quality);
                nameText.text = EquipRefineUtils.Instance.GetEquipRefineName(_item.refineLevel) + _item.m_defInfo.m_name;
                level.text = _item.m_defInfo.m_uselevel.ToString() + Helper.GetLanguage(50020002);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(_item.m_defInfo.m_quality), (Sprite _sprite) =>
                {
                    quality.sprite = _sprite;
                }, false);
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(_item.m_defInfo.m_icon, (Sprite _sprite) =>
                {
                    icon.sprite = _sprite;
                }, false);
            }
            #endregion

            #region 事件监听

            Item itemTemp = _item;

            _tf.GetComponent<Toggle>().onValueChanged.RemoveAllListeners();
            _tf.GetComponent<Toggle>().onValueChanged.AddListener((bool value) =>
            {
                if (value)
                {
                    EquipSelectChange(itemTemp);
                }
            });

            Button qulityButton = quality.GetComponent<Button>();
            qulityButton.onClick.RemoveAllListeners();
            qulityButton.onClick.AddListener(() =>
            {
                BaseManager<ItemBagPack>.Instance.curSelectItem = _item;
                UIManager.Instance.ShowUI("ui_equip_tips2_panel", new object[] { isZhuagbei?1:0, _item });
            });
            #endregion
        }

        /// <summary>
        /// 查看已穿戴的装备
        /// </summary>
        private int SetEquipmentedInfo()
        {
            // Only one list is visible at a time; this switches to the worn list.
            equipeScroll.SetActive(true);
            backScroll.SetActive(false);
            autoRedPointCheck.ClearContainsKeyRed("Equip_Polish_Item_");
            int index = 0;
            for (int i = 0; i < equipSlots.Length; i++)
            {
                Item item = BaseManager<EquipSlotManager>.Instance.GetEquip(i);
                if (item == null)
                {
                    equipSlots[i].transform.gameObject.SetActive(false);
                }
                else
                {
                    if (FilterPart.Contains(i) == true)
                    {
                        equipSlots[i].transform.gameObject.SetActive(false);
                        continue;
                    }
                    // Items below the level floor or below qualityGlobal are hidden and not
                    // counted.
                    if (item.m_defInfo.m_uselevel < levelGlobal || item.m_defInfo.m_quality < qualityGlobal)
                    {
                        equipSlots[i].transform.gameObject.SetActive(false);
                        continue;
                    }
                    DrawEquip(equipSlots[i].transform, item, i,true);
                     index++;
                }
            }
            BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Equip_Polish);
            GridLayoutGroup vertical = equipeContent.GetComponent<GridLayoutGroup>();
            // The content height grows by 96.45 per listed item, so three listed items give a
            // height of 289.35.
            vertical.GetComponent<RectTransform>().sizeDelta = new Vector2(vertical.GetComponent<RectTransform>().sizeDelta.x, 96.45f * index);
            return index;
        }

        /// <summary>
        /// 查看未穿戴的装备
        /// </summary>
        private int SetBackageEquipmentInfo()
        {
            int index = 0;
            equipeScroll.SetActive(false);
            backScroll.SetActive(true);

            // This call already applies the level and quality floors; only the FilterPart check is
            // left for the loop below.
            List<Item> itemList = BaseManager<ItemBagPack>.instance.FindRefineItemByType(Item_MainType.Equip, levelGlobal,qualityGlobal);
            // Rows are reused by position: child j shows itemList[j] whenever that child exists.
            int i = backContent.transform.childCount;
            if(i > itemList.Count)
            {
                // Children beyond the list length are hidden, not destroyed, so later redraws can
                // reuse them.
                for(int j = itemList.Count; j < i; j++)
                {
                    backContent.transform.GetChild(j).gameObject.SetActive(false);
                }
            }

            for (int j = 0; j < itemList.Count; j++)
            {
                // A filtered item hides the child at its own position, which keeps child positions
                // aligned with itemList positions.
                if (FilterPart.Contains(itemList[j].m_defInfo.m_subType) == true)
                {
                    if (j < i)
                    {
                        backContent.transform.GetChild(j).gameObject.SetActive(false);
                    }
                    continue;
                }
                // index counts only the shown items; it sets the content height and is the return
                // value.
                index++;
                if(j < i)
                {
                    DrawEquip(backContent.transform.GetChild(j), itemList[j], false);
                }
                else
                {
                    GameObject icon = GameObject.Instantiate<GameObject>(equipItem);
                    icon.SetActive(true);
                    icon.transform.SetParent(backContent.transform);
                    // SetParent keeps the world scale by default, so the local scale is reset to 1
                    // under the content.
                    icon.transform.localScale = new Vector3(1, 1, 1);
                    DrawEquip(icon.transform, itemList[j], false);
                }
            }
            GridLayoutGroup vertical = backContent.GetComponent<GridLayoutGroup>();
            vertical.GetComponent<RectTransform>().sizeDelta = new Vector2(vertical.GetComponent<RectTransform>().sizeDelta.x, 96.45f * index);
            return index;
        }

        #endregion
    }
}
