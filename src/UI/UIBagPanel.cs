/*
 * Drives the inventory window, which has a bag grid and a storage grid of toggle cells, plus a
 * detail pane and action buttons for the selected bag item. Cell objects are created once and
 * added to as the item manager's capacity grows. Item contents are redrawn from the manager's id
 * lists whenever the update event fires. After each redraw a cell is reselected, and its toggle
 * callback fills the detail pane. The selected item is published to the manager's curSelectItem,
 * and every action button reads it back from there. On the storage tab, a selection starts a short
 * timer: picking the same item again inside that window asks the server to move it, otherwise a
 * tips panel opens.
 */
using Game;
using DG.Tweening;
using ProtoMessage;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    /// Each UIBackpackItem in the cell lists wraps one grid cell. Its position in the list is its
    /// slot index, and the same index into the manager's id list decides which item it shows.
    /// </summary>
    public class UIBagPanel : UIBase
    {
        /// <summary>
        /// Set on the first P1_UpdateItems run, so the bag is sorted locally exactly once for the
        /// life of this panel.
        /// </summary>
        private bool bagHasInit = false;
        private bool hasItemIconsLoadCompleted = false;

        [Header("通用")]
        [SerializeField]
        GameObject blockPrefab;

        [SerializeField]
        GameObject blockLockedPrefab;

        [SerializeField]
        Button buttonClose;

        [SerializeField]
        private GameObject anchorBagLeft;
        [SerializeField]
        private GameObject anchorBagRight;

        [SerializeField]
        private GameObject anchorStore;

        // 表示当前是背包界面(1)还是仓库界面(2)....通过按钮触发切换
        private int curToggleSelect = 0;
        /// <summary>
        /// Bag cell index that was last turned on. ReleaseAllItemToggles turns the same cell back
        /// on after a redraw, or falls back to cell 0 when fewer items remain.
        /// </summary>
        private int curBackPackIndex = 0;

        [Header("背包")]
        [SerializeField]
        private RectTransform p1_backpackContainer;
        /// <summary>
        /// Bag cell wrappers in grid order. List position equals slot index, and both the toggle
        /// listeners and P1_UpdateItems rely on that.
        /// </summary>
        List<UIBackpackItem> p1_blockList = new List<UIBackpackItem>();
        /// <summary>
        /// Locked placeholder cells that sit after the real bag cells. New cells are inserted
        /// before the first placeholder so the placeholders stay at the end.
        /// </summary>
        List<GameObject> p1_blockLockList = new List<GameObject>();

        [SerializeField]
        private Text p1_textCount;

        [SerializeField]
        private Toggle p1_toggleTypeAll;

        [SerializeField]
        private GameObject p1_rightAnchor;

        [SerializeField]
        private Image p1_imageIcon, p1_imageQuality01, p1_imageQuality02;

        [SerializeField]
        private Text p1_textName, p1_textFight, p1_textBindState, p1_textLevel, p1_textCareer, p1_textType, p1_textDescription;

        [SerializeField]
        private GameObject p1_petPanel;

        [SerializeField]
        private GameObject p1_equipDesAnchor;

        [SerializeField]
        private VerticalLayoutGroup layoutGroup;

        [SerializeField]
        private UIEquipTipsAttrItem p1_attrItemPrefab;

        [SerializeField]
        private Button p1_ButtonUse, p1_ButtonEquip, p1_ButtonSellByOnekey;

        /// <summary>
        /// Used by position: OnLoaded binds indices 0 to 7 to fixed actions and P1_ShowButton shows
        /// or hides them by the same indices. The array therefore needs at least eight entries in
        /// this order.
        /// </summary>
        [SerializeField]
        private Button[] p1_functionButtons;

        [SerializeField]
        float p1_functionButtonSpace = 40f;

        [SerializeField]
        private GameObject p1_buttonMoreOff;

        [SerializeField]
        private GameObject p1_buttonMoreOn;

        [SerializeField]
        private GameObject p1_functionButtonAnchor;

        [SerializeField]
        private Toggle toggleBagpack;

        // 0为背包，1为消耗品，2为装备
        private int curBackpackType = 0;

        private Chat_Big.Message inputMessage;

        [Header("仓库")]
        [SerializeField]
        private RectTransform p2_backpackContainer;
        List<UIBackpackItem> p2_blockList = new List<UIBackpackItem>();
        List<GameObject> p2_blockLockList = new List<GameObject>();

        [SerializeField]
        private Text p2_textCount;

        /// <summary>
        /// Seconds P2_ItemMove waits for a second pick of the same item before treating the first
        /// pick as a single selection.
        /// </summary>
        private float doubleClickSpaceTime = 0.2f;
        /// <summary>
        /// Item picked once that is waiting for either a second pick (which sends a move request)
        /// or the timer (which opens a tips panel). Null when nothing is pending.
        /// </summary>
        private Item p2_curPrepareItem;

        /// <summary>
        /// Setup order matters here. PreLoadCell wraps the cells already in the bag container
        /// first, so the UpdateBlocks call below only instantiates the shortfall up to the
        /// manager's capacity.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();

            PreLoadCell();

            UpdateBlocks(false, Bag_Type.None);
            // When a grid gains cells, the blocks are rebuilt and the affected grid is scrolled to
            // its end so the new cells come into view.
            GameEventManager.Instance.AddEvent<ProtoMessage.Bag_Type>(GameEventEnum.Backpack_Block_Unlock, (bagType) =>
            {
                UpdateBlocks(true, bagType);
            });
            // Item data changes redraw both grids. UpdateItems itself ignores the event while the
            // panel is hidden.
            GameEventManager.Instance.AddEvent(GameEventEnum.BackPackUI_UpdateItem, UpdateItems);

            // Every function button first collapses the expanded button menu through
            // ResetButtonMore, then runs its action on the item stored in curSelectItem.
            p1_functionButtons[0].onClick.AddListener(() =>
            {
                ResetButtonMore();
                P1_ShareItem();
            });
            p1_functionButtons[1].onClick.AddListener(() =>
            {
                ResetButtonMore();
                P1_ItemSlot();
            });
            p1_functionButtons[2].onClick.AddListener(() =>
            {
                ResetButtonMore();
                P1_ItemStrengthup();
            });
            p1_functionButtons[3].onClick.AddListener(() =>
            {
                ResetButtonMore();
                P1_ItemShow();
            });
            p1_functionButtons[4].onClick.AddListener(() =>
            {
                ResetButtonMore();
                P1_SellItem();
            });
            p1_functionButtons[5].onClick.AddListener(() =>
            {
                ResetButtonMore();
                P1_ItemDecompose();
            });
            p1_functionButtons[6].onClick.AddListener(() =>
            {
                ResetButtonMore();
                P1_ItemRecast();
            });
            p1_functionButtons[7].onClick.AddListener(() =>
            {
                ResetButtonMore();
                // Index 7 opens the market panel with argument 1. P1_ShowButton only shows this
                // button for unbound items that carry a market filter while that function is open.
                UIManager.Instance.ShowUI("ui_market_panel", 1);
            });
            buttonClose.onClick.AddListener(() =>
            {
                HideSelf();
            });

            // Equip and Use send the same request. The manager receives this panel and decides
            // what using the selected item means.
            p1_ButtonEquip.onClick.AddListener(() =>
            {
                Util.BaseManager<ItemBagPack>.Instance.RequestUseBackPackItem(this);
            });
            p1_ButtonUse.onClick.AddListener(() =>
            {
                Util.BaseManager<ItemBagPack>.Instance.RequestUseBackPackItem(this);
            });
            p1_ButtonSellByOnekey.onClick.AddListener(() =>
            {
                P1_OnSellByOneKey();
            });
            inputMessage = new Chat_Big.Message();
            inputMessage.contents = new List<string>();
            inputMessage.insertGoods = new List<ProtoMessage.GoodsInfo>();
        }

        /// <summary>
        /// Wraps each cell already placed under the bag container into a UIBackpackItem, in child
        /// order, so the list index matches the child index. Cells start empty and non-interactable
        /// until P1_UpdateItems fills them.
        /// </summary>
        public void PreLoadCell()
        {
            for (int i = 0; i < p1_backpackContainer.transform.childCount; i++)
            {
                UIBackpackItem item = new UIBackpackItem();
                GameObject go = p1_backpackContainer.GetChild(i).gameObject;
                // Inactive children are switched on so the transform lookups and the layout
                // include them.
                if (go.activeInHierarchy == false)
                {
                    go.SetActive(true);
                }
                item.toggle = go.GetComponent<Toggle>();
                item.frame = go.transform.Find("bg").GetComponent<Image>();
                item.textNum = go.transform.Find("TextNum").GetComponent<Text>();
                item.imageUp = go.transform.Find("ImageUp").gameObject;
                item.icon = go.transform.Find("Icon").GetComponent<Image>();
                item.lockAnchor = go.transform.Find("Lock").gameObject;
                item.imageBind = go.transform.Find("ImageBind").gameObject;
                item.textNum.enabled = false;
                item.toggle.group = p1_backpackContainer.GetComponent<ToggleGroup>();
                // The toggle stays disabled and its check graphic hidden until an item occupies
                // the cell.
                item.toggle.enabled = false;
                if (item.toggle.graphic.gameObject.activeInHierarchy)
                    item.toggle.graphic.gameObject.SetActive(false);
                // Copy of the loop counter. A C# for-loop variable is shared across iterations, so
                // lambdas capturing i would all see its final value; the copy gives each listener
                // its own index.
                int tempI = i;
                item.toggle.onValueChanged.AddListener((state) =>
                {
                    // Only the turn-on edge matters. item.itemId is read when the event fires, so
                    // it reflects whatever P1_UpdateItems last assigned to this cell.
                    if (state)
                    {
                        curBackPackIndex = tempI;
                        P1_SelectItemFromBag(item.itemId);

                    }
                });
                p1_blockList.Add(item);

                // Names the cell with the configuration id looked up for the cell's itemId at wrap
                // time.
                go.name = $"BlockPrefab_{ItemBagPack.instance.GetItemConfigId(ProtoMessage.Bag_Type.Bag, item.itemId)}";
            }
        }

        /// <summary>
        /// Before showing, selects the all-items page (type 0), which also sorts locally, and then
        /// redraws the grids.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            p1_toggleTypeAll.isOn = true;
            P1_OnTypeChanged(0);
            UpdateItems();
        }
        /// <summary>
        /// Switches to the bag tab and opens the currency panel, which OnHide closes again.
        /// </summary>
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            toggleBagpack.isOn = true;

            ToggleChanged(1);
            UIManager.Instance.ShowUI("ui_currency_panel");
        }

        /// <summary>
        /// Compares the argument against each cell's configId, not its itemId, and returns the
        /// first matching cell's root object (the frame's parent). With no match it returns the
        /// first cell's frame object instead. It returns null only when no cells exist.
        /// </summary>
        public UnityEngine.GameObject GetObjectByItemId(int itemId)
        {
            foreach (var item in p1_blockList)
            {
                if (item.configId == itemId) return item.frame.transform.parent.gameObject;
            }
            if (p1_blockList.Count > 0) return p1_blockList[0].frame.gameObject;
            return null;
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            UIManager.Instance.HideUI("ui_currency_panel", false);
        }

        // 通过父类Button调用
        public void ToggleChanged(int index)
        {
            // Recorded before the switch, so other methods see the tab even for an index the
            // switch ignores. The value 2 enables the double-click move logic in
            // P1_SelectItemFromBag.
            curToggleSelect = index;
            switch (index)
            {
                case 1: // 背包
                    // Acts only while the bag toggle is on, so the callback fired when that toggle
                    // turns off leaves the layout untouched.
                    if (toggleBagpack.isOn)
                    {
                        ItemBagPack.instance.SortItemLocal();
                        anchorBagLeft.SetActive(true);
                        anchorBagRight.SetActive(true);
                        anchorStore.SetActive(false);
                    }
                    break;
                case 2: // 仓库
                    // The storage view keeps the bag grid on the left so items can be moved
                    // between the two grids, but it hides the bag detail pane.
                    anchorBagLeft.SetActive(true);
                    anchorBagRight.SetActive(false);
                    anchorStore.SetActive(true);
                    break;
                case 3: // 商城
                    anchorBagLeft.SetActive(false);
                    anchorBagRight.SetActive(false);
                    anchorStore.SetActive(false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Sends a transfer request that moves the item in bag slot 0 to storage. Nothing is sent
        /// when that slot is empty.
        /// </summary>
        public void TestToStore()
        {
            BackPackTransferRequest request = new BackPackTransferRequest();
            request.orgin_type = Bag_Type.Bag;
            request.dest_type = Bag_Type.Store;
            var item = Util.BaseManager<ItemBagPack>.Instance.GetItemBySlot(Bag_Type.Bag, 0);
            if (item == null) return;
            request.itemId = Util.BaseManager<ItemBagPack>.Instance.GetItemBySlot(Bag_Type.Bag, 0).ID;
            SingleInstance<TCPConnection>.Instance.Send(MID.BackPackTransferReq, request);
        }

        /// <summary>
        /// Counterpart of TestToStore that moves the item in storage slot 0 to the bag, again
        /// sending nothing when the slot is empty.
        /// </summary>
        public void TestToBag()
        {
            BackPackTransferRequest request = new BackPackTransferRequest();
            request.orgin_type = Bag_Type.Store;
            request.dest_type = Bag_Type.Bag;
            var item = Util.BaseManager<ItemBagPack>.Instance.GetItemBySlot(Bag_Type.Store, 0);
            if (item == null) return;
            request.itemId = Util.BaseManager<ItemBagPack>.Instance.GetItemBySlot(Bag_Type.Store, 0).ID;
            SingleInstance<TCPConnection>.Instance.Send(MID.BackPackTransferReq, request);
        }

        /// <summary>
        /// Asks the server to unlock grid cells for the bag type given by its integer value.
        /// </summary>
        public void TestUnlock(int type)
        {
            BackPackUnLockGridRequest request = new BackPackUnLockGridRequest();
            request.bagType = (Bag_Type)type;
            SingleInstance<TCPConnection>.Instance.Send(MID.BackPackUnLockGridReq, request);
        }

        /// <summary>
        /// Grows both grids to their current capacity. It starts the scroll coroutine only when
        /// scrolling is requested and the panel is active, because Unity cannot start a coroutine
        /// on an inactive object.
        /// </summary>
        void UpdateBlocks(bool isScrollEnd, Bag_Type bagType)
        {
            P1_UpdateBlocks();
            P2_UpdateBlocks();

            if (isScrollEnd && this.transform.gameObject.activeInHierarchy)
                StartCoroutine(ScrollView(bagType));
        }
        IEnumerator ScrollView(Bag_Type bagType)
        {
            // Waits until the end of the frame so the layout has resized the container to include
            // the new cells before its height is read.
            yield return new WaitForEndOfFrame();
            if (bagType == Bag_Type.Bag)
            {
                var viewHeight = p1_backpackContainer.parent.parent.GetComponent<RectTransform>().sizeDelta.y;
                // The scroll target is the content height minus the viewport height plus a 12-unit
                // margin. For a 1200-high container in a 600-high viewport it is 612.
                var endY = p1_backpackContainer.sizeDelta.y - viewHeight + 12;
                // A zero duration applies the position at once.
                p1_backpackContainer.DOMoveY(endY, 0);
            }
            else if (bagType == Bag_Type.Store)
            {
                var viewHeight = p2_backpackContainer.parent.parent.GetComponent<RectTransform>().sizeDelta.y;
                var endY = p2_backpackContainer.sizeDelta.y - viewHeight + 12;
                p2_backpackContainer.DOMoveY(endY, 0);
            }
        }

        void UpdateItems()
        {
            // Skips the redraw when the panel is not shown. PreShow runs UpdateItems the next time
            // the panel opens.
            if (UIManager.Instance.IsShowPanel("ui_bag_panel"))
            {
                P1_UpdateItems();
                P2_UpdateItems();

                // Reselecting a cell after the redraw refreshes the detail pane for the new
                // contents.
                ReleaseAllItemToggles();
            }
        }
        // 取消所有格子的选中状态
        void ReleaseAllItemToggles()
        {
            // Clearing every toggle first makes the later isOn = true a real change, so the cell's
            // listener fires and P1_SelectItemFromBag runs.
            foreach (var item in p1_blockList)
            {
                item.toggle.isOn = false;
            }
            foreach (var item in p2_blockList)
            {
                item.toggle.isOn = false;
            }

            // Reselection uses the current page list. With 3 items and curBackPackIndex 5, cell 0
            // is chosen; with 3 items and index 1, cell 1 is reselected.
            List<long> itemList = ItemBagPack.Instance.GetItemIdListByPage(Bag_Type.Bag, curBackpackType);
            // Automatic selection happens only on the bag tab. On any other tab, or with an empty
            // page, the detail pane is hidden.
            if (itemList.Count != 0 && curToggleSelect == 1)
            {
                if (itemList.Count > curBackPackIndex)
                {
                    p1_blockList[curBackPackIndex].toggle.isOn = true;
                }
                else
                {
                    p1_blockList[0].toggle.isOn = true;
                }
            }
            else
            {
                // 如果没有格子，则选中为空
                P1_SelectItemFromBag(-1);
            }

            ResetButtonMore();
        }
        /// <summary>
        /// Collapses the function-button menu by showing the "more on" object and hiding the "more
        /// off" object and the button anchor.
        /// </summary>
        void ResetButtonMore()
        {
            p1_buttonMoreOff.SetActive(false);
            p1_buttonMoreOn.SetActive(true);
            p1_functionButtonAnchor.SetActive(false);
        }

        #region 背包相关
        /// <summary>
        /// Creates bag cells from the current count up to the manager's bagNum, so repeated calls
        /// only add cells for newly unlocked capacity. While the bag is not fully unlocked, it
        /// keeps up to five locked placeholders after the cells; once it is, all placeholders are
        /// destroyed.
        /// </summary>
        private void P1_UpdateBlocks()
        {
            int sortIndex = -1;
            GameObject go = null;
            for (int i = p1_blockList.Count; i < BaseManager<ItemBagPack>.Instance.bagNum; i++)
            {
                // 生成
                go = Instantiate(blockPrefab);
                var item = new UIBackpackItem();

                var tr = go.transform as RectTransform;
                go.transform.SetParent(p1_backpackContainer);
                go.transform.localScale = Vector3.one;
                sortIndex = -1;
                // A new cell takes the sibling index of the first placeholder. This pushes every
                // placeholder down, so cells stay in front of them in the layout.
                if (p1_blockLockList.Count > 0)
                {
                    var lockTrans = p1_blockLockList[0].transform as RectTransform;

                    sortIndex = lockTrans.GetSiblingIndex();
                }
                if (sortIndex != -1)
                {
                    tr.SetSiblingIndex(sortIndex);
                }
                if (go.activeInHierarchy == false)
                {
                    go.SetActive(true);
                }

                item.toggle = go.GetComponent<Toggle>();
                item.frame = go.transform.Find("bg").GetComponent<Image>();
                item.textNum = go.transform.Find("TextNum").GetComponent<Text>();
                item.imageUp = go.transform.Find("ImageUp").gameObject;
                item.icon = go.transform.Find("Icon").GetComponent<Image>();
                item.lockAnchor = go.transform.Find("Lock").gameObject;
                item.imageBind = go.transform.Find("ImageBind").gameObject;
                item.textNum.enabled = false;
                item.toggle.group = p1_backpackContainer.GetComponent<ToggleGroup>();
                item.toggle.enabled = false;
                if (item.toggle.graphic.gameObject.activeInHierarchy)
                    item.toggle.graphic.gameObject.SetActive(false);
                // Same per-iteration index capture as in PreLoadCell. The index equals the cell's
                // list position because cells are always appended in order.
                int tempI = i;
                item.toggle.onValueChanged.AddListener((state) =>
                {
                    if (state)
                    {
                        curBackPackIndex = tempI;
                        P1_SelectItemFromBag(item.itemId);
                    }
                });
                p1_blockList.Add(item);

                go.name = $"BlockPrefab_{ItemBagPack.instance.GetItemConfigId(ProtoMessage.Bag_Type.Bag, item.itemId)}";
            }

            if (BaseManager<ItemBagPack>.Instance.IsUnlockAll(Bag_Type.Bag) == false)
            {
                // Starts from the existing placeholder count, so repeated calls top the row up to
                // five rather than adding five more each time.
                for (int i = p1_blockLockList.Count; i < 5; i++)
                {
                    go = Instantiate(blockLockedPrefab);
                    go.transform.SetParent(p1_backpackContainer);
                    go.transform.localScale = Vector3.one;
                    go.SetActive(true);

                    // Clicking any placeholder sends a bag grid unlock request.
                    go.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        ItemBagPack.instance.RequestBackPackGridUnlock(ProtoMessage.Bag_Type.Bag);
                    });

                    p1_blockLockList.Add(go);
                }
            }
            else
            {
                for (int i = 0; i < p1_blockLockList.Count; i++)
                {
                    // DestroyImmediate removes the placeholders within this frame, so the layout
                    // and the height ScrollView reads at the end of the frame no longer include
                    // them.
                    DestroyImmediate(p1_blockLockList[i].gameObject);
                }
                p1_blockLockList.Clear();
            }
        }

        /// <summary>
        /// Redraws the bag contents. Every cell is first reset to the empty look, then cells 0 to
        /// n-1 are filled in order from the page's id list. Cell state is fully rewritten on each
        /// call, so no earlier contents carry over.
        /// </summary>
        private void P1_UpdateItems()
        {
            // 首先更新界面为空的状态
            foreach (var item in p1_blockList)
            {
                item.textNum.enabled = false;
                item.toggle.enabled = false;
                item.toggle.isOn = false;
                item.toggle.graphic.gameObject.SetActive(false);
                item.icon.enabled = false;
                item.lockAnchor.SetActive(false);
                item.imageUp.SetActive(false);
                item.imageBind.SetActive(false);

                // 装载默认的格子
                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(0), (sprite) =>
                {
                    item.frame.sprite = sprite;
                });
            }

            int itemCount = 0;
            List<long> itemList = ItemBagPack.Instance.GetItemIdListByPage(ProtoMessage.Bag_Type.Bag, curBackpackType);
            for (int i = 0; i < itemList.Count; i++)
            {
                // Copy of i for the asynchronous sprite callbacks, which may run after the loop
                // has moved on.
                int index = 0;
                index = i;
                // If there are more items than cells, the extra items are logged and not shown.
                if (i >= p1_blockList.Count)
                {
                    Debug.Log("收到的物件数据超过格子数量");
                    break;
                }

                var itemData = ItemBagPack.Instance.GetItemById(ProtoMessage.Bag_Type.Bag, itemList[i]);
                // An id with no item data leaves its cell empty and is not counted, so the count
                // can be lower than the list length.
                if (itemData == null) continue;

                itemCount++;

                p1_blockList[i].toggle.enabled = true;
                p1_blockList[i].configId = itemData.configID;
                p1_blockList[i].itemId = itemData.ID;
                p1_blockList[i].toggle.graphic.gameObject.SetActive(true);

                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(itemData.m_defInfo.m_quality), (sprite) =>
                {
                    p1_blockList[index].frame.sprite = sprite;
                });

                ResourceManager.Instance.LoadSpriteAsset(itemData.m_defInfo.m_icon, (sprite) =>
                {
                    p1_blockList[index].icon.enabled = true;
                    p1_blockList[index].icon.sprite = sprite;
                });

                // Stack counts are shown only for stacks of two or more.
                if (itemData.number >= 2)
                {
                    p1_blockList[i].textNum.enabled = true;
                    p1_blockList[i].textNum.text = itemData.number.ToString();
                }

                // This marker uses the same market condition as function button 7: that feature
                // open, the item not bound, and a non-empty market filter.
                if (FunctionOpening.IsOpening(GameDefine.FunctionOpen.JiShi) && (!itemData.bind) && !string.IsNullOrEmpty(itemData.m_defInfo.m_maket_filter))
                {
                    p1_blockList[i].imageBind.SetActive(true);
                }
                else
                {
                    p1_blockList[i].imageBind.SetActive(false);
                }

                // 检测装备能否被替换
                if (itemData.m_defInfo.m_type == (int)Item_MainType.Equip && itemData.m_defInfo.m_career == (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career && MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level >= itemData.m_defInfo.m_uselevel)
                {
                    if (Util.BaseManager<EquipSlotManager>.Instance.GetEquip(itemData.m_defInfo.m_subType) == null)
                    {
                        p1_blockList[i].imageUp.SetActive(true);
                    }
                    else if (Util.FightUtils.Instance.GetFight(itemData) > Util.FightUtils.Instance.GetFight(Util.BaseManager<EquipSlotManager>.Instance.GetEquip(itemData.m_defInfo.m_subType)))
                    {
                        p1_blockList[i].imageUp.SetActive(true);
                    }
                }
                p1_blockList[i].lockAnchor.SetActive(false);
                // Career 0 fits every career. Otherwise, a career mismatch or a use level above
                // the player's level shows the lock overlay.
                if (itemData.m_defInfo.m_career != 0 && itemData.m_defInfo.m_career != (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career)
                {
                    p1_blockList[i].lockAnchor.SetActive(true);
                }
                else if (itemData.m_defInfo.m_uselevel > MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level)
                {
                    p1_blockList[i].lockAnchor.SetActive(true);
                }
            }

            // Shows filled cells over capacity; for example, 12 items in a 40-cell bag gives
            // "12/40".
            p1_textCount.text = $"{itemCount.ToString()}/{ItemBagPack.instance.bagNum}";

            if (!bagHasInit)
            {
                bagHasInit = true;
                // 自动整理背包
                ItemBagPack.instance.SortItemLocal();
            }
        }

        /// <summary>
        /// Fills the detail pane for a bag item and publishes it as curSelectItem for the action
        /// buttons. An id of -1, or an id with no data, hides the pane and leaves curSelectItem
        /// unchanged.
        /// </summary>
        void P1_SelectItemFromBag(long itemId)
        {
            if (itemId == -1)
            {
                p1_rightAnchor.SetActive(false);
                return;
            }
            Item itemData = ItemBagPack.Instance.GetItemById(Bag_Type.Bag, itemId);
            if (itemData == null)
            {
                p1_rightAnchor.SetActive(false);
                return;
            }

            p1_rightAnchor.SetActive(true);

            Util.BaseManager<ItemBagPack>.Instance.curSelectItem = itemData;
            StringBuilder stb1 = new StringBuilder();
            string qualityColor = ItemBagPack.GetItemQualityColorStr(itemData.m_defInfo.m_quality);
            // The name is wrapped in the quality colour tag and prefixed by the refine-level name.
            // For equipment, a positive intensify level is appended in green, for example " (+3)".
            stb1.Append($"<color=#{qualityColor}>" + Util.EquipRefineUtils.Instance.GetEquipRefineName(itemData.refineLevel) + itemData.m_defInfo.m_name + "</color>");

            if (itemData.m_defInfo.m_type == (int)Item_MainType.Equip)
            {
                int intensifyLevel = Util.BaseManager<EquipIntensifyManager>.Instance.GetIntensifyLevel(itemData);
                if (intensifyLevel > 0)
                {
                    stb1.Append(" <color=#32f29f>(+" + intensifyLevel + ")</color>");
                }
                // The level line turns red when the item's use level is above the player's level.
                // Equipment appends a language string to the number, while other items format the
                // number into a language template at {0}.
                if (itemData.m_defInfo.m_uselevel > MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level)
                {
                    p1_textLevel.text = string.Format("<color=#f00>{0}" + Helper.GetLanguage(50020002) + "</color>", itemData.m_defInfo.m_uselevel.ToString());
                }
                else
                {
                    p1_textLevel.text = itemData.m_defInfo.m_uselevel + Helper.GetLanguage(50020002);
                }
            }
            else
            {
                if (itemData.m_defInfo.m_uselevel > MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level)
                {
                    p1_textLevel.text = string.Format("<color=#f00>"+ Helper.GetLanguage(50010568) + "</color>", itemData.m_defInfo.m_uselevel.ToString());
                }
                else
                {
                    p1_textLevel.text = string.Format(Helper.GetLanguage(50010568), itemData.m_defInfo.m_uselevel.ToString());
                }               
            }

            p1_textName.text = stb1.ToString();
            p1_textBindState.text = ItemBagPack.GetBindingMessage(itemData);

            // Pet items get a fixed career label. Other items get the any-career label for career
            // 0 and their career name otherwise; the mismatch check further down may recolour that
            // name red.
            if (itemData.m_defInfo.m_type == (int)Item_MainType.PET)//宠物
            {
                p1_textCareer.text = Helper.GetLanguage(503);
            }
            else
            {
                if (itemData.m_defInfo.m_career == 0)
                {
                    p1_textCareer.text = Helper.GetLanguage(50010569);
                }
                else
                {
                    p1_textCareer.text = SingleInstance<StringMananger>.instance.GetCareerName((Career_Type)itemData.m_defInfo.m_career);
                }
            }

            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(itemData.m_defInfo.m_quality), (sprite) =>
            {
                p1_imageQuality01.sprite = sprite;
            });
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityTopRes(itemData.m_defInfo.m_quality), (sprite) =>
            {
                p1_imageQuality02.sprite = sprite;
            });
            ResourceManager.Instance.LoadSpriteAsset(itemData.m_defInfo.m_icon, (sprite) =>
            {
                p1_imageIcon.sprite = sprite;
            });

            // Only subtypes 0 to 9 have a part name; any other subtype clears the type text.
            if (itemData.m_defInfo.m_subType >= 0 && itemData.m_defInfo.m_subType < 10)
            {
                p1_textType.text = SingleInstance<StringMananger>.instance.GetPartsName(itemData.m_defInfo.m_subType);
            }
            else
            {
                p1_textType.text = string.Empty;
            }

            // The Use button label is reset on every selection because the type 7 branch below
            // replaces it.
            p1_ButtonUse.GetComponentInChildren<Text>(true).text = Helper.GetLanguage(10020205);
            p1_textFight.text = string.Empty;
            //装备
            if (itemData.m_defInfo.m_type == (int)Item_MainType.Equip)
            {
                p1_textFight.text = Helper.GetLanguage(10010500) + ":" + ItemBagPack.CalculateFightByItem(itemData);
                p1_ButtonUse.gameObject.SetActive(false);
                p1_ButtonEquip.gameObject.SetActive(true);
                p1_textDescription.gameObject.SetActive(false);

                P1_UpdateAttribute(itemData);

                p1_equipDesAnchor.SetActive(true);
                p1_petPanel.SetActive(false);
            }
            // 变身卡
            else if (itemData.m_defInfo.m_type == 7)
            {
                p1_ButtonUse.gameObject.SetActive(true);
                p1_ButtonEquip.gameObject.SetActive(false);
                p1_textDescription.gameObject.SetActive(true);
                p1_textDescription.text = itemData.m_defInfo.m_detail_des;
                p1_equipDesAnchor.SetActive(false);
                p1_petPanel.SetActive(false);
                p1_ButtonUse.GetComponentInChildren<Text>().text = Helper.GetLanguage(10020303);
            }
            //宠物
            else if (itemData.m_defInfo.m_type == (int)Item_MainType.PET)
            {
                p1_ButtonUse.gameObject.SetActive(true);
                p1_ButtonEquip.gameObject.SetActive(false);
                p1_equipDesAnchor.SetActive(false);

                // The log records a missing pet config, and the fields taken from it are left
                // empty.
                PetDef pet = SingleInstance<PetDefManager>.Instance.GetDataByID(itemData.configID);
                if (pet == null)
                {
                    Debug.Log(string.Format("未找到Id = {0}的宠物配置", itemData.configID));
                }
                // For pets, the fight line shows the pet's quality text instead of a fight value,
                // or stays empty when the pet config is missing.
                p1_textFight.text = pet != null ? Util.BaseManager<PetManager>.instance.GetQualityText(pet.m_quality) : string.Empty;

                Text textDesc = p1_petPanel.transform.Find("TextDesc").GetComponent<Text>();
                Text textAttrs = p1_petPanel.transform.Find("TextAttrs").GetComponent<Text>();
                Text textSkill = p1_petPanel.transform.Find("TextSkill").GetComponent<Text>();
                textDesc.text = pet != null ? pet.m_desc : string.Empty;
                PetAttribute proto = itemData.itemAttribute.petAttribute;
                // Pet attributes are shown only when the item carries aptitude data. Otherwise the
                // generic description replaces the pet panel.
                if (proto != null && proto.aptitude.Count > 0)
                {
                    // The pet level from the item's attribute data overrides the level line set
                    // earlier.
                    p1_textLevel.text = proto.level + Helper.GetLanguage(50020002);
                    p1_textDescription.gameObject.SetActive(false);
                    p1_petPanel.SetActive(true);
                    StringBuilder sb = new StringBuilder();
                    foreach (PetAptitude item in proto.aptitude)
                    {
                        // The growth aptitude is listed as a single value; every other aptitude is
                        // listed as value/max.
                        if (item.type == PetAptitudeType.Aptitude_Grow_Up)
                        {
                            sb.Append(Helper.GetLanguage(50010080) + "：" + item.value + "\n");
                        }
                        else
                        {
                            // The attribute name id is the base 10011000 plus the aptitude type,
                            // so a type value of 3 gives 10011003.
                            int attrNameId = 10011000 + (int)item.type;
                            sb.Append(Helper.GetLanguage(attrNameId) + Helper.GetLanguage(50010077) + "：" + item.value + "/" + item.maxValue + "\n");
                        }
                    }
                    textAttrs.text = sb.ToString();

                    sb.Clear();
                    //技能
                    foreach (int skillId in proto.skillInfo.fixedSkill)
                    {
                        SkillDef skillDef = BaseManager<PetAPI>.instance.GetSkillDef(skillId);
                        sb.Append("【" + skillDef.m_name + "】 ");
                    }
                    foreach (int skillId in proto.skillInfo.randomSkill)
                    {
                        SkillDef skillDef = BaseManager<PetAPI>.instance.GetSkillDef(skillId);
                        sb.Append("【" + skillDef.m_name + "】 ");
                    }
                    textSkill.text = sb.Length == 0 ? Helper.GetLanguage(50020023) : sb.ToString();
                }
                else
                {
                    p1_textDescription.gameObject.SetActive(true);
                    p1_textDescription.text = itemData.m_defInfo.m_detail_des;
                    p1_petPanel.SetActive(false);
                }
            }
            else
            {
                p1_ButtonUse.gameObject.SetActive(true);
                p1_ButtonEquip.gameObject.SetActive(false);
                p1_textDescription.gameObject.SetActive(true);
                p1_textDescription.text = itemData.m_defInfo.m_detail_des;
                p1_equipDesAnchor.SetActive(false);
                p1_petPanel.SetActive(false);
            }

            // 如果等级不足,则不显示两个按钮
            if (itemData.m_defInfo.m_uselevel > MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level)
            {
                // These checks run after the type branches so they can hide buttons that any
                // branch turned on.
                p1_ButtonUse.gameObject.SetActive(false);
                p1_ButtonEquip.gameObject.SetActive(false);
            }

            // 如果职业不符合
            if (itemData.m_defInfo.m_career != 0 && itemData.m_defInfo.m_career != (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career)
            {
                // A career mismatch recolours the career text red and hides both buttons,
                // overriding the text chosen earlier.
                p1_textCareer.text = "<color=#f00>" + SingleInstance<StringMananger>.instance.GetCareerName((Career_Type)itemData.m_defInfo.m_career) + "</color>";
                p1_ButtonUse.gameObject.SetActive(false);
                p1_ButtonEquip.gameObject.SetActive(false);
            }

            // 如果点击不跳转
            if (itemData.m_defInfo.m_jumpPanel == "ignore")
            {
                // Items whose jump target is the literal "ignore" get no Use button.
                p1_ButtonUse.gameObject.SetActive(false);
            }

            // On the storage tab, a bag selection follows the double-click rule. The first pick of
            // an item arms P2_ItemMove, and a second pick of the same item before the timer fires
            // cancels it and requests moving the item out of the bag.
            if (curToggleSelect == 2)
            {
                if (p2_curPrepareItem != itemData)
                {
                    p2_curPrepareItem = itemData;
                    // StopAllCoroutines stops every coroutine on this component, so any earlier
                    // pending timer is dropped before a new one starts.
                    StopAllCoroutines();
                    StartCoroutine(P2_ItemMove(Bag_Type.Bag));
                }
                else if (p2_curPrepareItem == itemData)
                {
                    StopAllCoroutines();
                    Util.BaseManager<ItemBagPack>.Instance.RequestItemMove(itemData.ID, ProtoMessage.Bag_Type.Bag);
                    p2_curPrepareItem = null;
                }
            }
            // Sends a synthetic pointer click to the "more off" object, which runs whatever click
            // handler that object carries.
            ExecuteEvents.Execute(p1_buttonMoreOff.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }

        /// <summary>
        /// Builds one line per jewel attribute from the compose config's comma-separated
        /// "type_value" list. For "1_50,3_20" it yields two lines, each an attribute name followed
        /// by "  +" and the value. Entries without exactly one underscore are skipped, a
        /// non-numeric type parses as 0, and a missing config returns an empty string.
        /// </summary>
        public static string GetStoneAttribte(Item item)
        {
            var composeCfg = SingleInstance<Goods_composeDefManager>.Instance.GetDataByID(item.configID);
            StringBuilder sb = new StringBuilder();

            if (composeCfg != null)
            {
                var attrIdNums = composeCfg.m_jewel_attr.Split(',');

                foreach (var attrIdNum in attrIdNums)
                {
                    var idNum = attrIdNum.Split('_');
                    if (idNum.Length == 2)
                    {
                        int type;
                        int.TryParse(idNum[0], out type);

                        var attributeName = BaseManager<JewelManager>.instance.GetAttributeNameByType(type);
                        sb.Append(attributeName);
                        sb.Append("  +");
                        sb.Append(idNum[1]);
                        sb.Append("\n");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reuses the attribute rows already under the layout group and instantiates more until
        /// rows 0 to 5 exist. Each row then renders the item for its own index. Any rows beyond six
        /// are left as they are.
        /// </summary>
        private void P1_UpdateAttribute(Item item)
        {
            UIEquipTipsAttrItem[] items = layoutGroup.GetComponentsInChildren<UIEquipTipsAttrItem>();

            for (int i = 0; i <= 5; i++)
            {
                UIEquipTipsAttrItem attr = null;
                if (i < items.Length)
                {
                    attr = items[i];
                }
                else
                {
                    attr = Instantiate(p1_attrItemPrefab);
                    attr.transform.SetParent(layoutGroup.transform);
                    attr.transform.localScale = Vector3.one;
                    attr.gameObject.SetActive(true);
                }
                attr.UpdateItem(item, i, 2);
            }
        }

        /// <summary>
        /// Stores the page filter that P1_UpdateItems and ReleaseAllItemToggles read, then re-sorts
        /// locally.
        /// </summary>
        public void P1_OnTypeChanged(int type)
        {
            curBackpackType = type;
            ItemBagPack.instance.SortItemLocal();
        }

        /// <summary>
        /// Builds the expanded function-button menu for curSelectItem: all buttons are hidden, then
        /// shown by index. Equipment always gets 0, 3 and 5, and gets 1, 2 and 6 when their
        /// features are open. Other items get 3, plus 4 when m_canSell is 1. Button 7 follows the
        /// market condition for any item. Nothing changes when no item is selected.
        /// </summary>
        public void P1_ShowButton()
        {
            Item item = ItemBagPack.Instance.curSelectItem;
            if (item == null) { return; }

            foreach (var btn in p1_functionButtons)
            {
                btn.gameObject.SetActive(false);
            }

            if (item.m_defInfo.m_type == (int)Item_MainType.Equip)
            {
                p1_functionButtons[0].gameObject.SetActive(true);

                if (FunctionOpening.IsOpening(GameDefine.FunctionOpen.BaoShi))
                {
                    p1_functionButtons[1].gameObject.SetActive(true);
                }
                if (FunctionOpening.IsOpening(GameDefine.FunctionOpen.QIANGHUA))
                {
                    p1_functionButtons[2].gameObject.SetActive(true);
                }

                p1_functionButtons[3].gameObject.SetActive(true);
                p1_functionButtons[5].gameObject.SetActive(true);

                if (FunctionOpening.IsOpening(GameDefine.FunctionOpen.CHONGZHU))
                {
                    p1_functionButtons[6].gameObject.SetActive(true);
                }
            }
            else
            {
                p1_functionButtons[3].gameObject.SetActive(true);
                bool isCanSell = item.m_defInfo.m_canSell == 1;
                p1_functionButtons[4].gameObject.SetActive(isCanSell);
            }

            if (FunctionOpening.IsOpening(GameDefine.FunctionOpen.JiShi) && (!item.bind) && !string.IsNullOrEmpty(item.m_defInfo.m_maket_filter))
            {
                p1_functionButtons[7].gameObject.SetActive(true);
            }
        }

        public void P1_OnSortBackPackClick()
        {
            ItemBagPack.instance.RequestSort(Bag_Type.Bag);
        }

        /// <summary>
        /// Sharing only shows a moving tip with a language string.
        /// </summary>
        void P1_ShareItem()
        {
            GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010570));
        }
        void P1_ItemStar()
        {
            ReleaseAllItemToggles();
        }

        /// <summary>
        /// Opens the equip panel on the stone page with the selected item's id when that feature is
        /// open; otherwise a tip is shown.
        /// </summary>
        void P1_ItemSlot()
        {
            if (FunctionOpening.IsOpening(GameDefine.FunctionOpen.BaoShi))
            {
                UIManager.Instance.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.Stone, ItemBagPack.instance.curSelectItem.ID);
            }
            else
            {
                GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50020000));
            }
        }

        /// <summary>
        /// Unlike the stone and recast actions, this passes the item's equipment subType rather
        /// than its id.
        /// </summary>
        void P1_ItemStrengthup()
        {
            if (FunctionOpening.IsOpening(GameDefine.FunctionOpen.QIANGHUA))
            {
                UIManager.Instance.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.Intensify, ItemBagPack.instance.curSelectItem.m_defInfo.m_subType);
            }
            else
            {
                GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50020000));
            }
        }

        /// <summary>
        /// Posts the selected item to the world chat channel as a one-item list.
        /// </summary>
        void P1_ItemShow()
        {
            List<Item> itemList = new List<Item>();
            itemList.Add(ItemBagPack.instance.curSelectItem);
            ChatController.Send(itemList, ProtoMessage.Protos_ChatType.WORLD, false);
        }
        void P1_SellItem()
        {
            Util.BaseManager<ItemBagPack>.Instance.RequestSellBackPackItem();
        }

        void P1_OnSellByOneKey()
        {
            UIManager.Instance.ShowUI("ui_sell_onekey_panel");
        }

        /// <summary>
        /// Shows a price confirmation for the selected stack, with an extra warning text for
        /// quality 4 and above. Confirming sends a sell request for the whole stack.
        /// </summary>
        void P1_ItemDecompose()
        {
            Item item = ItemBagPack.Instance.curSelectItem;

            List<Item> items = new List<Item>();
            items.Add(item);
            var priceList = BaseManager<ItemBagPack>.instance.GetSellPrice(items);

            var text = string.Empty;
            if (item.m_defInfo.m_quality >= 4)
            {
                text = Helper.GetLanguage(50010571);
            }
            else
            {
                text = string.Empty;
            }
            UITipsPanel.DoPriceTip(text, priceList, () =>
            {
                // Reads curSelectItem again at confirmation time, so the request covers whichever
                // item is selected at that moment, with its full number as the amount.
                var request = new BackPackSellRequest();
                AmountChanged tmpPack = new AmountChanged();
                tmpPack.GoodID = ItemBagPack.instance.curSelectItem.ID;
                tmpPack.Amount = ItemBagPack.instance.curSelectItem.number;
                request.countChangeList.Add(tmpPack);
                // The request is sent with the numeric message id 206006.
                SingleInstance<TCPConnection>.Instance.Send(206006, request);
            }, null);

        }

        void P1_ItemRecast()
        {
            if (FunctionOpening.IsOpening(GameDefine.FunctionOpen.CHONGZHU))
            {
                UIManager.Instance.ShowUI("ui_equip_panel", UIEquipPanel.EquipType.Recast, ItemBagPack.instance.curSelectItem.ID);
            }
            else
            {
                GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50020000));
            }
        }

        /// <summary>
        /// Sends the same request as the Use and Equip buttons.
        /// </summary>
        void P1_ItemUse()
        {
            BaseManager<ItemBagPack>.Instance.RequestUseBackPackItem(this);
        }

        void P1_ItemEquip()
        {

        }

        #endregion

        #region 仓库相关

        /// <summary>
        /// Storage counterpart of P1_UpdateBlocks. It grows the cells up to storeNum and keeps up
        /// to four locked placeholders after them until storage is fully unlocked. Storage cells
        /// look up only the frame, count text and icon, so their other UIBackpackItem parts stay
        /// unset.
        /// </summary>
        void P2_UpdateBlocks()
        {
            int sortIndex = -1;
            RectTransform blockTrans = null;
            for (int i = p2_blockList.Count; i < BaseManager<ItemBagPack>.Instance.storeNum; i++)
            {
                UIBackpackItem item = new UIBackpackItem();
                GameObject go = Instantiate(blockPrefab);
                go.transform.SetParent(p2_backpackContainer);
                go.transform.localScale = Vector3.one;
                if (go.activeInHierarchy == false)
                {
                    go.SetActive(true);
                }
                blockTrans = go.transform as RectTransform;
                sortIndex = -1;
                if (p2_blockLockList.Count > 0)
                {
                    var lockTrans = p2_blockLockList[0].transform as RectTransform;
                    sortIndex = lockTrans.GetSiblingIndex();
                }
                if (sortIndex != -1)
                {
                    blockTrans.SetSiblingIndex(sortIndex);
                }
                item.toggle = go.GetComponent<Toggle>();
                item.frame = go.transform.Find("bg").GetComponent<Image>();
                item.textNum = go.transform.Find("TextNum").GetComponent<Text>();
                item.icon = go.transform.Find("Icon").GetComponent<Image>();
                item.textNum.enabled = false;
                item.toggle.group = p1_backpackContainer.GetComponent<ToggleGroup>();
                item.toggle.enabled = false;
                item.toggle.graphic.gameObject.SetActive(false);
                // No cell index is captured here. A storage selection goes straight to
                // P2_SelectItemFromStore with the cell's current itemId.
                item.toggle.onValueChanged.AddListener((state) =>
                {
                    if (state)
                    {
                        P2_SelectItemFromStore(item.itemId);
                    }
                });
                p2_blockList.Add(item);
            }

            if (BaseManager<ItemBagPack>.Instance.IsUnlockAll(Bag_Type.Store) == false)
            {
                for (int i = p2_blockLockList.Count; i < 4; i++)
                {
                    GameObject go = Instantiate(blockLockedPrefab);
                    go.transform.SetParent(p2_backpackContainer);
                    go.transform.localScale = Vector3.one;
                    go.SetActive(true);

                    go.GetComponent<Button>().onClick.AddListener(() =>
                    {
                        ItemBagPack.instance.RequestBackPackGridUnlock(ProtoMessage.Bag_Type.Store);
                    });

                    p2_blockLockList.Add(go);
                }
            }
            else
            {
                for (int i = 0; i < p2_blockLockList.Count; i++)
                {
                    DestroyImmediate(p2_blockLockList[i].gameObject);
                }
                p2_blockLockList.Clear();
            }
        }

        /// <summary>
        /// Redraws storage like P1_UpdateItems, but from the unfiltered list (page 0) and without
        /// upgrade, lock or bind markers.
        /// </summary>
        void P2_UpdateItems()
        {
            foreach (var item in p2_blockList)
            {
                item.textNum.enabled = false;
                item.toggle.enabled = false;
                item.toggle.graphic.gameObject.SetActive(false);
                item.toggle.isOn = false;
                item.icon.enabled = false;
                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(0), (sprite) =>
                {
                    item.frame.sprite = sprite;
                });
            }
            int reelCount = 0;
            List<long> itemList = ItemBagPack.Instance.GetItemIdList(Bag_Type.Store, 0);
            for (int i = 0; i < itemList.Count; i++)
            {
                int index = 0;
                index = i;
                if (i >= p2_blockList.Count)
                {
                    Debug.Log("收到的物件数据超过格子数量");
                    break;
                }

                var itemData = ItemBagPack.Instance.GetItemById(Bag_Type.Store, itemList[i]);
                if (itemData == null) continue;

                reelCount++;

                p2_blockList[i].configId = itemData.configID;
                p2_blockList[i].itemId = itemData.ID;
                p2_blockList[i].toggle.enabled = true;
                p2_blockList[i].toggle.graphic.gameObject.SetActive(true);

                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(itemData.m_defInfo.m_quality), (sprite) =>
                {
                    p2_blockList[index].frame.sprite = sprite;
                });
                ResourceManager.Instance.LoadSpriteAsset(itemData.m_defInfo.m_icon, (sprite) =>
                {
                    p2_blockList[index].icon.enabled = true;
                    p2_blockList[index].icon.sprite = sprite;
                });

                if (itemData.number >= 2)
                {
                    p2_blockList[index].textNum.enabled = true;
                    p2_blockList[index].textNum.text = itemData.number.ToString();
                }
            }

            // The label is a language prefix followed by "（count/capacity）" in full-width
            // brackets, for example "（5/30）".
            p2_textCount.text = Helper.GetLanguage(60000088) + string.Format("（{0}/{1}）", reelCount.ToString(), BaseManager<ItemBagPack>.Instance.storeNum.ToString());
        }

        public void P2_OnSortBackPackClick()
        {
            ItemBagPack.instance.RequestSort(Bag_Type.Store);
        }

        /// <summary>
        /// Same double-click rule as the storage-tab branch of P1_SelectItemFromBag, except that a
        /// second pick moves the item out of storage. Unknown ids are ignored and leave any pending
        /// pick untouched.
        /// </summary>
        void P2_SelectItemFromStore(long itemId)
        {
            Item itemData = ItemBagPack.Instance.GetItemById(Bag_Type.Store, itemId);
            if (itemData == null) return;

            if (p2_curPrepareItem != itemData)
            {
                p2_curPrepareItem = itemData;
                StopAllCoroutines();
                StartCoroutine(P2_ItemMove(Bag_Type.Store));
            }
            else if (p2_curPrepareItem == itemData)
            {
                StopAllCoroutines();
                Util.BaseManager<ItemBagPack>.Instance.RequestItemMove(itemData.ID, ProtoMessage.Bag_Type.Store);
                p2_curPrepareItem = null;
            }
        }

        /// <summary>
        /// Runs to completion only if a second pick does not stop it within doubleClickSpaceTime.
        /// It then opens a tips panel for the pending item and clears it.
        /// </summary>
        IEnumerator P2_ItemMove(Bag_Type type)
        {

            yield return new WaitForSeconds(doubleClickSpaceTime);
            if (p2_curPrepareItem != null)
            {
                // 裝備彈出裝備Tips
                if (p2_curPrepareItem.m_defInfo.m_type == (int)Item_MainType.Equip)
                {
                    // The equipment tips panel receives 3 for bag items and 4 for storage items,
                    // along with the item.
                    if (type == Bag_Type.Bag)
                    {
                        UIManager.Instance.ShowUI("ui_equip_tips2_panel", 3, p2_curPrepareItem);
                    }
                    else if (type == Bag_Type.Store)
                    {
                        UIManager.Instance.ShowUI("ui_equip_tips2_panel", 4, p2_curPrepareItem);
                    }
                }
                else
                {
                    // Non-equipment opens the storage tip panel with the item and the bag type it
                    // came from.
                    UIManager.Instance.ShowUI("ui_bag_store_tip_panel", p2_curPrepareItem, type);
                }

            }
            p2_curPrepareItem = null;
        }
        #endregion
    }
}
