/*
 * Shows a selectable list of equipment candidates for a main item, in one of two modes set by
 * selectType: 1 sends an inherit event and 2 a refine event. PreShow reads the mode, the main item
 * and an optional material item from its arguments, then UpdateEquipList rebuilds the rows. The
 * material item comes first, then the item EquipSlotManager returns for the main item's subType,
 * then bag items of that subType, each filtered through AddItemInList by the mode's check.
 * Toggling a row records selectedItem and isEquipPut, which the select button sends as a game
 * event before the panel hides.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.Resources;

namespace UI
{
    public class UIEquipListPanel : UIBase
    {
        #region Inspector

        [SerializeField]
        private GameObject itemPrefab;

        [SerializeField]
        private Transform itemContainer;

        [SerializeField]
        private Button buttonClose;

        [SerializeField]
        private Button buttonSelect;

        [SerializeField]
        private GameObject emptyView;

        public Text textTitle;
        public Text textEmptyTips;

        #endregion

        /// <summary>
        /// Rows instantiated by AddEquipItem; UpdateEquipList destroys and clears them before each
        /// rebuild.
        /// </summary>
        private List<GameObject> equipList = new List<GameObject>();
        private Item mainItem;
        private Item materialItem;
        private Item selectedItem;
        /// <summary>
        /// Set together with selectedItem from the toggled row's isZhuangbei flag and forwarded
        /// with it in the select event.
        /// </summary>
        private bool isEquipPut;

        /// <summary>
        /// Mode from PreShow's first argument; only 1 and 2 produce titles, rows or events, so any
        /// other value shows an empty list and the select button just hides the panel.
        /// </summary>
        private int selectType = 0;

        private int levelGlobal = 0;
        private int qualityGlobal = 0;

        public UIEquipListPanel() : base()
        {
        }

        public override void OnLoaded()
        {
            base.OnLoaded();

            // A click on the panel's own object closes it, the same as the close button.
            AddEventTrigger(base.gameObject, EventTriggerType.PointerClick, delegate (BaseEventData arg0)
            {
                this.HideSelf();
            });

            buttonClose.onClick.AddListener(delegate ()
            {
                this.HideSelf();
            });

            buttonSelect.onClick.AddListener(delegate ()
            {
                // With no row toggled on, or a mode other than 1 or 2, no event fires and the
                // panel only hides.
                if (selectedItem != null)
                {
                    if (selectType == 1)
                    {
                        GameEventManager.Instance.OnEvent(GameEventEnum.Equip_Inherit_Selected, selectedItem, isEquipPut);
                    }
                    else if (selectType == 2)
                    {
                        GameEventManager.Instance.OnEvent(GameEventEnum.Equip_Refine_Select, selectedItem, isEquipPut);
                    }
                }

                this.HideSelf();
            });
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            // Also closes the tips panel that a row's quality button may have opened, so it does
            // not stay open after this list.
            UIManager.Instance.HideUI("ui_equip_tips2_panel", false);
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            // _args must hold an int at index 0 and Item references at 1 and 2, with the material
            // allowed to be null; fewer entries or other types throw on these casts.
            selectType = (int)_args[0];

            switch (selectType)
            {
                case 1:
                    textTitle.text = Helper.GetLanguage(50010003);
                    textEmptyTips.text = Helper.GetLanguage(50010004);
                    break;
                case 2:
                    textTitle.text = Helper.GetLanguage(50010005);
                    textEmptyTips.text = Helper.GetLanguage(50010006);
                    break;
            }

            mainItem = (Item)_args[1];
            materialItem = (Item)_args[2];
            UpdateEquipList();
        }

        private void AddEquipItem(Item item, bool isZhuangbei, bool isXuanzhe)
        {
            GameObject itemObject = GameObject.Instantiate(itemPrefab);
            UIEquipListPanelItem uiItem = itemObject.GetComponent<UIEquipListPanelItem>();
            // Both sprites arrive through callbacks, so the icon and quality frame are filled when
            // loading completes, possibly after the row is already visible.
            ResourceManager.Instance.LoadSpriteAsset(item.m_defInfo.m_icon, delegate (Sprite sprite)
            {
                uiItem.imageIcon.sprite = sprite;
            }, true);
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(item.m_defInfo.m_quality), delegate (Sprite sprite)
            {
                uiItem.imageQuality.sprite = sprite;
            }, true);
            uiItem.imageQuality.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                // The tips panel gets 1 when the row's isZhuangbei flag is set and 0 otherwise,
                // plus the item.
                UIManager.Instance.ShowUI("ui_equip_tips2_panel", isZhuangbei ? 1 : 0, item);
            });
            
            uiItem.GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool value)
            {
                // Only a toggle turning on records the choice; turning one off leaves selectedItem
                // as it was.
                if (value)
                {
                    this.selectedItem = item;
                    this.isEquipPut = isZhuangbei;
                }
            });
            uiItem.imageXuanzhe.gameObject.SetActive(isXuanzhe);
            uiItem.textName.text = EquipRefineUtils.Instance.GetEquipRefineName(item.refineLevel) + item.m_defInfo.m_name;
            uiItem.textName.color = ItemBagPack.GetItemQualityColor(item.m_defInfo.m_quality);

            if (selectType == 1)
            {
                int value = BaseManager<EquipIntensifyManager>.Instance.GetIntensifyLevel(item);
                // For example, an intensify level of 3 gives the label text followed by "+3".
                uiItem.textFight.text = string.Format("{0}+{1}", Helper.GetLanguage(60000022), value.ToString());
            }
            else if (selectType == 2)
            {
                uiItem.textFight.text = string.Format("{0}{1}", Helper.GetLanguage(60000045), FightUtils.Instance.GetFight(item));
            }

            // The scale is reset after parenting so the row keeps unit size inside the container.
            itemObject.transform.SetParent(itemContainer);
            itemObject.transform.localScale = Vector3.one;
            itemObject.SetActive(true);

            equipList.Add(itemObject);
        }

        private void UpdateEquipList()
        {
            foreach (GameObject go in equipList)
            {
                if (go != null)
                {
                    // Destroy is deferred to the end of the frame, so the list is cleared right
                    // after instead of waiting for entries to become null.
                    GameObject.Destroy(go);
                }
                
            }

            emptyView.SetActive(true);
            equipList.Clear();

            // Clearing the choice here stops the select button from sending an item whose row was
            // just destroyed.
            selectedItem = null;

            if (mainItem == null)
            {
                // Without a main item the empty view stays shown and no rows are built.
                return;
            }

            //被吸收的装备
            if (materialItem != null)
            {
                Item myZhuangbei = BaseManager<EquipSlotManager>.Instance.GetEquip(materialItem.m_defInfo.m_subType);

                // The material row is flagged isZhuangbei only when it is the same item
                // EquipSlotManager returns for its subType; its isXuanzhe flag is always set,
                // which shows the imageXuanzhe mark.
                if (myZhuangbei != null && myZhuangbei.ID == materialItem.ID)
                {
                    this.AddItemInList(materialItem, true, true);
                }
                else
                {
                    this.AddItemInList(materialItem, false, true);
                }
            }

            Item myZhuangbei2 = BaseManager<EquipSlotManager>.Instance.GetEquip(mainItem.m_defInfo.m_subType);

            // The slot item is added only when it is neither the main item nor the material item
            // already listed, so neither source yields the same item twice.
            if (myZhuangbei2 != null && myZhuangbei2.ID != mainItem.ID ) 
            {
                if (materialItem == null || materialItem.ID != myZhuangbei2.ID)
                {
                    this.AddItemInList(myZhuangbei2, true, false);
                }
            }

            List<Item> itemList = Util.BaseManager<ItemBagPack>.Instance.FindItemBySlot(ProtoMessage.Bag_Type.Bag, mainItem.m_defInfo.m_subType);
            foreach (Item item in itemList)
            {
                // Bag items skip the main item and the material item for the same reason.
                if (item.ID == mainItem.ID)
                {
                    continue;
                }

                if (materialItem == null || materialItem.ID != item.ID)
                {
                    this.AddItemInList(item, false, false);
                }
            }

            // The empty view shows again only if no candidate existed or every one failed the
            // mode's check.
            emptyView.SetActive(equipList.Count == 0);
        }

        /// <summary>
        /// Every row passes through here: mode 1 adds items that pass
        /// EquipIntensifyManager.CheckInherit against the main item, mode 2 those that pass
        /// UIEquipRefinePanel.IsCanRefine, and any other mode adds nothing.
        /// </summary>
        private void AddItemInList(Item item, bool isZhuangbei, bool isXuanzhe)
        {
            if (selectType == 1)
            {
                if (EquipIntensifyManager.CheckInherit(mainItem, item))
                {
                    AddEquipItem(item, isZhuangbei, isXuanzhe);
                }
            }
            else if (selectType == 2)
            {
                if (UIEquipRefinePanel.IsCanRefine(mainItem, item))
                {
                    AddEquipItem(item, isZhuangbei, isXuanzhe);
                }
            }
        }
    }
}
