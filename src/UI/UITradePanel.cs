/*
 * Runs a two-sided player trade window. It lists the player's unbound bag items and lets the
 * player move them, whole or as a partial count, into an offer held in tradeP2PUpgradeObject,
 * together with a gold or silver amount. The whole offer is resent to TradeInfoManager after each
 * change. Server replies arrive as ResTradeP2PBundle events while the panel is shown, and
 * ResTradeP2PBundleUpdate redraws both offers and sets the lock flags that gate editing and the
 * final confirm. Item.splitNum on bag items holds the count still available to offer; it is shared
 * by the bag grid, the count dialog and OnHide, which restores it.
 */
using System;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Game;
using ProtoMessage;
using Util;
using Util.Resources;
using Debug = UnityEngine.Debug;
using Util.SingleInstance;

namespace UI
{
    /// <summary>
    /// The serialized references are assigned in the Unity inspector, and every handler below uses
    /// them without null checks.
    /// </summary>
    public class UITradePanel : UIFrameWork.UIBase
    {
        [SerializeField]private Button buttonClose;
        [SerializeField]private ScrollRect bagScrollRect;
        [SerializeField]private LayoutGroup targetLayoutGroup;
        [SerializeField]private LayoutGroup selfLayoutGroup;
        [SerializeField]private Text textBagCount;
        
        [SerializeField]private Text textGold;
        [SerializeField]private Text textSilver;
        [SerializeField]private Text textTargetGold;
        [SerializeField]private Text textTargetSilver;
        
        [SerializeField]private Button btnCancel;
        [SerializeField]private Button btnSure;
        [SerializeField]private Button btnLock;
        
        [SerializeField]private Button btnGold;
        [SerializeField]private Button btnSilver;
        [SerializeField]private Button btnSureDeal;
        [SerializeField]private Button btnCancelDeal;
        [SerializeField] private GameObject inputPrice;
        [SerializeField] private Image iconPrice;
        [SerializeField]private InputField inputField;
        
        [SerializeField]private GameObject inputNum;
        [SerializeField]private Button btnNumSure;
        [SerializeField]private Button btnNumCancel;
        [SerializeField]private InputField inputNumField;
        [SerializeField] private Image iconNum;

        [SerializeField] private Text textName;
        [SerializeField] private Text textLockState;

        /// <summary>
        /// Category filter for the bag grid: zero or less shows every item, a positive value shows
        /// only items whose m_defInfo.m_type equals it. OnHide resets it to 0.
        /// </summary>
        private int curType;
        /// <summary>
        /// Bag item picked in OnSelectBagItem when its splitNum is above 1. The count dialog
        /// handlers read and change it, so they rely on it being set first.
        /// </summary>
        private Item curItem;

        /// <summary>
        /// Set when the server reports the local player's own entry with online_state. While it is
        /// true, adding or removing items and editing currency only show a tip.
        /// </summary>
        private bool bClickLock;

        /// <summary>
        /// Set when the partner's entry reports online_state. OnClickSure refuses to confirm until
        /// it is true.
        /// </summary>
        private bool bTargetSure;

        private bool bSure;

        /// <summary>
        /// Slot index in the own offer row that AddSelfBagItem fills next. Each call advances it by
        /// one.
        /// </summary>
        private int selfIndex;

        /// <summary>
        /// Ids of items currently in the local offer. They feed the 10-entry cap and decide whether
        /// a request adds a new goods entry or raises an existing one.
        /// </summary>
        private List<long> selfItemList = new List<long>();
        /// <summary>
        /// Ids of unbound bag items shown in the bag grid, in bag order. Items offered in full are
        /// taken out, and withdrawn items are appended again.
        /// </summary>
        private List<long> bagItemList = new List<long>();
        private List<long> targetItemList = new List<long>();
        /// <summary>
        /// The offer sent to the server: item ids with counts, plus gold and silver. Every change
        /// resends it whole, and target is copied from the partner's entry in each bundle update.
        /// </summary>
        private TradeP2PUpgradeObject tradeP2PUpgradeObject = new TradeP2PUpgradeObject();
        /// <summary>
        /// Count chosen in the count dialog. OnChangeInputNumValue caps it at curItem.splitNum, and
        /// ReqTradeP2ItemUpgrade drops counts of zero or less.
        /// </summary>
        private int curNum = 1;
        /// <summary>
        /// Maps each offered id to the slot widget AddSelfBagItem filled for it. If an id is added
        /// again, the first mapping is kept.
        /// </summary>
        private Dictionary<long,UITradeGoodItem> selfItemDic = new Dictionary<long, UITradeGoodItem>();
        /// <summary>
        /// Currency the price dialog is editing. OnClickGold or OnClickSilver sets it, and the
        /// input checks and OnClickSureDeal read it.
        /// </summary>
        private Currency_Type currencuType = Currency_Type.Gold;
        
        /// <summary>
        /// Connects each button and input field to its handler below.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();
            // Closing the window also asks the server to interrupt the trade, so the partner's
            // side ends too.
            buttonClose.onClick.AddListener(()=>
            {
                HideSelf();
                BaseManager<TradeInfoManager>.instance.ReqTradeP2PInterrupt();
            });
            btnLock.onClick.AddListener(()=>
            {
                OnClickLock();
            });
            
            btnCancel.onClick.AddListener(()=>
            {
                OnClickCancel();
            });
            
            btnSure.onClick.AddListener(()=>
            {
                OnClickSure();
            });
            
            btnGold.onClick.AddListener(()=>
            {
                OnClickGold();
            });
            
            btnSilver.onClick.AddListener(()=>
            {
                OnClickSilver();
            });
            
            btnSureDeal.onClick.AddListener(()=>
            {
                OnClickSureDeal();
            });
            
            btnCancelDeal.onClick.AddListener(()=>
            {
                OnClickCancelDeal();
            });
            
            // Checks the typed currency amount on every edit, not only when the dialog is
            // confirmed.
            inputField.onValueChanged.AddListener(OnChangeInputValue);
            
            btnNumSure.onClick.AddListener(()=>
            {
                OnClickNumSure();
            });
            
            btnNumCancel.onClick.AddListener(()=>
            {
                OnClickNumCancel();
            });
            
            inputNumField.onValueChanged.AddListener(OnChangeInputNumValue);
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
        }

        /// <summary>
        /// Takes an optional single argument, the partner's name, which stays shown until a bundle
        /// update replaces it with the nickname. It builds the bag grid, resets the buttons to the
        /// unlocked layout with only Lock visible, hides both dialogs and subscribes to bundle
        /// updates. OnHide removes that same handler.
        /// </summary>
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // With no argument or more than one, textName keeps whatever text it had. A non-string
            // argument becomes null through the as cast.
            if (_args.Length == 1)
            {
                textName.text = _args[0] as string;
            }
            
            SetBagItem();
            btnCancel.gameObject.SetActive(false);
            btnSure.gameObject.SetActive(false);
            btnLock.gameObject.SetActive(true);
            inputPrice.SetActive(false);
            inputNum.SetActive(false);
            textLockState.gameObject.SetActive(false);
            //监听交易消息
            GameEventManager.instance.AddEvent<ResTradeP2PBundle>(GameEventEnum.ResTradeP2PBundle_Update,ResTradeP2PBundleUpdate);
            // The currency panel is shown alongside this window, and OnHide hides it again.
            UIManager.Instance.ShowUI("ui_currency_panel");
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            GameEventManager.instance.RemoveEvent<ResTradeP2PBundle>(GameEventEnum.ResTradeP2PBundle_Update,ResTradeP2PBundleUpdate);
            UIManager.Instance.HideUI("ui_currency_panel");
            // Everything built up during the trade is cleared here. Without this, the next trade
            // would start with the previous offer, lock flags and currency amounts.
            // Offered stacks get their full quantity back before the offer is emptied below.
            foreach (var p2pGood in tradeP2PUpgradeObject.itemList)
            {
                Item offered = BaseManager<ItemBagPack>.Instance.GetItemById(Bag_Type.Bag, p2pGood.id);
                // GetItemById can return null for an id that is no longer in the bag; such entries
                // are skipped.
                if (offered != null)
                {
                    offered.splitNum = offered.number;
                }
            }
            selfItemList.Clear();
            targetItemList.Clear();
            bagItemList.Clear();
            bTargetSure = false;
            bClickLock = false;
            curType = 0;
            curItem = null;
            curNum = 1;
            tradeP2PUpgradeObject.itemList.Clear();
            tradeP2PUpgradeObject.silver = 0;
            tradeP2PUpgradeObject.gold = 0;
            textGold.text = "0";
            textSilver.text = "0";
            inputField.text = "0";
            textTargetGold.text = "0";
            textTargetSilver.text = "0";
            // Every pooled slot is emptied, not just the filled ones, so no stale item or click
            // callback stays on a widget.
            for (int i = 0; i < bagScrollRect.content.childCount; i++)
            {
                bagScrollRect.content.GetChild(i).GetComponent<UITradeGoodItem>().UpdateItem(null, null);
            }
            for (int i = 0; i < selfLayoutGroup.transform.childCount; i++)
            {
                selfLayoutGroup.transform.GetChild(i).GetComponent<UITradeGoodItem>().UpdateItem(null, null);
            }

            for (int i = 0; i < targetLayoutGroup.transform.childCount; i++)
            {
                targetLayoutGroup.transform.GetChild(i).GetComponent<UITradeGoodItem>().UpdateItem(null, null);
            }
        }

        #region 监听交易消息

        /// <summary>
        /// Applies a server snapshot of both offers. An entry whose target.playerId differs from
        /// the local character's ID fills the partner side, and any other entry fills the local
        /// side. The lock flags are only set here and stay set until OnHide, so locks reported in
        /// separate messages still combine.
        /// </summary>
        private void ResTradeP2PBundleUpdate(ResTradeP2PBundle msg)
        {

            foreach (var tradeObj in msg.objectList)
            {
                if (tradeObj.target.playerId != MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID)
                {
                    textTargetGold.text = tradeObj.gold.ToString();
                    textTargetSilver.text = tradeObj.silver.ToString();
                    tradeP2PUpgradeObject.target = tradeObj.target;
                    ShowTargetItem(tradeObj.itemList);
                    textName.text = tradeObj.target.userNickName;
                    // online_state on the partner's entry means the partner has locked. It enables
                    // confirming and shows the lock label.
                    if (tradeObj.online_state)
                    {
                        bTargetSure = true;
                        textLockState.gameObject.SetActive(true);
                    }
                }
                else
                {
                    ShowSelfItem(tradeObj.itemList);
                    // The bag grid is redrawn with the current filter so splitNum changes from
                    // partial offers become visible.
                    ShowBagItem(curType);
                    if (tradeObj.online_state)
                    {
                        // Own lock confirmed by the server: Cancel and Sure replace Lock, and Sure
                        // gets the first sprite.
                        bClickLock = true;
                        btnCancel.gameObject.SetActive(true);
                        btnSure.gameObject.SetActive(true);
                        btnLock.gameObject.SetActive(false);
                        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("anniu01_hui",((sprite) =>
                        {
                            btnSure.image.sprite = sprite;
                        }));
                    }
                }
            }
            // Checked after the loop so both entries of the message are applied first. If the own
            // lock came earlier and the partner's arrives now, both flags are true and Sure gets
            // the second sprite.
            if (bClickLock && bTargetSure)
            {
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("anniu01_huang",((sprite) =>
                {
                    btnSure.image.sprite = sprite;
                }));
            }
        }

        #endregion

        #region 按钮点击触发事件

        /// <summary>
        /// Sets the category filter and redraws the bag. Type 0 shows everything.
        /// </summary>
        public void OnChangeItemType(int type)
        {
            curType = type;
            ShowBagItem(type);
        }
        /// <summary>
        /// Builds bagItemList from the bag's unbound items and fills one pooled slot per item with
        /// its full number. This relies on OnHide having cleared the list before the next show, or
        /// ids would be listed twice.
        /// </summary>
        private void SetBagItem()
        {
            List<long> itemList = BaseManager<ItemBagPack>.Instance.GetItemIdList(Bag_Type.Bag, 0);
            foreach (var itemid in itemList)
            {
                Item item = BaseManager<ItemBagPack>.Instance.GetItemById(Bag_Type.Bag, itemid);
                // Bound items are left out, so they never appear in the grid and cannot be
                // offered.
                if (!item.bind)
                {
                    bagItemList.Add(itemid);
                }
            }
            
            int selectCount = 0;
            foreach (var itemid in bagItemList)
            {
                Transform bagItem = UITools.InstantiateChild(selectCount, bagScrollRect.content, true);
                bagItem.gameObject.SetActive(true);
                Item item = BaseManager<ItemBagPack>.Instance.GetItemById(Bag_Type.Bag, itemid);
                bagItem.GetComponent<UITradeGoodItem>().UpdateItem(item,OnSelectBagItem);
                bagItem.GetComponent<UITradeGoodItem>().UpdateNum(item.number);
                selectCount++;
            }
            // Pooled slots beyond the last item are emptied, so a smaller bag than last time
            // leaves no leftovers.
            for (int  i= selectCount; i < bagScrollRect.content.childCount; i++)
            {
                bagScrollRect.content.GetChild(i).GetComponent<UITradeGoodItem>().UpdateItem(null, null);
            }
            
            
            Debug.Log(Mathf.Ceil(bagItemList.Count * 1.0f / 5));
            // The height allows rows of five slots at 100 units each. For example, 12 items give
            // ceil(12/5) = 3 rows, so the height is 300, and the width stays at 453.
            bagScrollRect.content.sizeDelta = new Vector2(453,
                Mathf.Ceil(bagItemList.Count * 1.0f / 5) * 100);
            textBagCount.text = string.Format("{0}/{1}", bagItemList.Count.ToString(),BaseManager<ItemBagPack>.instance.bagNum);
        }

        /// <summary>
        /// Redraws the bag grid from bagItemList, showing splitNum as the count still available.
        /// Filtered-out items do not advance selectCount, so the next match reuses that slot. With
        /// type 2 and items of types 1, 2, 2, the two matches land in slots 0 and 1, and the slots
        /// from 2 onward are emptied. The label always counts the whole list, not the filtered
        /// items.
        /// </summary>
        private void ShowBagItem(int type)
        {
            int selectCount = 0;
            foreach (var itemid in bagItemList)
            {
                Transform bagItem = UITools.InstantiateChild(selectCount, bagScrollRect.content, true);
                bagItem.gameObject.SetActive(true);
                Item item = BaseManager<ItemBagPack>.Instance.GetItemById(Bag_Type.Bag, itemid);
                if (type > 0)
                {
                    if (item.m_defInfo.m_type ==type)
                    {
                        bagItem.GetComponent<UITradeGoodItem>().UpdateItem(item,OnSelectBagItem);
                        bagItem.GetComponent<UITradeGoodItem>().UpdateNum(item.splitNum); 
                        selectCount++;
                    }
                }
                else
                {
                    bagItem.GetComponent<UITradeGoodItem>().UpdateItem(item,OnSelectBagItem);
                    bagItem.GetComponent<UITradeGoodItem>().UpdateNum(item.splitNum); 
                    selectCount++;
                }
            }
            for (int  i= selectCount; i < bagScrollRect.content.childCount; i++)
            {
                bagScrollRect.content.GetChild(i).GetComponent<UITradeGoodItem>().UpdateItem(null, null);
            }
            textBagCount.text = string.Format("{0}/{1}", bagItemList.Count.ToString(),BaseManager<ItemBagPack>.instance.bagNum);
        }

        /// <summary>
        /// Partner items are not in the local bag, so each slot is drawn from the GoodsDef found by
        /// modelId, shows the server count and gets no click handler.
        /// </summary>
        private void ShowTargetItem(List<ItemAttribute> itemList)
        {
            int selectCount = 0;
            foreach (var item in itemList)
            {
                Transform bagItem = UITools.InstantiateChild(selectCount, targetLayoutGroup.transform, true);
                bagItem.gameObject.SetActive(true);
                GoodsDef goodsDef = SingleInstance<GoodsDefManager>.instance.GetDataByID(item.modelId);
                bagItem.GetComponent<UITradeGoodItem>().UpdateItem(goodsDef,item.count);
                selectCount++;
            }
            for (int  i= selectCount; i < targetLayoutGroup.transform.childCount; i++)
            {
                targetLayoutGroup.transform.GetChild(i).GetComponent<UITradeGoodItem>().UpdateItem(null, 0);
            }
        }

        /// <summary>
        /// Draws the local offer as the server reports it, using local bag items for icons and the
        /// server's counts. Each id is recorded in selfItemList, so later additions raise the
        /// existing entry and the 10-entry cap counts them.
        /// </summary>
        private void ShowSelfItem(List<ItemAttribute> itemList)
        {
            int selectCount = 0;
            foreach (var item in itemList)
            {
                Transform bagItem = UITools.InstantiateChild(selectCount, selfLayoutGroup.transform, true);
                bagItem.gameObject.SetActive(true);
                Item gooditem = BaseManager<ItemBagPack>.Instance.GetItemById(Bag_Type.Bag, item.id);
                bagItem.GetComponent<UITradeGoodItem>().UpdateItem(gooditem,OnSelectSelfItem);
                bagItem.GetComponent<UITradeGoodItem>().UpdateNum(item.count);
                selectCount++;
                if (!selfItemList.Contains(item.id))
                {
                    selfItemList.Add(item.id);
                }
            }
            for (int  i= selectCount; i < selfLayoutGroup.transform.childCount; i++)
            {
                selfLayoutGroup.transform.GetChild(i).GetComponent<UITradeGoodItem>().UpdateItem(null, null);
            }
        }
        /// <summary>
        /// Handles a click on a bag slot. Stacks with more than one unit still available open the
        /// count dialog, which OnClickNumSure completes. A single unit goes straight into the offer
        /// with count 1 and leaves the bag grid.
        /// </summary>
        private void OnSelectBagItem(long itemid)
        {
            if (bClickLock)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010466));
                return;
            }

            // The cap counts distinct item ids in the offer, not units.
            if (selfItemList.Count >= 10)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010468));
                return;
            }
            curItem = BaseManager<ItemBagPack>.Instance.GetItemById(Bag_Type.Bag,itemid);

            if(curItem.splitNum >1)
            {
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(curItem.m_defInfo.m_icon,((sprite) =>
                {
                    iconNum.sprite = sprite;
                }));
                inputNumField.text = "1";
                inputNum.SetActive(true);

            }
            else
            {
                curNum = 1;
                DeleteBagItem(itemid);
                ReqTradeP2ItemUpgrade(itemid,curNum);
            }
        }



        /// <summary>
        /// Places an item in the next own offer slot with the given count, records it in
        /// selfItemList and selfItemDic, and empties the slots after it.
        /// </summary>
        private void AddSelfBagItem(long itemid,int num)
        {
            if (!selfItemList.Contains(itemid))
            {
                selfItemList.Add(itemid);
            }

            Transform bagItem = UITools.InstantiateChild(selfIndex, selfLayoutGroup.transform, true);
            bagItem.gameObject.SetActive(true);
            Item item = BaseManager<ItemBagPack>.Instance.GetItemById(Bag_Type.Bag, itemid);
            bagItem.GetComponent<UITradeGoodItem>().UpdateItem(item,OnSelectSelfItem);
            bagItem.GetComponent<UITradeGoodItem>().UpdateNum(num);
            if(!selfItemDic.ContainsKey(itemid))
                selfItemDic.Add(itemid,bagItem.GetComponent<UITradeGoodItem>());
            selfIndex++;
            for (int  i= selfIndex; i < selfLayoutGroup.transform.childCount; i++)
            {
                selfLayoutGroup.transform.GetChild(i).GetComponent<UITradeGoodItem>().UpdateItem(null, null);
            }
        }
        /// <summary>
        /// Merges a count into the offer and sends the whole offer unlocked. A new id gets a new
        /// goods entry. Once an id is in selfItemList, its existing entry's num is raised instead:
        /// offering 3 and then 2 of one stack gives a single entry with num 5. Counts of zero or
        /// less are logged and nothing is sent.
        /// </summary>
        private void ReqTradeP2ItemUpgrade(long itemid,int num)
        {
            Item item = BaseManager<ItemBagPack>.instance.GetItemById(Bag_Type.Bag,itemid);
            if (num <= 0)
            {
                Debug.Log("物品数量错误！");
                return;
            }
            
            if (!selfItemList.Contains(itemid))
            {
                TradeP2PGoods p2pGood = new TradeP2PGoods();
                p2pGood.id = itemid;
                p2pGood.num = num;

                if (p2pGood.num > 0)
                {
                    tradeP2PUpgradeObject.itemList.Add(p2pGood);
                }
            }
            else
            {
                foreach (var p2pItem in tradeP2PUpgradeObject.itemList)
                {
                    // Only entries with a positive num are raised.
                    if (p2pItem.id == itemid && p2pItem.num > 0)
                    {
                        p2pItem.num += num;
                    }
                }
            }
            BaseManager<TradeInfoManager>.instance.ReqTradeP2PListUpgrade(tradeP2PUpgradeObject,false);

        }

        /// <summary>
        /// Clicking an offered item withdraws the whole item unless the offer is locked.
        /// </summary>
        private void OnSelectSelfItem(long itemid)
        {
            if (bClickLock)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010466));
                return;
            }
            DeleteSelfItem(itemid);
        }
        
        /// <summary>
        /// Withdraws an item from the offer: its splitNum is restored, its id goes back to the bag
        /// list, the grid is redrawn with the filter, its goods entries are dropped and the offer
        /// is resent.
        /// </summary>
        private void DeleteSelfItem(long itemid)
        {
            
            Item item = BaseManager<ItemBagPack>.Instance.GetItemById(Bag_Type.Bag,itemid);
            // A partly offered stack shows its full number in the bag again.
            item.splitNum = item.number;
            if (selfItemList.Contains(itemid))
            {
                selfItemList.Remove(itemid);
            }

            // A partly offered stack never left bagItemList, so the Contains check keeps it from
            // being listed twice. A fully offered item is appended at the end, so its position can
            // change.
            if (!bagItemList.Contains(itemid))
            {
                bagItemList.Add(itemid);
            }

            int selectCount = 0;
            foreach (var itemID in bagItemList)
            {
                Transform bagItem = UITools.InstantiateChild(selectCount, bagScrollRect.content, true);
                bagItem.gameObject.SetActive(true);
                Item goodItem = BaseManager<ItemBagPack>.Instance.GetItemById(Bag_Type.Bag, itemID);
                if (curType > 0)
                {
                    if (goodItem.m_defInfo.m_type ==curType)
                    {
                        bagItem.GetComponent<UITradeGoodItem>().UpdateItem(goodItem,OnSelectBagItem);
                        bagItem.GetComponent<UITradeGoodItem>().UpdateNum(goodItem.splitNum); 
                        selectCount++;
                    }
                }
                else
                {
                    bagItem.GetComponent<UITradeGoodItem>().UpdateItem(goodItem,OnSelectBagItem);
                    bagItem.GetComponent<UITradeGoodItem>().UpdateNum(goodItem.splitNum); 
                    selectCount++;
                }
            }
            for (int  i= selectCount; i < bagScrollRect.content.childCount; i++)
            {
                bagScrollRect.content.GetChild(i).GetComponent<UITradeGoodItem>().UpdateItem(null, null);
            }
            textBagCount.text = string.Format("{0}/{1}", bagItemList.Count.ToString(),BaseManager<ItemBagPack>.instance.bagNum);

            for (int i = 0; i < tradeP2PUpgradeObject.itemList.Count; i++)
            {
                if (tradeP2PUpgradeObject.itemList[i].id == itemid)
                {
                    tradeP2PUpgradeObject.itemList.Remove(tradeP2PUpgradeObject.itemList[i]);
                }
            }

            // The own offer row is not redrawn here; it changes when the next bundle update
            // arrives.
            BaseManager<TradeInfoManager>.instance.ReqTradeP2PListUpgrade(tradeP2PUpgradeObject,false);

        }
        /// <summary>
        /// Removes an id from bagItemList and redraws the grid with the filter. It is used when a
        /// stack is offered in full.
        /// </summary>
        private void DeleteBagItem(long itemid)
        {
            if (bagItemList.Contains(itemid))
            {
                bagItemList.Remove(itemid);
            }

            int selectCount = 0;
            foreach (var bagitemid in bagItemList)
            {
                Transform bagItem = UITools.InstantiateChild(selectCount, bagScrollRect.content, true);
                bagItem.gameObject.SetActive(true);
                Item item = BaseManager<ItemBagPack>.Instance.GetItemById(Bag_Type.Bag, bagitemid);
                if (curType > 0)
                {
                    if (item.m_defInfo.m_type ==curType)
                    {
                        bagItem.GetComponent<UITradeGoodItem>().UpdateItem(item,OnSelectBagItem);
                        bagItem.GetComponent<UITradeGoodItem>().UpdateNum(item.splitNum); 
                        selectCount++;
                    }
                }
                else
                {
                    bagItem.GetComponent<UITradeGoodItem>().UpdateItem(item,OnSelectBagItem);
                    bagItem.GetComponent<UITradeGoodItem>().UpdateNum(item.splitNum); 
                    selectCount++;
                }
            }
            for (int  i= selectCount; i < bagScrollRect.content.childCount; i++)
            {
                bagScrollRect.content.GetChild(i).GetComponent<UITradeGoodItem>().UpdateItem(null, null);
            }
            textBagCount.text = bagItemList.Count + "/" +35;

        }

        /// <summary>
        /// Sends the current offer with the lock flag set. The panel switches to the locked layout
        /// only when the bundle update reports it.
        /// </summary>
        private void OnClickLock()
        {
            BaseManager<TradeInfoManager>.instance.ReqTradeP2PListUpgrade(tradeP2PUpgradeObject,true);
        }
                
        /// <summary>
        /// Puts Lock back in place of Cancel and Sure on the local side, then asks the server to
        /// interrupt the trade.
        /// </summary>
        private void OnClickCancel()
        {
            btnCancel.gameObject.SetActive(false);
            btnSure.gameObject.SetActive(false);
            btnLock.gameObject.SetActive(true);
            BaseManager<TradeInfoManager>.instance.ReqTradeP2PInterrupt();
        }
        
        /// <summary>
        /// Final confirm, allowed only after the partner has locked. Otherwise it shows a tip.
        /// After sending, Sure returns to the first sprite.
        /// </summary>
        private void OnClickSure()
        {
            if (!bTargetSure)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010469));
                return;
            }

            BaseManager<TradeInfoManager>.instance.ReqTradeP2PConfirm();
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("anniu01_hui",((sprite) =>
            {
                btnSure.image.sprite = sprite;
            }));
        }

        /// <summary>
        /// Opens the price dialog for gold unless the offer is locked. The icon loads
        /// asynchronously, but currencuType changes at once, so the input checks use gold straight
        /// away.
        /// </summary>
        private void OnClickGold()
        {
            if (bClickLock)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010466));
                return;
            }
            inputPrice.SetActive(true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("icon_jinbi",((sprite) =>
            {
                iconPrice.sprite = sprite;
            }));

            currencuType = Currency_Type.Gold;
        }
        /// <summary>
        /// Caps the typed amount at the balance of the selected currency. Typing 500 with 300 gold
        /// rewrites the field to 300 and shows a tip. Text that does not parse as an int is ignored
        /// here, and OnClickSureDeal treats it as 0.
        /// </summary>
        private void OnChangeInputValue(string value)
        {
            int num = 0;
            if (int.TryParse(value, out num))
            {
                if (currencuType == Currency_Type.Gold)
                {
                    if (BaseManager<CurrencyManager>.instance.GetCurrencyByType(currencuType) < num)
                    {
                        inputField.text = BaseManager<CurrencyManager>.instance.GetCurrencyByType(currencuType).ToString();
                        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010470));
                    }
                }
                else
                {
                    if (BaseManager<CurrencyManager>.instance.GetCurrencyByType(currencuType) < num)
                    {
                        inputField.text = BaseManager<CurrencyManager>.instance.GetCurrencyByType(currencuType).ToString();
                        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010471));
                    }
                }
               
            }

        }
        
        /// <summary>
        /// Same as OnClickGold, but the dialog then edits silver.
        /// </summary>
        private void OnClickSilver()
        {
            if (bClickLock)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010466));
                return;
            }
            inputPrice.SetActive(true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("icon_yinbi_da",((sprite) =>
            {
                iconPrice.sprite = sprite;
            }));
            currencuType = Currency_Type.Silver;
        }
        
        /// <summary>
        /// Applies the dialog amount to the offer. An amount above the balance discards the input
        /// and closes the dialog without sending. A positive amount sets only the selected currency
        /// and keeps the other one. Zero clears both, so entering 0 in the silver dialog also drops
        /// an earlier gold amount. The offer is then sent unlocked and the dialog reset.
        /// </summary>
        private void OnClickSureDeal()
        {
            int num;
            if (!int.TryParse(inputField.text, out num))
            {
                num = 0;
            }
            if (BaseManager<CurrencyManager>.instance.GetCurrencyByType(currencuType) < num)
            {
                inputField.text = "0";
                inputPrice.SetActive(false);
                return;
            }
            if (num > 0)
            {
                if (currencuType == Currency_Type.Gold)
                {
                    tradeP2PUpgradeObject.gold = num;
                    textGold.text = inputField.text;
                }
                else
                {
                    tradeP2PUpgradeObject.silver = int.Parse(inputField.text);
                    textSilver.text = inputField.text;
                }
            }
            else
            {
                tradeP2PUpgradeObject.gold = 0;
                tradeP2PUpgradeObject.silver = 0;
                textGold.text = "0";
                textSilver.text = "0";
            }
            BaseManager<TradeInfoManager>.instance.ReqTradeP2PListUpgrade(tradeP2PUpgradeObject,false);

            inputField.text = "0";
            inputPrice.SetActive(false);
        }
        
        /// <summary>
        /// Closes the price dialog and leaves the offer as it was.
        /// </summary>
        private void OnClickCancelDeal()
        {
            inputField.text = "0";
            inputPrice.SetActive(false);
        }


        /// <summary>
        /// Commits the dialog count for curItem. With splitNum 5 and curNum 2, three units stay
        /// available and the item stays in the bag grid. With curNum 5 the item is removed from the
        /// grid. In both cases the count is then merged into the offer.
        /// </summary>
        private void OnClickNumSure()
        {
            if (curItem.splitNum >curNum)
            {
                curItem.splitNum -= curNum;
            }
            else
            {
                // splitNum is left as it is here; DeleteSelfItem and OnHide restore it to number.
                DeleteBagItem(curItem.ID);
            }
            ReqTradeP2ItemUpgrade(curItem.ID,curNum);
            inputNum.SetActive(false);

        }
        
        private void OnClickNumCancel()
        {
            inputNum.SetActive(false);
        }

        /// <summary>
        /// Copies the typed count into curNum and caps it at splitNum. Typing 9 for a stack with 4
        /// available shows a tip, rewrites the field to 4 and sets curNum to 4. Text that does not
        /// parse leaves curNum unchanged.
        /// </summary>
        private void OnChangeInputNumValue(string value)
        {
            int num = 0;
            if (int.TryParse(value, out num))
            {
                if (num > curItem.splitNum)
                {
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010472));
                    inputNumField.text = curItem.splitNum.ToString();
                    curNum = curItem.splitNum;
                }
                else
                {
                    curNum = num;
                }
            
            }
            
        }



        #endregion
    }
    
}
