/*
 * Keeps the client-side state of the stall market and sends its stall requests over the shared TCP
 * connection. Server responses are turned into cached item pages or MarketItem lists, and game
 * events (PreviewInData, StallData, GetStallItem) then tell listeners to refresh.
 * InitFilterItemData builds FilterDatas from the goods config's market tags, and it has to run
 * before Filter, GetAllDef or GetBagMarket, which all read that dictionary. MarketDatas caches
 * browsed pages by page number. SetItemAllServerMarket fills it, SetItemSingleServerMarket patches
 * single entries, and FilterMsg flattens it. SendStallGoodsListRequest records currentPage, and
 * SetItemAllServerMarket steps it back when a page comes back empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class MarketData : Util.BaseManager<MarketData> {
	public Color red = new Color (0.9254902f, 0, 0);
	public Color green = new Color (0.1254902f, 0.4431373f, 0.2901961f);
	public Color blue = new Color (0.1686275f, 0.3568628f, 0.6196079f);
	public Color black = new Color (0.1098039f, 0.1647059f, 0.2274510f);

    System.Collections.Generic.List<MarketItem> shelves;

    public List<MarketItem> GetItemAllServerMarket
    {
        get {
            return shelves;
        }
    }

    /// <summary>
    /// Rebuilt from scratch by each SetAllStall call and null before the first one. Trailing
    /// entries are null placeholders for empty stall grids.
    /// </summary>
    List<MarketItem> stallList;
    public List<MarketItem> GetAllStall
    {
        get
        {
            return stallList;
        }
    }

    /// <summary>
    /// 当前查看的摊位物品
    /// </summary>
    public ProtoMessage.StallItemAttribute CurrentSelectShopItem { get; set; }
    /// <summary>
    /// 当前第几页
    /// </summary>
    public int currentPage = 0;
    public string currentMain;
    public string currentSecond;
    public string currentChild;
    public int selectIndex;

    /// <summary>
    /// Maps a page number to the list the server returned for that page. Readers flatten all pages
    /// by enumerating this dictionary.
    /// </summary>
    public Dictionary<int, List<ProtoMessage.StallItemAttribute>> MarketDatas = new Dictionary<int, List<ProtoMessage.StallItemAttribute>>();
    //<筛选TAG,筛选出来的物品>
    public Dictionary<string, List<GoodsDef>> FilterDatas = new Dictionary<string, List<GoodsDef>>();

    /// <summary>
    /// -1 means "no filter", the same sentinel that Filter and FilterMsg use for their job and
    /// level parameters.
    /// </summary>
    public int currentJob = -1;
    public int currentMinLevel = -1;
    public int currentMaxLevel = -1;

    /// <summary>
    /// Wraps every GoodsDef in FilterDatas in a MarketItem with only def set. InitFilterItemData
    /// puts each goods under only its first tag, so a goods appears at most once. The list is empty
    /// until InitFilterItemData has run.
    /// </summary>
    public List<MarketItem> GetAllDef()
    {
        List<MarketItem> list = new List<MarketItem>();
        foreach (var keyPair in FilterDatas)
        {
            foreach (var item in keyPair.Value)
            {
                MarketItem marketItem = new MarketItem();
                marketItem.def = item;
                list.Add(marketItem);
            }
        }

        return list;
    }

    public void SetItemAllServerMarket(ProtoMessage.StallGoodsListResponse obj)
    {
        List<ProtoMessage.StallItemAttribute> items = new List<ProtoMessage.StallItemAttribute>();
        // Stores this page's list by reference, replacing any earlier list for the same page. The
        // assignment on the next line would also add a missing key by itself.
        if (!MarketDatas.ContainsKey(obj.page))
        {
            MarketDatas.Add(obj.page, new List<ProtoMessage.StallItemAttribute>());
        }
        MarketDatas[obj.page] = obj.itemList;

        // Each Concat plus ToList copies the whole accumulated list again, so the listener always
        // receives every cached page merged into one list.
        foreach (var pageEntry in MarketDatas)
        {
            items = items.Concat(pageEntry.Value).ToList();
        }
        // An empty page still stays cached under its key. currentPage is stepped back so it points
        // at the last page that had items, and listeners get a null list with page 1. For example,
        // asking for page 3 and getting nothing sets currentPage to 2 and raises (null, 1).
        if (obj.itemList.Count == 0) {
            currentPage--;
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.PreviewInData, (List<ProtoMessage.StallItemAttribute>)null, 1);
        } else {
            Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.PreviewInData, items, obj.page);
        }
    }

    /// <summary>
    /// Applies a single-entry update by stallId. A num of 0 removes the cached entry; any other
    /// value replaces it with the new attributes. page stays 0 if no cached entry matches.
    /// </summary>
    public void SetItemSingleServerMarket(ProtoMessage.StallGoodsResponse obj)
    {
        int page = 0;
        List<ProtoMessage.StallItemAttribute> items = new List<ProtoMessage.StallItemAttribute>();
        List<int> keys = MarketDatas.Keys.ToList();

        foreach (var pageKey in keys)
        {
            for (int i = 0; i < MarketDatas[pageKey].Count; i++)
            {
                if (MarketDatas[pageKey][i].stallId == obj.item.stallId)
                {
                    if (obj.item.num == 0)
                    {
                        MarketDatas[pageKey].RemoveAt(i);
                    }
                    else
                    {
                        MarketDatas[pageKey][i] = obj.item;
                    }
                    page = pageKey;
                    // Leaving the inner loop right after RemoveAt keeps the shifted indices from
                    // skipping the next element. The outer loop still scans the remaining pages,
                    // so page ends as the last page with a match.
                    break;
                }
            }
        }

        foreach (var pageEntry in MarketDatas)
        {
            items = items.Concat(pageEntry.Value).ToList();
        }
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.PreviewInData, items, page);
    }

    /// <summary>
    /// Builds the player's own stall grid. Each listed goods becomes a MarketItem whose def is
    /// looked up by modelId. Then nulls pad the list up to total_grid_count, so 3 items with 8
    /// grids give 3 items followed by 5 nulls. If total_grid_count is not above the item count, no
    /// padding is added.
    /// </summary>
    public void SetAllStall(ProtoMessage.StallMyGoodsListResponse obj)
    {
        stallList = new List<MarketItem>();

        for (int i = 0; i < obj.itemList.Count; i++)
        {
            MarketItem item = new MarketItem();
            item.def = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(obj.itemList[i].itemAttribute.modelId);
            item.count = obj.itemList[i].num;
            item.price = obj.itemList[i].price;
            item.currencyType = obj.itemList[i].currency_type;
            // The server status number is cast directly to the enum, so the two numbering schemes
            // must line up.
            item.tag = (global::MarketItem.TagType)obj.itemList[i].status;
            item.stallID = obj.itemList[i].stallId;
            stallList.Add(item);
        }

        for (int i = 0; i < obj.total_grid_count - obj.itemList.Count; i++)
        {
            stallList.Add(null);
        }
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.StallData);
    }

    /// <summary>
    /// Lists bag items that can be sold at the market. Every bag item of bag type Bag, index 0, is
    /// checked against the goods in FilterDatas by config id. The work grows as bag size times
    /// goods count.
    /// </summary>
    public List<MarketItem> GetBagMarket()
    {
        List<MarketItem> list = new List<MarketItem>();
        List<long> itemList = Util.BaseManager<Game.ItemBagPack>.Instance.GetItemIdList(ProtoMessage.Bag_Type.Bag, 0);
        var goodsList = GetAllDef();

        //遍历背包，找到在集市上可以卖的道具

        foreach (var itemID in itemList)
        {
            Game.Item m_game_item = Util.BaseManager<Game.ItemBagPack>.Instance.GetItemById(ProtoMessage.Bag_Type.Bag, itemID);
            if (m_game_item == null) continue;

            // Stops at the first config match, so each bag item produces at most one MarketItem.
            // The currency type comes from the goods config, not from the bag item.
            for (int i = goodsList.Count - 1; i >= 0 ; i--)
            {
                var k = goodsList[i];
                // Bound items are never offered, even when their config is marketable.
                if (k.def.m_id == m_game_item.m_defInfo.m_id &&m_game_item.bind==false)
                {
                    MarketItem marketItem = new MarketItem();
                    marketItem.def = m_game_item.m_defInfo;
                    marketItem.count = m_game_item.number;
                    marketItem.itemID = m_game_item.ID;
                    marketItem.currencyType = k.def.m_stall_currency_type;
                    list.Add(marketItem);
                    break;
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Returns null when shelves is null or empty, rather than throwing.
    /// </summary>
    public MarketItem GetFirstData()
    {
        return shelves != null && shelves.Count > 0 ? shelves[0] : null;
    }

    public override void Init()
    {
    }

    public override void Dispose()
    {
    }

    public override void Free()
    {
    }

    public void GetItemAllServerMarketREQ(int id)
    {
        ProtoMessage.StallGoodsListRequest mCSingleInfo = new ProtoMessage.StallGoodsListRequest();
        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(ProtoMessage.MID.StallGoodsListReq, mCSingleInfo);
    }

    /// <summary>
    /// 购买请求
    /// </summary>
    /// <param name="stallId">摊位ID</param>
    /// <param name="count">本次购买数量</param>
    /// <param name="configID">物品configID</param>
    public void BuyREQ(long stallId, int count, int configID)
    {
        ProtoMessage.StallBuyRequest mCSingleInfo = new ProtoMessage.StallBuyRequest();
        mCSingleInfo.stallId = stallId;
        mCSingleInfo.num = count;
        mCSingleInfo.modelId = configID;
        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(ProtoMessage.MID.StallBuyReq, mCSingleInfo);
    }

    public void GetMyStallList()
    {
        ProtoMessage.StallMyGoodsListRequest mCSingleInfo = new ProtoMessage.StallMyGoodsListRequest();
        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(ProtoMessage.MID.StallMyGoodsListReq, mCSingleInfo);
    }

    public void GetStallDetailREQ(long stallID, int modelID, long itemID)
    {
        ProtoMessage.StallGoodsDetailRequest mCSingleInfo = new ProtoMessage.StallGoodsDetailRequest();
        mCSingleInfo.myStallId = stallID;
        mCSingleInfo.modelId = modelID;
        mCSingleInfo.itemId = itemID;
        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(ProtoMessage.MID.StallGoodsDetailReq, mCSingleInfo);
    }

    /// <summary>
    /// Handles a detail response that may carry no item. In that case the stall id and item id are
    /// 0, def is null and the tag is cast from 0. price always comes from standard_price, not from
    /// the item's own price.
    /// </summary>
    public void SetItemDetail(ProtoMessage.StallGoodsDetailResponse mProtoObj)
    {
        MarketItem item = new MarketItem();
        item.stallID = mProtoObj.item == null ? 0 : mProtoObj.item.stallId;
        item.price = mProtoObj.standard_price;
        item.itemID = mProtoObj.item == null ? 0 : mProtoObj.item.itemAttribute.id;
        item.def = mProtoObj.item == null ? null : Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(mProtoObj.item.itemAttribute.modelId);;
        item.countdown = mProtoObj.countDown;
        item.tag = (global::MarketItem.TagType)(mProtoObj.item == null ? 0 : mProtoObj.item.status);

        // The response's channel is forwarded together with the item, so one GetStallItem event
        // serves every caller that requested details.
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.GetStallItem, mProtoObj.channel, item);
    }

    /// <summary>
    /// 进入集市主界面首先发送的筛选请求（请求第一页）
    /// </summary>
    /// <param name="key">筛选关键字</param>
    /// <param name="page">当前请求的筛选页</param>
    /// <param name="count">每页数量</param>
    public void SendStallGoodsListRequest(string key, int page, int count = 10)
    {
        ProtoMessage.StallGoodsListRequest mCSingleInfo = new ProtoMessage.StallGoodsListRequest();
        // The key is sent as the decimal UTF-16 code of each character, written one after another
        // with no separator. For example, "ab" becomes "9798".
        var chars = key.ToCharArray();
        string encodedKey = string.Empty;
        foreach (var item in chars)
        {
            encodedKey = encodedKey + (int)item + string.Empty;
        }
        Debug.Log("发送筛选:" + key + "\t\t" + encodedKey+ "page:" + page);
        mCSingleInfo.key = encodedKey;
        mCSingleInfo.page = page;
        // currentPage is recorded before sending so that SetItemAllServerMarket can step it back
        // if this page comes back empty.
        currentPage = page;
        mCSingleInfo.pageNum = count;
        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(ProtoMessage.MID.StallGoodsListReq, mCSingleInfo);
    }

    /// <summary>
    /// Puts an item from the bag on a stall slot. rate is sent as price_rate, next to the absolute
    /// price.
    /// </summary>
    public void SendStallREQ(int modelID, long price, int rate, int count, long itemID, long stallID)
    {
        ProtoMessage.StallGoodsInRequest mCSingleInfo = new ProtoMessage.StallGoodsInRequest();
        mCSingleInfo.itemId = itemID;
        mCSingleInfo.modelId = modelID;
        mCSingleInfo.price = price;
        mCSingleInfo.num = count;
        mCSingleInfo.price_rate = rate;
        mCSingleInfo.myStallId = stallID;
        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(ProtoMessage.MID.StallGoodsInReq, mCSingleInfo);
    }

    /// <summary>
    /// Takes the goods on the given stall slot off sale.
    /// </summary>
    public void StallDown(long stallId)
    {
        ProtoMessage.StallGoodsOutRequest mCSingleInfo = new ProtoMessage.StallGoodsOutRequest();
        mCSingleInfo.myStallId = stallId;
        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(ProtoMessage.MID.StallGoodsOutReq, mCSingleInfo);
    }

    /// <summary>
    /// 在检查全部道具都在集市程序设计的一级Tab以及二级Tab首次进入游戏
    /// 将道具全部添加到集市中
    /// </summary>
    public void InitFilterItemData(Action call)
    {
        //先查找集市程序设计的二级Tab配置表

        var m_market_first_tab_config = Util.SingleInstance.SingleInstance<MarketDefManager>.Instance.GetDataByID(1);
        // Row 1's m_sort holds "tag=order" pairs separated by '|', matching the "60=1|61=1" sample
        // below.
        var m_market_first_tab_list = m_market_first_tab_config.m_sort.Split(new char[] { '|' }).ToList();//一级Tab目前是写在集市设计的二级TabDef里（因为运营不太理解一级分页显示概念）

        var m_goods = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.data;//道具数据

        var m_filter_list = new List<SortFirstTab>();

        Dictionary<string, List<GoodsDef>> dic = new Dictionary<string, List<GoodsDef>>();

        //<string,List<GoodsDef>>  中string代表一级Tab的名字 ，List<GoodsDef>代表经过筛选后属于这个Tab下的道具list

        //一级分页的筛选都是以道具配置表关键字“maket_filter”为主，先从Item.xlsx道具配置表里找到所有道具中包含一级分页关键字的道具，分别添加到对应的一级分页里面

        foreach (var keyPair in m_goods)
        {
            if (!string.IsNullOrEmpty(keyPair.Value.m_maket_filter))
            {
                // Only the first '|' segment picks the first-level tab, so each goods lands in
                // exactly one bucket of dic. Goods with an empty m_maket_filter are left out.
                var m_tab_list = keyPair.Value.m_maket_filter.Split(new char[] { '|' });// 道具表里的关键字“|”符号（包含）分割字段
                if (m_tab_list.Length > 0)
                {
                    if (!dic.ContainsKey(m_tab_list[0]))
                    {
                        dic.Add(m_tab_list[0], new List<GoodsDef>());
                    }
                    dic[m_tab_list[0]].Add(keyPair.Value);
                }
                else {
                    Debug.Log(("Item.xlsx的集市筛选配置格式错误!!"));
                }
            }
        }

        // The keys are copied because dic.Remove inside the loop would break enumeration over
        // dic.Keys itself.
        List<string> keyList = dic.Keys.ToList();

        foreach (var item in keyList)
        {
            bool hasFound = false;
            foreach (var tabSort in m_market_first_tab_list)
            {
                //"60=1|61=1"
                var v = tabSort.Split(new char[] { '=' });
                // Tabs are matched by exact name. If the tag is found but its order part is
                // missing or not an integer, hasFound is still set, so the tab is removed from dic
                // without being added to m_filter_list and ends up missing from FilterDatas.
                if (v.Length>0 && v[0] == item)
                {
                    //说明找到该分页的排序数据了,需要重新对一级分页数据进行排序
                    int sort;
                    if (v.Length > 1)
                    {
                        if (int.TryParse(v[1], out sort))
                        {
                            m_filter_list.Add(new SortFirstTab(sort, item, dic[item]));
                        }
                    }
                    hasFound = true;
                    break;
                }
            }
            if (hasFound)
            {
                dic.Remove(item);
            }
        }

        //排序
        m_filter_list.Sort((x, y) =>
        {
            // List.Sort is not stable, so tabs with equal order values may come out in any
            // relative order.
            return x.sort.CompareTo(y.sort);
        });
        var m_sort_dic = new Dictionary<string, List<GoodsDef>>();
        foreach (var sortedTab in m_filter_list)
        {
            m_sort_dic.Add(sortedTab.key, sortedTab.value);
        }
        //最后需要合并两个字典 集市配置 和 其他额外的字典

        var m_finish_dic = m_sort_dic.Concat(dic);

        // Clearing first lets repeated calls replace the tabs instead of failing on duplicate
        // keys.
        FilterDatas.Clear();
        foreach (var keyPair in m_finish_dic)
        {
            FilterDatas.Add(keyPair.Key, keyPair.Value);
        }

        // The callback runs synchronously once FilterDatas is complete.
        call();
    }


    /// <summary>
    /// Joins the tags with '|', so ["A","B"] becomes "A|B". Main returns the FilterDatas list
    /// stored under that exact key, or null if there is none. Second narrows the first-level list
    /// of filterTags[0] to goods whose m_maket_filter contains the joined string as a substring.
    /// Any other type returns null.
    /// </summary>
    public List<GoodsDef> Filter(Market_ShoppingFilterItem.Type type, string[] filterTags, int job = -1, int minLevel = -1, int maxLevel = -1)
    {
        string filterTag = string.Empty;
        for (int i = 0; i < filterTags.Length; i++)
        {
            filterTag += filterTags[i] + (i == filterTags.Length - 1 ? string.Empty : "|");
        }
        switch (type)
        {
            case Market_ShoppingFilterItem.Type.Main:
                List<GoodsDef> value = null;
                FilterDatas.TryGetValue(filterTag, out value);

                return value;
            case Market_ShoppingFilterItem.Type.Second:
                //开始查找有没有二级分页
                var goodsList = new List<GoodsDef>();

                //找到在二级tab中有筛选tag的道具，保存到goodsList集合里

                List<GoodsDef> firstTabList = null;
                if (FilterDatas.TryGetValue(filterTags[0], out firstTabList))
                {
                    foreach (var item in firstTabList)
                    {
                        if (item.m_maket_filter.Contains(filterTag))
                        {
                            goodsList.Add(item);
                        }
                    }
                }
                //三个条件全部为-1表示筛选职业分类下的筛选tag
                if (job == -1 && minLevel == -1 && maxLevel == -1)
                {
                    return goodsList;
                }

                // The career filter builds retList. The level range is then applied to retList,
                // not to goodsList, and it needs both bounds; with either bound at -1, retList is
                // returned as it is.
                List<GoodsDef> retList = new List<GoodsDef>();
                List<GoodsDef> retList2 = new List<GoodsDef>();
                if (job != -1)
                {
                    foreach (var item in goodsList)
                    {
                        if (job == item.m_career)
                        {
                            retList.Add(item);
                        }
                    }
                }

                if (minLevel != -1 && maxLevel != -1)
                {
                    foreach (var item in retList)
                    {
                        // Both level bounds are inclusive: minLevel 10 and maxLevel 20 keep goods
                        // with m_uselevel from 10 to 20.
                        if (item.m_uselevel >= minLevel && item.m_uselevel <= maxLevel)
                        {
                            retList2.Add(item);
                        }
                    }
                }
                else
                {
                    return retList;
                }

                return retList2;
        }

        return null;
    }

    /// <summary>
    /// Must be assigned before TaskGuide is called, because TaskGuide clicks through it.
    /// </summary>
    public Market_ShoppingFilter Market_ShoppingFilter { get; set; }

    /// <summary>
    /// 任务指引
    /// </summary>
    public void TaskGuide(int itemID)
    {
        var goods = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemID);
        //寻找物品上的关键字，进行指引
        if (string.IsNullOrEmpty(goods.m_maket_filter))
        {
            Debug.Log(string.Format("{0}根本不会在集市里出售,请策划同学检测Item.xlsx的maket_filter字段", goods.m_name));
            return;
        }

        var m_tab_list = goods.m_maket_filter.Split(new char[] { '|' });// 道具表里的关键字“|”符号（包含）分割字段
        if (m_tab_list.Length > 0)
        {
            Market_ShoppingFilter.OnClickTab(m_tab_list[0]);
        }
        if (m_tab_list.Length > 1)
        {
            Market_ShoppingFilter.OnClickTab(m_tab_list[1]);
        }
        Market_ShoppingFilter.OnClickTab(goods.m_name);
    }

    /// <summary>
    /// Raised by DispathShowEquipFilter, which does nothing when there are no subscribers.
    /// </summary>
    public event Action<bool, string, int> ShowEquipFilterEvent;
    /// <param name="isEquip">点击的是装备筛选</param>
    /// <param name="filterTag">SsbTag筛选</param>
    public void DispathShowEquipFilter(bool isEquip, string filterTag, int index)
    {
        if (ShowEquipFilterEvent != null)
        {
            ShowEquipFilterEvent(isEquip, filterTag, index);
        }
    }

    /// <summary>
    /// Filters the cached page items (not config goods) by the career and level of each item's
    /// GoodsDef. With all three arguments at -1, every cached item is returned.
    /// </summary>
    public List<ProtoMessage.StallItemAttribute> FilterMsg(int job = -1, int minLevel = -1, int maxLevel = -1)
    {
        List<ProtoMessage.StallItemAttribute> goodsList = new List<ProtoMessage.StallItemAttribute>();
        foreach (var pageEntry in MarketDatas)
        {
            goodsList = goodsList.Concat(pageEntry.Value).ToList();
        }

        //三个条件全部为-1表示筛选职业分类下的筛选tag
        if (job == -1 && minLevel == -1 && maxLevel == -1)
        {
            return goodsList;
        }

        List<ProtoMessage.StallItemAttribute> retList = new List<ProtoMessage.StallItemAttribute>();
        List<ProtoMessage.StallItemAttribute> retList2 = new List<ProtoMessage.StallItemAttribute>();
        if (job != -1)
        {
            //猎人
            job = job == 4 ? 5 : job;

            foreach (var item in goodsList)
            {
                GoodsDef goodDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(item.modelId);
                if (job == goodDef.m_career)
                {
                    retList.Add(item);
                }
            }
        }

        // Unlike Filter, a level range without a job is applied to all cached items. With a job,
        // it is applied only to the career matches. Both bounds are inclusive and both must be
        // set.
        if (minLevel != -1 && maxLevel != -1)
        {
            if (job != -1)
            {
                foreach (var item in retList)
                {
                    GoodsDef goodDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(item.modelId);
                    if (goodDef.m_uselevel >= minLevel && goodDef.m_uselevel <= maxLevel)
                    {
                        retList2.Add(item);
                    }
                }
            }
            else
            {
                foreach (var item in goodsList)
                {
                    GoodsDef goodDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(item.modelId);
                    if (goodDef.m_uselevel >= minLevel && goodDef.m_uselevel <= maxLevel)
                    {
                        retList2.Add(item);
                    }
                }
            }
        }
        else
        {
            return retList;
        }

        return retList2;
    }

    /// <summary>
    /// Each source fills only part of these fields. SetAllStall sets count, price, currency, tag
    /// and stallID. GetBagMarket sets count, itemID and currency. SetItemDetail sets stallID,
    /// price, itemID, countdown and tag. The tag type is the enum of the top-level MarketItem, not
    /// of this nested class.
    /// </summary>
    public class MarketItem
    {
        public GoodsDef def;
        public int count;
        public long price;//价格（摊位上是指摊位标准价格）
        public int currencyType;//货币类型
        public global::MarketItem.TagType tag;

        public long stallID;

        public int countdown;

        public long itemID;
    }

    /// <summary>
    /// Holds a first-level tab's configured order, its name and its goods, so that
    /// InitFilterItemData can sort tabs before copying them into FilterDatas.
    /// </summary>
    public class SortFirstTab
    {
        public SortFirstTab(int sort, string key, List<GoodsDef> value)
        {
            this.sort = sort;
            this.key = key;
            this.value = value;
        }
        public int sort;
        public string key;
        public List<GoodsDef> value;
    }
}
