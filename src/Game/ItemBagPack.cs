/*
 * Keeps the client's copies of three item containers (bag, store and temp bag) and sends the
 * matching TCP requests. Each container is a dictionary keyed by item ID, and each has an ordered
 * ID list that gives the slot order. Server responses come in through SetInfoByMessage,
 * AddBackPackItem, RemoveBackPackItem and BackPackItemCountChange, which change the dictionaries.
 * Most of these then call SortItemLocal, which reorders by weight, rebuilds the bag and store ID
 * lists and raises BackPackUI_UpdateItem. UI code reads through the getters and filters, and acts
 * on curSelectItem, which must be set before any use or sell request. Static helpers map quality
 * numbers to colours and sprite names.
 */
using DG.Tweening;
using ProtoBuf;
using ProtoMessage;
using System.Collections.Generic;
using System.Linq;
using UIFrameWork;
using UnityEngine;
using Util;
using Util.Network;
using Util.SingleInstance;
using Random = UnityEngine.Random;
using System;

namespace Game
{
    /// <summary>
    /// Singleton manager built on BaseManager. The constructor marks it NeedFreeOnResetGame. Init,
    /// Dispose and Free are empty, so none of these overrides clears the dictionaries, lists or
    /// capacities.
    /// </summary>
    public class ItemBagPack: BaseManager<ItemBagPack>
    {
        /// <summary>
        /// Cache behind CareerFightDef. It stays null until the first get. Assigning null through
        /// the setter makes the next get load the definition again.
        /// </summary>
        private static AttributeDef s_career_fight_def = null;

        /// <summary>
        /// On first read, loads the AttributeDef whose ID is the main character's career, and keeps
        /// it until the setter replaces it. The first read therefore needs
        /// MainCharacterBase.instance and its mInfo to exist. If the career changes, the old
        /// definition is still returned until someone assigns this property.
        /// </summary>
        public static AttributeDef CareerFightDef
        {
            get
            {
                if(s_career_fight_def == null)
                {
                    s_career_fight_def = SingleInstance<AttributeDefManager>.Instance.GetDataByID((int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career);
                }
                return s_career_fight_def;
            }
            set
            {
                s_career_fight_def = value;
            }
        }

        /// <summary>
        /// Bag capacity in grid cells, taken from m_num of the current Bag_grid_num row. It is
        /// written only by ReceiveGridLevel and stays 0 until then. IsBagCanAdd and the BAG_FULL
        /// check in AddItemToBag compare against it.
        /// </summary>
        public int bagNum { get; private set; }
        /// <summary>
        /// Store capacity, set the same way as bagNum from the store's grid config row.
        /// </summary>
        public int storeNum { get; private set; }
        /// <summary>
        /// Per-container cooldown for RequestSort. It is set when a bag sort request is sent and
        /// cleared by the delayed action registered next to it, so a second request before then
        /// only shows a tip.
        /// </summary>
        private bool hasSortBackpackRecently = false;
        /// <summary>
        /// Same cooldown as hasSortBackpackRecently, but for store sort requests.
        /// </summary>
        private bool hasSortStoreRecently = false;
        private const int BAG_CONFIGID_MAX = 130;
        private const int STORE_CONFIGID_MAX = 230;

        /// <summary>
        /// Bag items keyed by unique item ID. SortItemLocal replaces this instance with a new
        /// dictionary built in weight order, so never hold a reference to it across a sort.
        /// </summary>
        private Dictionary<long, Item> dicBagItems = new Dictionary<long, Item>();
        /// <summary>
        /// Store items keyed by unique item ID. SortItemLocal rebuilds it in weight order, in the
        /// same way as the bag dictionary.
        /// </summary>
        private Dictionary<long, Item> dicStoreItems = new Dictionary<long, Item>();
        /// <summary>
        /// Temp-bag items keyed by unique item ID. Add and remove keep bagTempItemIdList in step
        /// with it, because SortItemLocal does not rebuild that list.
        /// </summary>
        private Dictionary<long, Item> dicBagTempItems = new Dictionary<long, Item>();

        /// <summary>
        /// ReceiveGridLevel replaces this ID. IsUnlockAll and RequestBackPackGridUnlock read the
        /// row it points to.
        /// </summary>
        private int bagNumConfigId = 101;   //当前背包格子数量的配置表ID
        private int storeNumConfigId = 201; //当前仓库格子数量的配置表ID
        /// <summary>
        /// Slot order of the bag, read by GetItemBySlot and returned as-is by GetItemIdList when
        /// itemType is 0. A value of 0 marks a slot emptied by RemoveItemFromBag, and AddItemToBag
        /// reuses such slots before appending. SortItemLocal rebuilds the list without zeros.
        /// </summary>
        private List<long> bagItemIdList = new List<long>();
        /// <summary>
        /// Slot order of the store. It follows the same 0-placeholder rules as bagItemIdList.
        /// </summary>
        private List<long> storeItemIdList = new List<long>();
        /// <summary>
        /// Temp-bag ID order. SetInfoByMessage fills it from the dictionary keys, AddItemToTempBag
        /// fills zeros or appends, and RemoveItemFromBagTemp deletes entries outright.
        /// </summary>
        private List<long> bagTempItemIdList = new List<long>();

        /// <summary>
        /// Auto-sell flag per quality as reported by the server. ReceiveQualitySellList replaces it
        /// wholesale, and ReceiveQualitySellChange patches single entries.
        /// </summary>
        private Dictionary<Item_Quality,bool> configQualitySell = new Dictionary<Item_Quality,bool>();

        /// <summary>
        /// Builds a floating tip for a gained item. It looks up the goods definition, turns its
        /// quality colour into an int and fills language template 1350004 with the colour, the name
        /// and the formatted count. An itemId with no goods definition would fail when the code
        /// reads its quality.
        /// </summary>
        public static void ShopItemAddTips(int itemId,long count)
        {
            // The definition drives both the colour and the name in the tip.
            GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemId);
            Color txtColor = GetItemQualityColor(goodsDef.m_quality);
            // Format argument order: colour int first, then item name, then the count as formatted
            // by Helper.FormatCopper.
            string tips = string.Format(Helper.GetLanguage(1350004), UITools.ColorToInt(txtColor), goodsDef.m_name, Helper.FormatCopper(count));
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, tips);
        }

        /// <summary>
        /// Fight value comes entirely from FightUtils. Nothing is cached here.
        /// </summary>
        public static int CalculateFightByItem(Item item)
        {
            return FightUtils.Instance.GetFight(item);
        }

        /// <summary>
        /// Picks the language text by the item's bind flag: ID 60000317 when bound, ID 23
        /// otherwise.
        /// </summary>
        public static string GetBindingMessage(Item item)
        {
            if(item.bind)
            {
                return Helper.GetLanguage(60000317);
            }

            return Helper.GetLanguage(23);
        }

        /// <summary>
        /// Public sprite-name table with ten entries. Nothing in this class reads it.
        /// </summary>
        public static string[] s_parts_icon =
        {
            "buwei_wuqi", "buwei_yifu", "buwei_huwan", "buwei_kuzi", "buwei_shouzhuo", "buwei_toukui", "buwei_peishi", "buwei_yao", "buwei_erhuan", "buwei_xiezi"
        };

        /// <summary>
        /// Seven frame sprite names indexed by quality 0 to 6. GetItemQualityRes clamps into this
        /// range.
        /// </summary>
        private static string[] s_frame_icon_name = 
        {
            "zhuangbeilan_wzb",//白色
            "zhuangbeilan_bai","zhuangbeilan_lv","zhuangbeilan_lan","zhuangbeilan_zi","zhuangbeilan_jin","zhuangbeilan_cheng"
        };

        /// <summary>
        /// Seven top-badge sprite names indexed by quality. GetItemQualityTopRes indexes it without
        /// clamping, so callers must pass 0 to 6.
        /// </summary>
        private static string[] s_top_icon_name = 
        {
            "none",//白色
            "diban_pinzhi_bai","diban_pinzhi_lv","diban_pinzhi_lan","diban_pinzhi_zi","diban_pinzhi_huang","diban_pinzhi_cheng"
        };

        /// <summary>
        /// Seven tips background names indexed by quality. GetItemTipsBgRes indexes it without
        /// clamping.
        /// </summary>
        private static string[] s_tips_bg_name = 
        {
            "none",//白色
            "diban_pinzhi_bai","tips_pinzhi_lv","tips_pinzhi_lan","tips_pinzhi_zi","tips_pinzhi_huang","tips_pinzhi_cheng"
        };

        /// <summary>
        /// Clamps before indexing, so out-of-range qualities fall back to the nearest end. For
        /// example, 9 gives index 6 ("zhuangbeilan_cheng") and -1 gives index 0.
        /// </summary>
        public static string GetItemQualityRes(int index)
        {
            // Without this clamp, a quality outside 0 to 6 would throw IndexOutOfRangeException.
            index = Mathf.Clamp(index,0,s_frame_icon_name.Length - 1);
            return s_frame_icon_name[index];
        }

        /// <summary>
        /// Maps an item main type to display text from StringMananger.itemTypeContent. A type at or
        /// past the array length logs a message and returns an empty string. A negative type is not
        /// guarded and would throw.
        /// </summary>
        public static string GetItemTypeContent(int type)
        {
            string[] itemTypeContent = SingleInstance<StringMananger>.instance.itemTypeContent;
            if (type >= itemTypeContent.Length)
            {
                Debug.Log("未添加物品类型");
                return string.Empty;
            }
            return itemTypeContent[type];
        }

        /// <summary>
        /// Unchecked index: a value outside 0 to 6 throws IndexOutOfRangeException.
        /// </summary>
        public static string GetItemQualityTopRes(int index)
        {
            return s_top_icon_name[index];
        }

        /// <summary>
        /// Unchecked index into s_tips_bg_name, with the same 0 to 6 range.
        /// </summary>
        public static string GetItemTipsBgRes(int index)
        {
            return s_tips_bg_name[index];
        }

        /// <summary>
        /// Returns the quality colour as a six-digit RGB hex string without '#' or alpha. For
        /// example, quality 2, which is (25,221,58), gives "19DD3A".
        /// </summary>
        public static string GetItemQualityColorStr(int _quality)
        {
            return ColorUtility.ToHtmlStringRGB(GetItemQualityColor(_quality));
        }

        /// <summary>
        /// The bool result of TryParseHtmlString is discarded, so an unparseable string returns
        /// whatever the out parameter holds. No error is reported.
        /// </summary>
        public static Color ParseColor(string colorStr)
        {
            Color color;
            ColorUtility.TryParseHtmlString(colorStr, out color);
            return color;
        }

        /// <summary>
        /// Maps quality 1 to 6 to fixed colours. Every other value, including 0 and negatives,
        /// falls through to grey (131,134,141).
        /// </summary>
        public static Color GetItemQualityColor(int _quality)
        {
            if(_quality == 1)
            {
                return new Color32(255,255,255,255);
            }
            else if (_quality == 2)
            {
                return new Color32(25, 221, 58, 255);
            }
            else if (_quality == 3)
            {
                return new Color32(17, 122, 252, 255);
            }
            else if (_quality == 4)
            {
                return new Color32(157, 39, 248, 255);
            }
            else if (_quality == 5)
            {
                return new Color32(244, 137, 23, 255);
            }
            else if (_quality == 6)
            {
                return new Color32(221, 182, 0, 255);
            }
            else
            {
                return new Color32(131, 134, 141, 255);
            }
        }

        /// <summary>
        /// Bag or store is fully unlocked when its current grid config row has m_next_id 0, meaning
        /// no further row to upgrade to. None and Bag_Temp always report false.
        /// </summary>
        public bool IsUnlockAll(Bag_Type type)
        {
            bool bIsUnlockAll = false;
            switch (type)
            {
                case Bag_Type.None:
                    break;
                case Bag_Type.Bag:
                    {
                        Bag_grid_numDef bagData = SingleInstance<Bag_grid_numDefManager>.Instance.GetDataByID(bagNumConfigId);
                        // A non-zero m_next_id means another capacity row exists, so the unlock is
                        // not complete.
                        bIsUnlockAll = bagData.m_next_id == 0;
                    }
                    break;
                case Bag_Type.Store:
                    {
                        Bag_grid_numDef bagData = SingleInstance<Bag_grid_numDefManager>.Instance.GetDataByID(storeNumConfigId);
                        bIsUnlockAll = bagData.m_next_id == 0;
                    }
                    break;
                case Bag_Type.Bag_Temp:
                    break;
                default:
                    break;
            }
            return bIsUnlockAll;
        }

        /// <summary>
        /// With itemType 0, returns the live internal ID list itself, so caller edits change the
        /// manager's slot order. Any other itemType builds a fresh list filtered on
        /// m_defInfo.m_type. None and unknown containers return null, not an empty list.
        /// </summary>
        public List<long> GetItemIdList(Bag_Type bagType, int itemType)
        {
            List<long> itemIdList = null;
            switch (bagType)
            {
                case Bag_Type.None:
                    break;
                case Bag_Type.Bag:
                    // The unfiltered list holds slot order and may contain 0 placeholders. A
                    // filtered list comes from the dictionary and never does.
                    itemIdList = itemType == 0 ? bagItemIdList : FilterListByType(dicBagItems.Values, itemType);
                    break;
                case Bag_Type.Store:
                    itemIdList = itemType == 0 ? storeItemIdList : FilterListByType(dicStoreItems.Values, itemType);
                    break;
                case Bag_Type.Bag_Temp:
                    itemIdList = itemType == 0 ? bagTempItemIdList : FilterListByType(dicBagTempItems.Values, itemType);
                    break;
                default:
                    break;
            }
            return itemIdList;
        }

        /// <summary>
        /// Same contract as GetItemIdList, but it filters on m_defInfo.m_page. Page 0 returns the
        /// live slot list, and None returns null.
        /// </summary>
        public List<long> GetItemIdListByPage(Bag_Type bagType, int page)
        {
            List<long> itemIdList = null;
            switch (bagType)
            {
                case Bag_Type.None:
                    break;
                case Bag_Type.Bag:
                    itemIdList = page == 0 ? bagItemIdList : FilterListByPage(dicBagItems.Values, page);
                    break;
                case Bag_Type.Store:
                    itemIdList = page == 0 ? storeItemIdList : FilterListByPage(dicStoreItems.Values, page);
                    break;
                case Bag_Type.Bag_Temp:
                    itemIdList = page == 0 ? bagTempItemIdList : FilterListByPage(dicBagTempItems.Values, page);
                    break;
                default:
                    break;
            }
            return itemIdList;
        }

        /// <summary>
        /// Typed overload. The ItemFilterType value is cast straight to the page number.
        /// </summary>
        public List<long> GetItemIdListByPage(Bag_Type bagType, ItemFilterType type)
        {
            return GetItemIdListByPage(bagType, (int)type);
        }


        /// <summary>
        /// Walks the dictionary in its current enumeration order, which SortItemLocal sets to
        /// weight order, and keeps IDs whose definition type matches. An item with a null m_defInfo
        /// would throw here.
        /// </summary>
        private List<long> FilterListByType(Dictionary<long, Item>.ValueCollection values, int type)
        {
            List<long> list = new List<long>();
            
            foreach (Item item in values)
            {
                if (item.m_defInfo.m_type == type)
                {
                    list.Add(item.ID);
                }
            }
            return list;
        }

        /// <summary>
        /// Page counterpart of FilterListByType: same order, and the match is on m_defInfo.m_page.
        /// </summary>
        private List<long> FilterListByPage(Dictionary<long, Item>.ValueCollection values, int page)
        {
            List<long> list = new List<long>();

            foreach (Item item in values)
            {
                if (item.m_defInfo.m_page == page)
                {
                    list.Add(item.ID);
                }
            }
            return list;
        }

        /// <summary>
        /// Sums stack sizes across every bag entry with the given config ID. For example, stacks of
        /// 20 and 5 of the same item give 25. The result is 0 when none match.
        /// </summary>
        public int GetItemNumber(int defId, Bag_Type type = Bag_Type.Bag)
        {
            int num = 0;
            foreach (Item item in dicBagItems.Values)
            {
                if (item.configID == defId)
                {
                    num += item.number;
                }
            }

            return num;
        }

        /// <summary>
        /// Returns the first matching stack in dictionary order, which is the lowest weight after a
        /// sort, or null when there is none.
        /// </summary>
        public Item GetFirstItemByDefId(int defId, Bag_Type type = Bag_Type.Bag)
        {
            foreach (Item item in dicBagItems.Values)
            {
                if (item.configID == defId)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Stack size for one unique item ID, looked up in the bag dictionary. Returns 0 when the
        /// ID is absent.
        /// </summary>
        public int GetItemNumberById(long itemId)
        {
            int num = 0;
            if (dicBagItems.ContainsKey(itemId))
            {
                num = dicBagItems[itemId].number;
            }
            return num;
        }

        /// <summary>
        /// Returns 0 when the item is not in the chosen container.
        /// </summary>
        public int GetItemConfigId(Bag_Type type, long id)
        {
            int configId = 0;
            Item item = GetItemById(type, id);
            if (item != null)
            {
                configId = item.configID;
            }
            return configId;
        }

        /// <summary>
        /// TryGetValue leaves item null on a miss. None and unknown types also return null.
        /// </summary>
        public Item GetItemById(Bag_Type type, long id)
        {
            Item item = null;
            switch (type)
            {
                case Bag_Type.None:
                    break;
                case Bag_Type.Bag:
                    dicBagItems.TryGetValue(id, out item);
                    break;
                case Bag_Type.Store:
                    dicStoreItems.TryGetValue(id, out item);
                    break;
                case Bag_Type.Bag_Temp:
                    dicBagTempItems.TryGetValue(id, out item);
                    break;
                default:
                    break;
            }
            return item;
        }

        /// <summary>
        /// Resolves a slot index through the container's ID list. An index outside the list gives
        /// null. A slot holding a 0 placeholder goes through FindItem(0), which returns null unless
        /// some container holds an item with ID 0. Bag_Temp always returns null.
        /// </summary>
        public Item GetItemBySlot(Bag_Type type, int slot)
        {
            Item item = null;
            switch (type)
            {
                case Bag_Type.None:
                    break;
                case Bag_Type.Bag:
                    if(slot >= bagItemIdList.Count || slot < 0)
                    {
                        item = null;
                    }
                    else
                    {
                        // FindItem searches all containers, not only the bag. For a real bag ID it
                        // still finds the bag entry first.
                        item = FindItem(bagItemIdList[slot]);
                    }
                    break;
                case Bag_Type.Store:
                    if (slot >= storeItemIdList.Count || slot < 0)
                    {
                        item = null;
                    }
                    else
                    {
                        item = FindItem(storeItemIdList[slot]);
                    }
                    break;
                case Bag_Type.Bag_Temp:
                   
                    break;
                default:
                    break;
            }
            return item;
        }

        /// <summary>
        /// Searches bag, then store, then temp bag, and returns the first hit. An ID present in
        /// more than one container resolves to the bag copy.
        /// </summary>
        public Item FindItem(long id)
        {
            if (dicBagItems.ContainsKey(id))
            {
                return dicBagItems[id];
            }

            if (dicStoreItems.ContainsKey(id))
            {
                return dicStoreItems[id];
            }

            if (dicBagTempItems.ContainsKey(id))
            {
                return dicBagTempItems[id];
            }

            return null;
        }

        /// <summary>
        /// Overwrites the entry in every container that already holds this ID, and adds nothing
        /// where the ID is absent. The ID lists need no change because the key stays the same.
        /// </summary>
        public void ReplaceItem(long id, Item itemNew)
        {
            if (dicBagItems.ContainsKey(id))
                dicBagItems[id] = itemNew;
            if (dicStoreItems.ContainsKey(id))
                dicStoreItems[id] = itemNew;
            if (dicBagTempItems.ContainsKey(id))
                dicBagTempItems[id] = itemNew;
        }

        /// <summary>
        /// 查找装备，并且是身上未装备的
        /// </summary>
        /// <param name="type"></param>
        /// <param name="slot"></param>
        /// <returns></returns>
        public List<Item> FindItemBySlot(Bag_Type type, int slot)
        {
            // Only the bag is searched. slot 0 acts as a wildcard that matches every equipment
            // subType. The other container types return an empty list.
            List<Item> itemlist = new List<Item>();
            switch (type)
            {
                case Bag_Type.None:
                    break;
                case Bag_Type.Bag:
                    foreach (Item _item in dicBagItems.Values)
                    {
                        if (_item.m_defInfo.m_type == (int)Item_MainType.Equip)
                        {
                            if (slot == 0 || _item.m_defInfo.m_subType == slot)
                            {
                                itemlist.Add(_item);
                            }
                        }
                    }
                    break;
                case Bag_Type.Store:
                    break;
                case Bag_Type.Bag_Temp:
                    break;
                default:
                    break;
            }
            return itemlist;
        }

        /// <summary>
        /// Keeps bag equipment whose subType equals slot, whose career matches the main character
        /// and whose use level the character has reached. There is no wildcard for slot here. The
        /// other container types return an empty list.
        /// </summary>
        public List<Item> FindCanEquipBySlot(Bag_Type type, int slot)
        {
            List<Item> itemlist = new List<Item>();
            switch (type)
            {
                case Bag_Type.None:
                    break;
                case Bag_Type.Bag:
                    foreach (Item _item in dicBagItems.Values)
                    {
                        // The main character's career and level are read again for every item, so
                        // this needs the character instance to exist.
                        if (_item.m_defInfo.m_type == (int)Item_MainType.Equip 
                            && _item.m_defInfo.m_subType == slot 
                            && _item.m_defInfo.m_career == (int)MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career
                            && MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level >= _item.m_defInfo.m_uselevel)
                        {
                            itemlist.Add(_item);
                        }
                    }
                    break;
                case Bag_Type.Store:
                    break;
                case Bag_Type.Bag_Temp:
                    break;
                default:
                    break;
            }
            return itemlist;
        }


        /// <summary>
        /// Items with a missing definition are logged with their ID and config ID and skipped, so
        /// later entries still get checked.
        /// </summary>
        public List<Item> FindItemByType(Item_MainType type)
        {
            List<Item> itemlist = new List<Item>();

            foreach (Item _item in dicBagItems.Values)
            {
                if(_item.m_defInfo == null)
                {
                    Debug.Log("背包物品 "+_item.ID+" "+_item.configID);
                    continue;
                }

                if (_item.m_defInfo.m_type == (int)type)
                {
                    itemlist.Add(_item);
                }
            }

            return itemlist;
        }

        /// <summary>
        /// Both thresholds are inclusive lower bounds. For example, levelGlobal 40 and
        /// qualityGlobal 3 keep a level 40 quality 3 item.
        /// </summary>
        public List<Item> FindRefineItemByType(Item_MainType type,int levelGlobal,int qualityGlobal)
        {
            List<Item> itemlist = new List<Item>();

            foreach (Item _item in dicBagItems.Values)
            {
                if(_item.m_defInfo.m_type == (int)type && _item.m_defInfo.m_uselevel >= levelGlobal && _item.m_defInfo.m_quality >= qualityGlobal)
                {
                    itemlist.Add(_item);
                }
            }

            return itemlist;
        }

        /// <summary>
        /// Stores the new grid config row ID and reads the capacity from its m_num. This must run
        /// before the capacity checks mean anything. None and Bag_Temp are ignored.
        /// </summary>
        public void ReceiveGridLevel(Bag_Type type, int configId)
        {
            switch (type)
            {
                case Bag_Type.None:
                    break;
                case Bag_Type.Bag:
                    {
                        bagNumConfigId = configId; 
                        Bag_grid_numDef bagData = SingleInstance<Bag_grid_numDefManager>.Instance.GetDataByID(bagNumConfigId);
                        bagNum = bagData.m_num;
                    }
                    break;
                case Bag_Type.Store:
                    {
                        storeNumConfigId = configId;
                        Bag_grid_numDef bagData = SingleInstance<Bag_grid_numDefManager>.Instance.GetDataByID(storeNumConfigId);
                        storeNum = bagData.m_num;
                    }
                    break;
                case Bag_Type.Bag_Temp:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 通过本地保存的数据，对背包进行排序
        /// </summary>
        public void SortItemLocal()
        {
            // OrderBy is a stable sort, so items with equal weight keep their previous relative
            // order. ToDictionary then builds new dictionaries in that order, and the loops below
            // read the order back from Values.
            dicBagItems =dicBagItems.OrderBy(p => p.Value.weight).ToDictionary(p => p.Key, o => o.Value);
            dicStoreItems = dicStoreItems.OrderBy(p => p.Value.weight).ToDictionary(p => p.Key, o => o.Value);
            // The temp bag is reordered too, but its ID list is not rebuilt here. Callers that
            // change temp contents maintain bagTempItemIdList themselves.
            dicBagTempItems = dicBagTempItems.OrderBy(p => p.Value.weight).ToDictionary(p => p.Key, o => o.Value);

            // Rebuilding drops any 0 placeholders left by removals and aligns slot order with
            // weight order.
            bagItemIdList.Clear();
            foreach (Item item  in dicBagItems.Values)
            {
                bagItemIdList.Add(item.ID);
            }

            storeItemIdList.Clear();
            foreach (Item item in dicStoreItems.Values)
            {
                storeItemIdList.Add(item.ID);
            }

            // Sends BackPackUI_UpdateItem after every sort so bag UI panels refresh.
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.BackPackUI_UpdateItem);
        }

        /// <summary>
        /// 请求对物品进行排序
        /// </summary>
        public void RequestSort(Bag_Type type)
        {
            // A sort request within the cooldown of the same container only shows the tip and
            // returns. Each container has its own flag, so sorting the bag does not block the
            // store.
            if(hasSortBackpackRecently && type == Bag_Type.Bag)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(24));
                return;
            }

            if (hasSortStoreRecently && type == Bag_Type.Store)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(25));
                return;
            }

            // The request is sent only while "ui_bag_panel" is shown, and this covers store sorts
            // too. When the panel is hidden nothing happens, and no cooldown starts.
            if(UIManager.Instance.IsShowPanel("ui_bag_panel"))
            {
                BackPackClearUpRequest requestMessage = new BackPackClearUpRequest();
                requestMessage.bagType = type;
                // isCheck 1 is the same flag UpdateBagList reads: a nonzero value makes the reply
                // merge into the dictionary instead of replacing it.
                requestMessage.isCheck = 1;
                SingleInstance<TCPConnection>.Instance.Send((int)MID.BackPackClearUpReq, requestMessage);

                if (type == Bag_Type.Bag)
                {
                    hasSortBackpackRecently = true;
                    // The cooldown starts when the request is sent, not when the reply arrives.
                    Helper.AddDelayAction(5, () =>
                    {
                        hasSortBackpackRecently = false;
                    });
                }

                if (type == Bag_Type.Store)
                {
                    hasSortStoreRecently = true;
                    Helper.AddDelayAction(5, () =>
                    {
                        hasSortStoreRecently = false;
                    });
                }
            }
        }

        /// <summary>
        /// 请求背包信息
        /// </summary>
        /// <param name="type"></param>
        public void RequestItemList(Bag_Type type)
        {
            // Asks the server for a container's full contents. The reply is expected in
            // SetInfoByMessage.
            BackPackListRequest requestMessage = new BackPackListRequest();
            requestMessage.bagType = type;
            SingleInstance<TCPConnection>.Instance.Send((int)MID.BackPackListReq, requestMessage);
        }

        /// <summary>
        /// Reads the unlock cost from the current grid config row of the bag or store, shows a
        /// confirmation and sends the unlock request only if the player has enough of that
        /// currency. Any type other than Bag uses the store row.
        /// </summary>
        public void RequestBackPackGridUnlock(Bag_Type type)
        {
            Bag_grid_numDef bagData;
            int currencyType = 2000002;//银两的数值型
            int silverNeed = 0;
            if(type == Bag_Type.Bag)
            {
                bagData = SingleInstance<Bag_grid_numDefManager>.Instance.GetDataByID(bagNumConfigId);
            }
            else
            {
                bagData = SingleInstance<Bag_grid_numDefManager>.Instance.GetDataByID(storeNumConfigId);
            }

            // m_silver is expected as "currencyType,amount". For example, "2000002,500" gives
            // currencyType 2000002 and silverNeed 500. Any other shape keeps the defaults, so the
            // cost shows as 0 of the default currency.
            string[] silverArray = bagData.m_silver.Split(new char[] { ',' });
            if(silverArray.Length == 2)
            {
                Int32.TryParse(silverArray[0],out currencyType);
                Int32.TryParse(silverArray[1], out silverNeed);
            }
            string currencyName = GameDefine.GetCurrencyName(currencyType);

            // silverNeed is concatenated with the currency name into one string before formatting,
            // for example "500" followed by the name.
            string tipText = string.Format(Helper.GetLanguage(32),silverNeed+ currencyName);

            // The balance is read when the dialog opens, and the callback compares against this
            // captured value, not a fresh balance.
            long silver = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(currencyType);

            UI.UITipsPanel.DoSimple(tipText, true, (nextTipEnable) =>
            {
                // When the captured balance is short, the callback shows a tip naming the currency
                // and sends nothing.
                if(silver < silverNeed)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, currencyName + Helper.GetLanguage(50020012));
                    return;
                }

                BackPackUnLockGridRequest requestMessage = new BackPackUnLockGridRequest();
                requestMessage.bagType = type;
                SingleInstance<TCPConnection>.Instance.Send((int)MID.BackPackUnLockGridReq, requestMessage);
            });
            
        }

        /// <summary>
        /// 设置背包信息
        /// </summary>
        /// <param name="msg"></param>
        public void SetInfoByMessage(BackPackListResponse msg)
        {
            // Handles a full or partial container listing. The matching dictionary is updated
            // first, then SortItemLocal reorders it and rebuilds the bag and store ID lists.
            switch (msg.bagType)
            {
                case Bag_Type.None:
                    break;
                case Bag_Type.Bag:
                    UpdateBagList(msg, dicBagItems);
                    break;
                case Bag_Type.Store:
                    UpdateBagList(msg, dicStoreItems);
                    break;
                case Bag_Type.Bag_Temp:
                    UpdateBagList(msg, dicBagTempItems);
                    // SortItemLocal does not rebuild the temp list, so it is regenerated here from
                    // the dictionary keys before sorting.
                    bagTempItemIdList.Clear();
                    foreach(var item in dicBagTempItems)
                    {
                        bagTempItemIdList.Add(item.Key);
                    }
                    break;
                default:
                    break;
            }
            SortItemLocal();
        }

        /// <summary>
        /// isCheck 0 means a complete listing: the dictionary is cleared and refilled. Any other
        /// value means a delta: a known ID with number 0 is removed, a known ID with a nonzero
        /// number is replaced, and an unknown ID is added. Entries with modelId 0 are skipped in
        /// both modes.
        /// </summary>
        private void UpdateBagList(BackPackListResponse msg, Dictionary<long, Item> bag)
        {
            if (msg.isCheck == 0)
            {
                bag.Clear();
                foreach (ItemAttribute itemAtt in msg.GoodList)
                {
                    if(itemAtt.modelId == 0)
                    {
                        continue;
                    }
                    Item _item = new Item();
                    _item.SetInfoByMessage(itemAtt);
                    // A listing that repeats an ID makes Dictionary.Add throw ArgumentException.
                    bag.Add(_item.ID, _item);
                }
            }
            else
            {
                foreach (ItemAttribute itemAtt in msg.GoodList)
                {
                    if (itemAtt.modelId == 0)
                    {
                        continue;
                    }
                    Item _item = new Item();
                    _item.SetInfoByMessage(itemAtt);
                    if (bag.ContainsKey(_item.ID))
                    {
                        if (_item.number == 0)
                        {
                            bag.Remove(_item.ID);
                        }
                        else
                        {
                            bag[_item.ID] = _item;
                        }
                    }
                    else
                    {
                        // In delta mode an unknown ID is added even when its number is 0.
                        bag.Add(_item.ID, _item);
                    }
                }
            }
        }

        /// <summary>
        /// 添加物品至背包
        /// </summary>
        /// <param name="msg"></param>
        public void AddBackPackItem(BackPackAddResponse msg)
        {
            // Routes an add notification to the container's handler, then re-sorts. For the temp
            // bag it also calls UIBagTempPanel.CheckBagPackTemp(true) after the add.
            switch (msg.bagType)
            {
                case Bag_Type.None:
                    break;
                case Bag_Type.Bag:
                    try
                    {
                        AddItemToBag(msg);
                    }
                    catch (Exception)
                    {
                    }
                    break;
                case Bag_Type.Store:
                    AddItemToStore(msg);
                    break;
                case Bag_Type.Bag_Temp:
                    AddItemToTempBag(msg);
                    UI.UIBagTempPanel.CheckBagPackTemp(true);
                    break;
                default:
                    break;
            }
            // The sort also rebuilds the bag and store slot lists that the add handlers just
            // patched.
            SortItemLocal();
        }

        /// <summary>
        /// 请求使用物品背包里的界面
        /// </summary>
        /// <param name="configId"></param>
        public void RequestUseBackpackItemByConfigId(int configId)
        {
            // Uses the first bag stack with this config ID, in dictionary order. ID 0 is treated
            // as "not found", which shows language tip 31 and sends nothing.
            long uniqueId = 0;
            foreach (Item item in dicBagItems.Values)
            {
                if (item.configID == configId)
                {
                    uniqueId = item.ID;
                    break;
                }
            }

            if(uniqueId == 0)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(31));
                return;
            }
            
            // Each branch sends a BackPackUseRequest for one unit of that stack, whatever the item
            // type.
            switch (dicBagItems[uniqueId].m_defInfo.m_type)
            {
                case (int)ProtoMessage.Item_MainType.SCROLL:
                    {
                        BackPackUseRequest requestMessage = new BackPackUseRequest();
                        requestMessage.itemModelId = uniqueId;
                        requestMessage.amount = 1;
                        SingleInstance<TCPConnection>.Instance.Send((int)MID.BackPackUseReq, requestMessage);
                    }
                    break;
                case (int)ProtoMessage.Item_MainType.FUWEN:
                    {
                        BackPackUseRequest requestMessage = new BackPackUseRequest();
                        requestMessage.itemModelId = uniqueId;
                        requestMessage.amount = 1;
                        SingleInstance<TCPConnection>.Instance.Send((int)MID.BackPackUseReq, requestMessage);
                    }
                    break;
                default:
                    {
                        BackPackUseRequest requestMessage = new BackPackUseRequest();
                        requestMessage.itemModelId = uniqueId;
                        requestMessage.amount = 1;
                        SingleInstance<TCPConnection>.Instance.Send((int)MID.BackPackUseReq, requestMessage);
                    }
                    break;
            }
        }

        /// <summary>
        /// 请求使用物品背包里的界面
        /// </summary>
        /// <param name="uiBase"></param>
        public void RequestUseBackPackItem(UIBase uiBase)
        {
            // Runs checks in a fixed order on curSelectItem and returns at the first failure.
            // First comes the use level for non-equipment, then the guild rules for function ID
            // -1, then the function-open check for positive IDs. Only then does it dispatch by
            // item type. A null selection does nothing.
            if (curSelectItem == null)
            {
                return;
            }

            if (curSelectItem.m_defInfo.m_type != (int)ProtoMessage.Item_MainType.Equip)
            {
                // Equipment skips the level check here, so the server decides whether it can be
                // worn.
                if (curSelectItem.m_defInfo.m_uselevel > MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010572));
                    return;
                }
            }

            int openFunctionId = curSelectItem.m_defInfo.m_functionId;
            //显示隐藏，特殊判断帮会历练
            if(openFunctionId == -1)
            {
                // Function ID -1 has two checks: the guild feature must be open at the character's
                // level, and the character must already be in a guild.
                if(!OpenFunctionDefManager.instance.CheckFunctionOpen(GameDefine.FunctionOpen.BANGPAI, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level))
                {
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001169) + Helper.GetLanguage(50020000));
                    return;
                }

                if(!GuildInfoManager.instance.HasJoinedGuild())
                {
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010593));
                    return;
                }
            }

            // Function ID 0 and other non-positive values skip the open check.
            if (openFunctionId > 0)
            {
                if (!OpenFunctionDefManager.instance.CheckFunctionOpen((GameDefine.FunctionOpen)openFunctionId, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level))
                {
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50020000));
                    return;
                }
            }

            switch ((Item_MainType)curSelectItem.m_defInfo.m_type)
            {
                case Item_MainType.Equip:

                    // Unbound equipment first shows confirmation text 30 and sends the equip
                    // request only from the callback. Bound equipment is sent at once.
                    if (!curSelectItem.bind)
                    {
                        UI.UITipsPanel.DoSimple(Helper.GetLanguage(30), true, b =>
                        {
                            EquipmentChangeRequest requestMessage = new EquipmentChangeRequest();
                            // The callback reads curSelectItem when the player confirms, so a
                            // selection changed in the meantime is what gets equipped.
                            requestMessage.EquipID = curSelectItem.ID;
                            requestMessage.type = 1;//0-离线 1-上线
                            SingleInstance<TCPConnection>.Instance.Send((int)MID.EquipmentChangeReq, requestMessage);
                        });
                    }
                    else
                    {
                        EquipmentChangeRequest requestMessage = new EquipmentChangeRequest();
                        requestMessage.EquipID = curSelectItem.ID;
                        requestMessage.type = 1;//0-离线 1-上线
                        SingleInstance<TCPConnection>.Instance.Send((int)MID.EquipmentChangeReq, requestMessage);
                    }
                    break;
                case Item_MainType.SELECTBOX:
                    UIManager.Instance.ShowUI("ui_bag_usebox_panel", curSelectItem);
                    break;
                default:
                    // Every type other than Equip and SELECTBOX goes through DOUseItem.
                    DOUseItem(uiBase);
                    break;
            }
        }

        /// <summary>
        /// Without a jump panel, opens the use dialog for curSelectItem. With one, it hides the
        /// calling UI and opens the named panel.
        /// </summary>
        private void DOUseItem(UIBase uiBase)
        {
            // m_jumpPanel is a comma-separated panel name with optional arguments.
            string jumpPanelStr = curSelectItem.m_defInfo.m_jumpPanel;
            //直接使用
            if (string.IsNullOrEmpty(jumpPanelStr))
            {
                // Treasure items cannot be used directly while a battle is in progress.
                if (curSelectItem.m_defInfo.m_type == (int)Item_MainType.TREASURE && BattleManager.instance.IsEnterBattle)
                {
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60000589));
                    return;
                }
                UIManager.Instance.ShowUI("ui_bag_use_panel", curSelectItem, UI.UIBagUsePanel.UseType.Use);
            }
            else
            {
                uiBase.HideSelf();
                // Argument handling depends on the part count. "panel" opens with no argument.
                // "panel,3" passes the int 3, and a non-numeric second part becomes 0 through
                // TryParse. "panel,a,b" passes both as strings.
                string[] jumpPanelArray = jumpPanelStr.Split(new char[] { ',' });
                //跳转到需要打开的界面
                if (jumpPanelArray.Length == 1)
                {
                    UIManager.Instance.ShowUI(jumpPanelArray[0]);
                }
                else if (jumpPanelArray.Length == 2)
                {
                    int val;
                    int.TryParse(jumpPanelArray[1],out val);
                    UIManager.Instance.ShowUI(jumpPanelArray[0],val);
                }
                else if(jumpPanelArray.Length == 3)
                {
                    UIManager.Instance.ShowUI(jumpPanelArray[0], jumpPanelArray[1], jumpPanelArray[2]);
                }
                else
                {
                    uiBase.HideSelf();

                    List<string> jumpPanelList = jumpPanelArray.ToList<string>();
                    jumpPanelList.RemoveAt(0);
                    // Four or more parts pass every part after the name as an int array. int.Parse
                    // throws FormatException on any non-numeric part.
                    int[] jumpPanelIntArray = Array.ConvertAll(jumpPanelList.ToArray(),int.Parse);
                    UIFrameWork.UIManager.Instance.ShowUI(jumpPanelArray[0], jumpPanelIntArray);
                }
            }
        }

        /// <summary>
        /// 请求出售背包中的物品
        /// </summary>
        public void RequestSellBackPackItem()
        {
            // Needs curSelectItem to be set, and does nothing when it is null.
            if (curSelectItem == null)
            {
                return;
            }

            SellItem(curSelectItem);
        }

        /// <summary>
        /// Selling opens the shared use dialog in Sell mode. The sell request itself is sent from
        /// that dialog.
        /// </summary>
        private void SellItem(Item item)
        {
            UIManager.Instance.ShowUI("ui_bag_use_panel", item, UI.UIBagUsePanel.UseType.Sell);
        }

        /// <summary>
        /// Adds up what selling the given items would return, merged by reward ID. Each item's
        /// m_sellprice is read as ';'-separated entries of ','-separated fields, and fields 1 and 2
        /// go to RewardItem.InitItem. Equipment with nirvana attributes adds one more reward from
        /// global config 136.
        /// </summary>
        public List<RewardItem> GetSellPrice(List<Item> sellItems)
        {
            Dictionary<int, RewardItem> rewardDic = new Dictionary<int, RewardItem>();
            foreach (Item item in sellItems)
            {
                string str = item.m_defInfo.m_sellprice;
                if (!string.IsNullOrEmpty(str))
                {
                    string[] totalArray = Helper.SplitConfigStringBySemicolon(str);
                    foreach (string subStr in totalArray)
                    {
                        string[] strArr = Helper.SplitConfigStringByComma(subStr);

                        // An entry with only one field ends parsing for this item, so later
                        // entries in the same string are ignored.
                        if (strArr.Length == 1)
                        {
                            break;
                        }
                        RewardItem tempRewardItem = new RewardItem();
                        tempRewardItem.InitItem(strArr[1], strArr[2], "0");
                        // Rewards with the same m_id are merged by adding m_num. For example, two
                        // items each giving 50 of the same reward yield one entry of 100.
                        if (rewardDic.ContainsKey(tempRewardItem.m_id))
                        {
                            RewardItem srcItem = rewardDic[tempRewardItem.m_id];
                            srcItem.m_num = srcItem.m_num + tempRewardItem.m_num;
                            // Writing srcItem back means the merge also works if RewardItem is a
                            // value type.
                            rewardDic[tempRewardItem.m_id] = srcItem;
                        }
                        else
                        {
                            rewardDic.Add(tempRewardItem.m_id, tempRewardItem);
                        }
                    }
                }
                //涅槃加钱
                if(item.nirvanaAttr.Count > 0)
                {
                    int nirvanaLevel = item.m_defInfo.m_uselevel;
                    // Global 136 is read as ';'-separated "start,end_reward" parts, where the
                    // reward is ','-separated like a sell entry. For example, with use level 60,
                    // the part "50,69_..." matches.
                    string[] nirvanaRewards = GlobalDefManager.Instance.GetDataByID(136).m_value.Split(new char[]{';'});
                    foreach(string nirvanaReward in nirvanaRewards)
                    {
                        string[] data = nirvanaReward.Split(new char[]{'_'});
                        string[] levelArray = data[0].Split(new char[] { ',' });
                        int levelstart;
                        int.TryParse(levelArray[0],out levelstart);
                        int levelend;
                        int.TryParse(levelArray[1],out levelend);
                        if(nirvanaLevel >= levelstart && nirvanaLevel <= levelend)
                        {
                            string[] rewards = data[1].Split(new char[]{','});
                            RewardItem tempRewardItem = new RewardItem();
                            tempRewardItem.InitItem(rewards[1], rewards[2], "0");
                            if (rewardDic.ContainsKey(tempRewardItem.m_id))
                            {
                                RewardItem srcItem = rewardDic[tempRewardItem.m_id];
                                srcItem.m_num = srcItem.m_num + tempRewardItem.m_num;
                                rewardDic[tempRewardItem.m_id] = srcItem;
                            }
                            else
                            {
                                rewardDic.Add(tempRewardItem.m_id, tempRewardItem);
                            }
                            // Only the first level range that contains the use level is applied
                            // for each item.
                            break;

                        }
                    }
                }
            }
            return rewardDic.Values.ToList();
        }

        /// <summary>
        /// Sets no itemId and asks the server to move the temp bag contents into the bag.
        /// </summary>
        public void RequestMoveTempToBag()
        {
            BackPackTransferRequest requestMessage = new BackPackTransferRequest();
            requestMessage.orgin_type = Bag_Type.Bag_Temp;
            requestMessage.dest_type = Bag_Type.Bag;
            SingleInstance<TCPConnection>.Instance.Send(MID.BackPackTransferReq, requestMessage);
        }

        /// <summary>
        /// Moving from the bag goes to the store. Moving from the store or the temp bag goes to the
        /// bag. None sends the request with dest_type left at its default.
        /// </summary>
        public void RequestItemMove(long itemId,Bag_Type origin)
        {
            BackPackTransferRequest requestMessage = new BackPackTransferRequest();
            requestMessage.itemId = itemId;
            requestMessage.orgin_type = origin;
            if (origin == Bag_Type.Bag)
            {
                requestMessage.dest_type = Bag_Type.Store;
            }
            else if(origin == Bag_Type.Store)
            {
                requestMessage.dest_type = Bag_Type.Bag;
            }
            else if (origin == Bag_Type.Bag_Temp)
            {
                requestMessage.dest_type = Bag_Type.Bag;
            }
            SingleInstance<TCPConnection>.Instance.Send((int)MID.BackPackTransferReq, requestMessage);
        }

        /// <summary>
        /// Previews rewards for bulk selling sellable equipment of one quality. Sell entries are
        /// collected first and then summed per reward ID.
        /// </summary>
        public List<RewardItem> GetBackPackQualityRewards(int quality)
        {
            List<RewardItem> rewardsTotal = new List<RewardItem>();
            List<RewardItem> rewards = new List<RewardItem>();

            List<int> itemIds = new List<int>();
            foreach(Item item in dicBagItems.Values)
            {
                if(quality == item.m_defInfo.m_quality && item.m_defInfo.m_canSell == 1 && item.m_defInfo.m_type == (int)Item_MainType.Equip)
                {
                    string str = item.m_defInfo.m_sellprice;
                    if (!string.IsNullOrEmpty(str))
                    {
                        string[] totalArray = Helper.SplitConfigStringBySemicolon(str);
                        foreach (string subStr in totalArray)
                        {
                            string[] strArr = Helper.SplitConfigStringByComma(subStr);

                            if (strArr.Length == 1)
                            {
                                break;
                            }
                            RewardItem tempRewardItem = new RewardItem();
                            tempRewardItem.InitItem(strArr[1], strArr[2], "0");

                            // itemIds remembers first-seen order, so the result lists rewards in
                            // the order they first appeared.
                            if(!itemIds.Contains(tempRewardItem.m_id))
                            {
                                itemIds.Add(tempRewardItem.m_id);
                            }

                            rewardsTotal.Add(tempRewardItem);
                        }
                    }
                }
            }

            foreach(int id  in itemIds)
            {
                int count = 0;
                string itemName = string.Empty;
                string itemIcon = string.Empty;
                foreach (RewardItem ri in rewardsTotal)
                {
                    if(ri.m_id == id)
                    {
                        count += ri.m_num;
                        // Name and icon come from the last matching entry. m_num is summed over
                        // all entries with that ID.
                        itemName = ri.m_name;
                        itemIcon = ri.m_itemIcon;
                    }
                }

                RewardItem tempRewardItem = new RewardItem();
                tempRewardItem.m_id = id;
                tempRewardItem.m_num = count;
                tempRewardItem.m_name = itemName;
                tempRewardItem.m_itemIcon = itemIcon;
                rewards.Add(tempRewardItem);
            }

            return rewards;
        }

        /// <summary>
        /// Uses the same eligibility filter as GetBackPackQualityRewards (quality, canSell 1,
        /// Equip), so the two lists describe the same items.
        /// </summary>
        public List<Item> GetBackPackQualityItems(int quality)
        {
            List<Item> items = new List<Item>();
            foreach (Item item in dicBagItems.Values)
            {
                if (quality == item.m_defInfo.m_quality && item.m_defInfo.m_canSell == 1 && item.m_defInfo.m_type == (int)Item_MainType.Equip)
                {
                    items.Add(item);
                }
            }

            return items;
        }

        /// <summary>
        /// Collects every bag item that is equipment, sellable and whose quality is in qualitys,
        /// and puts its whole stack into the sell request. The price dialog opens first, and the
        /// request is sent only from its confirm callback.
        /// </summary>
        public void RequestSellBackPackItemList(List<int> qualitys)
        {
            BackPackSellRequest msg = new BackPackSellRequest();

            List<RewardItem> rewards = new List<RewardItem>();
            foreach (Item item in dicBagItems.Values)
            {
                if (qualitys.Contains(item.m_defInfo.m_quality) && item.m_defInfo.m_canSell == 1 && item.m_defInfo.m_type == (int)Item_MainType.Equip)
                {
                    string str = item.m_defInfo.m_sellprice;
                    if (!string.IsNullOrEmpty(str))
                    {
                        string[] totalArray = Helper.SplitConfigStringBySemicolon(str);
                        foreach (string subStr in totalArray)
                        {
                            string[] strArr = Helper.SplitConfigStringByComma(subStr);

                            // As in GetSellPrice, an entry with only one field stops parsing this
                            // item's price string.
                            if (strArr.Length == 1)
                            {
                                break;
                            }
                            RewardItem tempRewardItem = new RewardItem();
                            // Unlike the preview methods, this passes a fourth field to InitItem.
                            // Every sell entry must therefore have at least four fields, or
                            // indexing throws IndexOutOfRangeException.
                            tempRewardItem.InitItem(strArr[1], strArr[2], strArr[3]);

                            // Rewards are not merged here, so each sell entry shows as its own
                            // line in the price tip.
                            rewards.Add(tempRewardItem);
                        }
                    }

                    AmountChanged amountChanged = new AmountChanged();
                    amountChanged.GoodID = item.ID;
                    // The amount is the full stack size, so each matching stack is sold whole.
                    amountChanged.Amount = item.number;
                    msg.countChangeList.Add(amountChanged);
                }
            }

            // The dialog opens even when no item matched, and then confirming sends an empty
            // request.
            UI.UITipsPanel.DoPriceTip("", rewards, () =>
            {
                SingleInstance<TCPConnection>.Instance.Send((int)MID.BackPackSellReq, msg);
            });
        }


        #region 网络消息
        /// <summary>
        /// 添加物品至背包
        /// </summary>
        /// <param name="msg"></param>
        private void AddItemToBag(BackPackAddResponse msg)
        {
            // Adds new bag items, skipping modelId 0. Each new ID takes the first 0 slot in
            // bagItemIdList, or is appended when there is none. The AddBackPackItem caller
            // re-sorts afterwards.
            for (int i = 0; i < msg.GoodList.Count; i++)
            {
                ItemAttribute item = msg.GoodList[i];
                if(item.modelId == 0)
                {
                    continue;
                }
                Item _item = new Item();
                _item.SetInfoByMessage(item);
                if (dicBagItems.ContainsKey(_item.ID))
                {
                    break;
                }
                dicBagItems.Add(_item.ID, _item);
                bool hasSpace = false;
                for (int j = 0; j < bagItemIdList.Count; j++)
                {
                    // Filling a 0 placeholder keeps the other slots at their current positions.
                    if (bagItemIdList[j] == 0)
                    {
                        bagItemIdList[j] = _item.ID;
                        hasSpace = true;
                        break;
                    }
                }
                if(!hasSpace)
                {
                    bagItemIdList.Add(_item.ID);
                }
            }

            // Count changes apply only to IDs already in the bag, including ones added just above.
            // splitNum is reset to the new amount together with number.
            for (int i = 0; i < msg.countChangeList.Count; i++)
            {
                AmountChanged amount = msg.countChangeList[i];
                if (dicBagItems.ContainsKey(amount.GoodID))
                {
                    dicBagItems[amount.GoodID].number = amount.Amount;
                    dicBagItems[amount.GoodID].splitNum = amount.Amount;
                }
            }

            // When the stack count reaches capacity, the beginner guide's BAG_FULL event fires. If
            // bagNum is still 0, this fires on every add.
            if(dicBagItems.Count >= bagNum)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.BeginnerGuideSpecialEvent, BeginnerGuideSpecialID.BAG_FULL);
            }
        }

        /// <summary>
        /// Store counterpart of AddItemToBag: same slot reuse, but the count changes set number
        /// only.
        /// </summary>
        private void AddItemToStore(BackPackAddResponse msg)
        {
            for (int i = 0; i < msg.GoodList.Count; i++)
            {
                ItemAttribute item = msg.GoodList[i];
                if (item.modelId == 0)
                {
                    continue;
                }
                Item _item = new Item();
                _item.SetInfoByMessage(item);
                if (dicStoreItems.ContainsKey(_item.ID))
                {
                    break;
                }
                dicStoreItems.Add(_item.ID, _item);
                bool hasSpace = false;
                for (int j = 0; j < storeItemIdList.Count; j++)
                {
                    if (storeItemIdList[j] == 0)
                    {
                        storeItemIdList[j] = _item.ID;
                        hasSpace = true;
                        break;
                    }
                }
                if (!hasSpace)
                {
                    storeItemIdList.Add(_item.ID);
                }
            }

            // Count changes for IDs not in the store are ignored.
            for (int i = 0; i < msg.countChangeList.Count; i++)
            {
                AmountChanged amount = msg.countChangeList[i];
                if (dicStoreItems.ContainsKey(amount.GoodID))
                {
                    dicStoreItems[amount.GoodID].number = amount.Amount;
                }
            }
        }

        /// <summary>
        /// Temp-bag counterpart. It maintains bagTempItemIdList directly because SortItemLocal does
        /// not rebuild it.
        /// </summary>
        private void AddItemToTempBag(BackPackAddResponse msg)
        {
            for (int i = 0; i < msg.GoodList.Count; i++)
            {
                ItemAttribute item = msg.GoodList[i];
                if (item.modelId == 0)
                {
                    continue;
                }
                Item _item = new Item();
                _item.SetInfoByMessage(item);
                if (dicBagTempItems.ContainsKey(_item.ID))
                {
                    break;
                }
                dicBagTempItems.Add(_item.ID, _item);
                bool hasSpace = false;
                for (int j = 0; j < bagTempItemIdList.Count; j++)
                {
                    if (bagTempItemIdList[j] == 0)
                    {
                        bagTempItemIdList[j] = _item.ID;
                        hasSpace = true;
                        break;
                    }
                }
                if (!hasSpace)
                {
                    bagTempItemIdList.Add(_item.ID);
                }
            }

            for (int i = 0; i < msg.countChangeList.Count; i++)
            {
                AmountChanged amount = msg.countChangeList[i];

                if (dicBagTempItems.ContainsKey(amount.GoodID))
                {
                    dicBagTempItems[amount.GoodID].number = amount.Amount;
                }
            }
        }

        /// <summary>
        /// Applies server count changes to the bag only. An amount of 0 removes the item, and other
        /// amounts overwrite number. The slot list is not touched and no sort or UI event is raised
        /// here.
        /// </summary>
        public void BackPackItemCountChange(BackPackAmountChangedResponse _msg)
        {
            for (int i = 0; i < _msg.countChangeList.Count; i++)
            {
                AmountChanged amount = _msg.countChangeList[i];
                if (dicBagItems.ContainsKey(amount.GoodID))
                {
                    if (amount.Amount == 0)
                    {
                        dicBagItems.Remove(amount.GoodID);
                    }
                    else
                    {
                        dicBagItems[amount.GoodID].number = amount.Amount;
                    }
                }
            }
        }

        /// <summary>
        /// 服务器通知从背包里面移除物品
        /// </summary>
        /// <param name="msg"></param>
        public void RemoveBackPackItem(BackPackRemoveResponse msg)
        {
            // Removes the listed IDs from the chosen container, then re-sorts. For the temp bag it
            // also calls UIBagTempPanel.CheckBagPackTemp(false).
            switch (msg.bagType)
            {
                case Bag_Type.None:
                    break;
                case Bag_Type.Bag:
                    RemoveItemFromBag(msg);
                    break;
                case Bag_Type.Store:
                    RemoveItemFromStore(msg);
                    break;
                case Bag_Type.Bag_Temp:
                    RemoveItemFromBagTemp(msg);
                    UI.UIBagTempPanel.CheckBagPackTemp(false);
                    break;
                default:
                    break;
            }
            SortItemLocal();
        }

        /// <summary>
        /// Deletes each ID from the dictionary and zeroes its first matching slot instead of
        /// shifting the list. SortItemLocal, run by the caller, then rebuilds the list without
        /// gaps.
        /// </summary>
        private void RemoveItemFromBag(BackPackRemoveResponse msg)
        {
            for (int j = 0; j < msg.GoodIDList.Count; j++)
            {
                if (dicBagItems.ContainsKey(msg.GoodIDList[j]))
                {
                    dicBagItems.Remove(msg.GoodIDList[j]);
                }

                for (int i = 0; i < bagItemIdList.Count; i++)
                {
                    if (bagItemIdList[i] == msg.GoodIDList[j])
                    {
                        bagItemIdList[i] = 0;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Store counterpart of RemoveItemFromBag, with the same placeholder handling.
        /// </summary>
        private void RemoveItemFromStore(BackPackRemoveResponse msg)
        {
            for (int j = 0; j < msg.GoodIDList.Count; j++)
            {
                if (dicStoreItems.ContainsKey(msg.GoodIDList[j]))
                {
                    dicStoreItems.Remove(msg.GoodIDList[j]);
                }

                for (int i = 0; i < storeItemIdList.Count; i++)
                {
                    if (storeItemIdList[i] == msg.GoodIDList[j])
                    {
                        storeItemIdList[i] = 0;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The temp list drops the ID outright rather than keeping a 0 placeholder.
        /// </summary>
        private void RemoveItemFromBagTemp(BackPackRemoveResponse msg)
        {
            for (int j = 0; j < msg.GoodIDList.Count; j++)
            {
                if (dicBagTempItems.ContainsKey(msg.GoodIDList[j]))
                {
                    dicBagTempItems.Remove(msg.GoodIDList[j]);
                }

                if(bagTempItemIdList.Contains(msg.GoodIDList[j]))
                {
                    bagTempItemIdList.Remove(msg.GoodIDList[j]);
                }
            }
        }
        #endregion



        #region 镶嵌宝石
        //通过类型，获取不同个数的可镶嵌宝石
        public List<Item> GetJewelItems(int subType, int level)
        {
            // Starts from all bag jewels and keeps those of the given subType whose Jewel_up level
            // is below level. For example, with level 5, jewels of level 1 to 4 remain.
            List<Item> jewelList = FindItemByType(Item_MainType.JEWEL);
            // Iterating from the end lets RemoveAt run without skipping the element that shifts
            // into the removed index.
            for(int i = jewelList.Count - 1;i>=0;i--)
            {
                if(jewelList[i].m_defInfo.m_subType != subType)
                {
                    jewelList.RemoveAt(i);
                }
                else
                {
                    // Assumes every jewel's config ID has a Jewel_up row, because the level is
                    // read without a null check.
                    Jewel_upDef jewelUp = SingleInstance<Jewel_upDefManager>.Instance.GetDataByID(jewelList[i].configID);
                    if(jewelUp.m_level >= level)
                    {
                        jewelList.RemoveAt(i);
                    }
                }
            }
            return jewelList;
        }
        #endregion

        #region 强化材料使用，标签分离

        /// <summary>
        /// 通过标签获取强化材料使用列表
        /// </summary>
        /// <param name="quality">0为不限制</param>
        /// <returns></returns>
        public List<Item> GetMaterialItems(int mateType,int quality =0)
        {
            // quality 0 disables the quality filter. mateType 0 keeps every item with a nonzero
            // material type, and any other mateType keeps only exact matches. Items with material
            // type 0 are never returned.
            List<Item> itemList = new List<Item>();
            foreach(var item in dicBagItems)
            {
                if(quality!=0&&item.Value.m_defInfo.m_quality !=quality)
                {
                    continue;
                }
                int type = item.Value.m_defInfo.m_material_type;
                if(mateType == 0 && type!=0)
                {
                    itemList.Add(item.Value);
                }
                else if (mateType != 0 && mateType == type)
                {
                    itemList.Add(item.Value);
                }
            }
            return itemList;
            
        }

        #endregion

        #region 拆分
        /// <summary>
        /// Asks the server to split num units off a stack. num must be at least 1 and below the
        /// stack size, so a stack of 10 allows 1 to 9. Otherwise it logs and sends nothing.
        /// </summary>
        public void SplitItem(Item _item, int num)
        {
            if (num <= 0 || num >= _item.number)
            {
                Debug.Log("拆分的数量无效，拆分失败");
                return;
            }
            BackPackSplitRequest singleactionRequest = new BackPackSplitRequest();
            AmountChanged singleAmountChanged = new AmountChanged();
            singleAmountChanged.GoodID = _item.ID;
            singleAmountChanged.Amount = num;
            singleactionRequest.countChangeList.Add(singleAmountChanged);
            SingleInstance<TCPConnection>.Instance.Send((int)MID.BackPackSplitReq, singleactionRequest);
        }
        #endregion

        #region 品质出售
        /// <summary>
        /// Returns the live dictionary, so callers see later server updates and can also change it.
        /// </summary>
        public Dictionary<Item_Quality,bool> GetConfigQualitySell()
        {
            return configQualitySell;
        }

        public void RequestBackPackQualitySellList()
        {
            BackPackQualitySellListRequest requestMessage = new BackPackQualitySellListRequest();
            SingleInstance<TCPConnection>.Instance.Send((int)MID.BackPackQualitySellListReq, requestMessage);
        }

        /// <summary>
        /// Replaces the whole map. A list that repeats a quality makes Add throw ArgumentException.
        /// </summary>
        public void ReceiveQualitySellList(List<QualitySell> qualitySells)
        {
            configQualitySell.Clear();
            foreach (QualitySell item in qualitySells)
            {
                configQualitySell.Add(item.quality,item.isAutoSell);
            }
        }

        /// <summary>
        /// Inserts the quality or overwrites its existing flag.
        /// </summary>
        public void ReceiveQualitySellChange(Item_Quality quality,bool isAutoSell)
        {
            if (configQualitySell.ContainsKey(quality))
            {
                configQualitySell[quality] = isAutoSell;
            }
            else
            {
                configQualitySell.Add(quality, isAutoSell);
            }
        }

        /// <summary>
        /// True only when the temp bag holds at least 12 entries and the bag's stack count has
        /// reached bagNum.
        /// </summary>
        public bool IsBagFull()
        {
            return dicBagTempItems.Count >= 12 && dicBagItems.Count >= bagNum;
        }
        /// <summary>
        /// Counts stacks, not units. For example, with bagNum 50 and 48 stacks, num 2 returns true
        /// and num 3 returns false.
        /// </summary>
        public bool IsBagCanAdd(int num)
        {
            return dicBagItems.Count + num <= bagNum;
        }

        /// <summary>
        /// The int is cast to Item_Quality without range checks. The reply is expected to arrive
        /// through ReceiveQualitySellChange.
        /// </summary>
        public void RequestQualitySellChange(int qualityNum,bool isOpen)
        {
            BackPackQualitySellChangeRequest requestMessage = new BackPackQualitySellChangeRequest();
            requestMessage.quality = (Item_Quality)qualityNum;
            requestMessage.isAutoSell = isOpen;
            SingleInstance<TCPConnection>.Instance.Send((int)MID.BackPackQualitySellChangeReq, requestMessage);
        }

        /// <summary>
        /// Requests a server-side sale of one quality. The int is cast to Item_Quality unchecked.
        /// </summary>
        public void RequestBackPackQualitySell(int qualityNum)
        {
            BackPackQualitySellRequest requestMessage = new BackPackQualitySellRequest();
            requestMessage.quality = (Item_Quality)qualityNum;
            SingleInstance<TCPConnection>.Instance.Send((int)MID.BackPackQualitySellReq, requestMessage);
        }

        #endregion

        #region 被选中的当前物品
        /// <summary>
        /// Selection shared with the UI. RequestUseBackPackItem, DOUseItem, RequestSellBackPackItem
        /// and the equip confirmation callback all read it, so it must be set before any of them
        /// runs.
        /// </summary>
        public Item curSelectItem;
        #endregion

        public ItemBagPack()
            : base()
        {
            // Marks the manager to be freed when the game resets.
            FreeType = Util.ManagerFreeType.NeedFreeOnResetGame;
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {

        }

        public override void Init()
        {

        }

        private bool tipSkip_quality = false;
    }
}
