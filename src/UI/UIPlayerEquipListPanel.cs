/*
 * Lists the equipment for one equip slot: first the piece worn in that slot, then the bag items
 * that fit it and that the player can use at their level and career. PreShow takes the slot index
 * from its first argument and builds the rows. UpdateEquipList rebuilds them again whenever the
 * EquipSlotUI_UpdateEquip event fires, destroying the previous rows first. The worn row offers
 * unequip and each bag row offers equip, while tapping a row's quality frame opens the tips panel.
 * The close, strengthen, equip and unequip actions all hide the tips panel and this panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Game;
using Util.SingleInstance;
using Util.Resources;

namespace UI
{ 
	/// <summary>
	/// 玩家装备穿戴列表界面
	/// </summary>
	public class UIPlayerEquipListPanel : UIFrameWork.UIBase
	{
		[SerializeField]
		private GameObject itemPrefab;
		[SerializeField]
		private Transform itemContainer;
		[SerializeField]
		private Button buttonClose;
		[SerializeField]
		private Button buttonEqiup;

		/// <summary>
		/// Set in PreShow from the first argument; every rebuild and the strengthen, equip and
		/// unequip actions act on this slot.
		/// </summary>
		private int selectSlotIndex;

		/// <summary>
		/// Rows built by the last UpdateEquipList call, kept so the next call can destroy them
		/// before building new ones.
		/// </summary>
		private List<GameObject> equipList = new List<GameObject>();

		/// <summary>
		/// Zero means no SortingOrderChange event has targeted this panel yet; any other value
		/// overrides the order the base class assigns.
		/// </summary>
		private int orderInLayer = 0;

		public override void OnLoaded()
		{
			base.OnLoaded ();
			// A click on the panel's own background area closes it together with the tips panel.
			UIFrameWork.UIBase.AddEventTrigger (gameObject, EventTriggerType.PointerClick, (BaseEventData args) => {
				UIFrameWork.UIManager.Instance.HideUI("ui_equip_tips2_panel");
				HideSelf();
			});
			buttonClose.onClick.AddListener (() => {
				UIFrameWork.UIManager.Instance.HideUI("ui_equip_tips2_panel");
				HideSelf();
			});
			buttonEqiup.onClick.AddListener (() => {
                // The strengthen button does nothing unless the intensify function is open at the
                // player's current level. It opens the equip panel on the worn item's subtype, or
                // without a subtype when the slot is empty.
                if(OpenFunctionDefManager.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.QIANGHUA,MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level))
                {
                    Item equip = EquipSlotManager.Instance.GetEquip(selectSlotIndex);
                    if (equip != null)
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.Intensify, equip.m_defInfo.m_subType);
                    }
                    else
                    {
                        UIFrameWork.UIManager.Instance.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.Intensify);
                    }
                    UIFrameWork.UIManager.Instance.HideUI("ui_equip_tips2_panel");
                    HideSelf();
                }
               
			});
			GameEventManager.Instance.AddEvent (GameEventEnum.EquipSlotUI_UpdateEquip, UpdateEquipList);

            // The event is broadcast with a panel name, so only events naming this panel change
            // its order.
            GameEventManager.Instance.AddEvent<int, string>(GameEventEnum.SortingOrderChange, (int _orderInLayer, string panelName) =>
            {
                if (panelName == "ui_player_equip_list_panel")
                {
                    orderInLayer = _orderInLayer;
                    this.GetComponent<Canvas>().sortingOrder = orderInLayer;
                }
            });
		}

        public override void OnSortingOrderChange(int _newOrder)
        {
            base.OnSortingOrderChange(_newOrder);

            // Runs after the base call so that a stored override replaces whatever order the base
            // class just set.
            if (orderInLayer != 0)
            {
                this.GetComponent<Canvas>().sortingOrder = orderInLayer;
            }
        }

		public override void OnHide (UIFrameWork.UIBase _next_ui)
		{
			base.OnHide (_next_ui);
		}

		public override void PreShow (UIFrameWork.UIBase _pre_ui, params object[] _args)
		{
			base.PreShow (_pre_ui, _args);
			// The first argument must be a boxed int; with no arguments or another type this line
			// throws before any rows are built.
			selectSlotIndex = (int)_args[0];
			UpdateEquipList ();
		}

		public void UnequipItem()
		{
			UIFrameWork.UIManager.Instance.HideUI("ui_equip_tips2_panel");
			HideSelf();
			EquipSlotManager.Instance.UnEquip(selectSlotIndex);
		}

		private void UpdateEquipList()
		{
			// Rows may already have been destroyed along with their parent, so null entries are
			// skipped rather than destroyed.
			for (int i = 0; i < equipList.Count; ++i)
			{
				if (equipList[i] != null)
				{
					UnityEngine.Object.Destroy(equipList[i]);
				}
			}
			equipList.Clear ();

			GameObject item = null;
			UIPlayerPanelEquipListItem uiItem = null;
			// Counts the rows actually built, worn item included, and sets the container height at
			// the end.
			int index = 0;
			Item equip = EquipSlotManager.Instance.GetEquip (selectSlotIndex);
			if (equip != null)
			{
				item = UnityEngine.Object.Instantiate(itemPrefab);
				// Returning here also skips the container resize, so its height stays at its
				// previous value.
				if(item == null)
				{
					return;
				}
				uiItem = item.GetComponent<UIPlayerPanelEquipListItem>();
				UIPlayerPanelEquipListItem wornItem = uiItem;
				// The sprites load through callbacks that write into this row's item; the icon and
				// quality frame may appear after the row is already shown.
				ResourceManager.Instance.LoadSpriteAsset(equip.m_defInfo.m_icon, (Sprite sprite) => {
					wornItem.imageIcon.sprite = sprite;
				});
				ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(equip.m_defInfo.m_quality), (Sprite sprite) => {
					wornItem.imageQuality.sprite = sprite;
				});
				// The worn row shows only the unequip control; its tips panel opens with mode 1,
				// while bag rows use mode 0.
				uiItem.btnUnequip.SetActive(true);
				uiItem.btnEquip.SetActive(false);
				uiItem.imageQuality.GetComponent<Button>().onClick.AddListener(() => {
					UIFrameWork.UIManager.Instance.ShowUI("ui_equip_tips2_panel", 1, equip);
				});
                uiItem.textName.text = Util.EquipRefineUtils.Instance.GetEquipRefineName(equip.refineLevel) + equip.m_defInfo.m_name;
                uiItem.textName.color = ItemBagPack.GetItemQualityColor(equip.m_defInfo.m_quality);
				int score = Equip_base_attributeDefManager.instance.GetDataByID(equip.configID).m_score;
				uiItem.textFight.text = Util.Helper.GetLanguage(50020017) + " " + score;
				item.transform.SetParent(itemContainer);
				item.transform.localScale = Vector3.one;
				uiItem.imageUp.gameObject.SetActive(false);
				item.SetActive (true);
				equipList.Add (item);
				index++;
			}
			
			// Candidates are bag items registered for the same slot, filtered below by the
			// player's level and career.
			List<Item> storeItem = ItemBagPack.Instance.FindItemBySlot(ProtoMessage.Bag_Type.Bag, selectSlotIndex);
			foreach (Item _item in storeItem)
			{
                // An item is skipped when its use level is above the player's level or its career
                // differs from the player's career.
                if (_item.m_defInfo.m_uselevel > MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level)
                { 
                    continue;                
                }
                if (_item.m_defInfo.m_career != (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career)
                { 
                    continue;                
                }
				item = UnityEngine.Object.Instantiate(itemPrefab);
				if(item == null)
				{
					return;
				}
                uiItem = item.GetComponent<UIPlayerPanelEquipListItem>();
				UIPlayerPanelEquipListItem rowItem = uiItem;
				ResourceManager.Instance.LoadSpriteAsset(_item.m_defInfo.m_icon, (Sprite sprite) => {
					rowItem.imageIcon.sprite = sprite;
				});
				ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(_item.m_defInfo.m_quality), (Sprite sprite) => {
					rowItem.imageQuality.sprite = sprite;
				});
				uiItem.btnUnequip.SetActive(false);
				uiItem.btnEquip.SetActive(true);
				uiItem.btnEquip.GetComponent<Button>().onClick.AddListener(() => {
					UIFrameWork.UIManager.Instance.HideUI("ui_equip_tips2_panel");
					HideSelf();
					EquipSlotManager.Instance.Equip(_item.ID, 0);
				});
				uiItem.imageQuality.GetComponent<Button>().onClick.AddListener(() => {
					UIFrameWork.UIManager.Instance.ShowUI("ui_equip_tips2_panel", 0, _item);
				});
                uiItem.textName.text = Util.EquipRefineUtils.Instance.GetEquipRefineName(_item.refineLevel) + _item.m_defInfo.m_name;
                uiItem.textName.color = ItemBagPack.GetItemQualityColor(_item.m_defInfo.m_quality);
				int score = Equip_base_attributeDefManager.instance.GetDataByID(_item.configID).m_score;
				uiItem.textFight.text = Util.Helper.GetLanguage(50020017) + " " + score;
				item.transform.SetParent(itemContainer);
				item.transform.localScale = Vector3.one;
				// With an empty slot every candidate gets the up arrow; otherwise only a strictly
				// higher fight score does, e.g. 120 against a worn 100 shows it while 100 against
				// 100 does not.
				if (equip == null)
				{
					uiItem.imageUp.gameObject.SetActive(true);
				}
				else
				{
					uiItem.imageUp.gameObject.SetActive(ItemBagPack.CalculateFightByItem(_item) > ItemBagPack.CalculateFightByItem(equip));
				}
				item.SetActive (true);
				equipList.Add (item);
				index++;
			}
            // Each row is given 100 units of height: a worn item plus three candidates gives 400.
            // A width delta of 0 leaves the width to the anchors.
            itemContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(0, index * 100);

		}
	}
}
