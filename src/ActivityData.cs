/*
 * Holds activity and chest state received from the server, along with the requests that fetch or
 * change it. The send methods build request messages and send them over TCPConnection. The receive
 * methods (AllActivitys, UpdateSingleData, ReceiveChestList) replace cached data and raise
 * GameEventManager events that panels such as ActivityAllChest listen for. Activities are cached
 * per type in dic and chests in chestItems. It also parses the bracketed limit_time string of
 * activity definitions into weekday and time-window data and reward strings into goods
 * definitions, and it collects red point entries for activities and chests.
 */
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Resources;

/// <summary>
/// 活动
/// </summary>
public class ActivityData : BaseManager<ActivityData>
{
    /// <summary>
    /// Matches each bracketed group as short as possible, so "[a][b]" yields the two matches "[a]"
    /// and "[b]"; GetLimitTime reads the groups by position.
    /// </summary>
    public static readonly Regex regex = new Regex("\\[.*?\\]", RegexOptions.Singleline);

    /// <summary>
    /// Activity items per activity type as last received; GetActivityItems reads from here and
    /// CheckRedData uses types 1 and 2.
    /// </summary>
    private Dictionary<int, List<ActivityItem>> dic = new Dictionary<int, List<ActivityItem>>();

    /// <summary>
    /// Replaced as a whole by ReceiveChestList; GetChestItems hands out this same list.
    /// </summary>
    private List<TheChestItem> chestItems = new List<TheChestItem>();

    /// <summary>
    /// One activity's parsed schedule: weeks holds day numbers and stays null when the weekday
    /// group is empty, and limitTimes holds the daily windows.
    /// </summary>
    public class LimitTimeData
    {
        public ActivityDef def;
        public List<int> weeks;
        public List<LimitTime> limitTimes;
    }

    /// <summary>
    /// Copies the values of the definition table into a new list, in the dictionary's enumeration
    /// order.
    /// </summary>
    private List<ActivityDef> GetAllDef()
    {
        List<ActivityDef> list = new List<ActivityDef>();
        Dictionary<int, ActivityDef> dic = SingleInstance<ActivityDefManager>.Instance.data;
        foreach (KeyValuePair<int, ActivityDef> item in dic)
        {
            list.Add(item.Value);
        }
        return list;
    }

    /// <summary>
    /// 获取所有限时活动的数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int,List<LimitTimeData>> GetLimitTimeDef()
    {
        // Only definitions with a non-empty time-window group produce data; GetLimitTime returns
        // null for the rest.
        List<LimitTimeData> data = new List<LimitTimeData>();
        List<ActivityDef> def = GetAllDef();
        foreach (ActivityDef item in def)
        {
            LimitTimeData limitTime = GetLimitTime(item);
            if (limitTime != null)
            {
                data.Add(limitTime);
            }
        }
        Dictionary<int, List<LimitTimeData>> dic = new Dictionary<int, List<LimitTimeData>>();
        // Buckets are keys 1 to 7. A definition with no weekday list goes into every bucket,
        // otherwise into each listed day; a day outside 1 to 7 has no bucket, so the indexer
        // throws KeyNotFoundException.
        for (int j = 1; j < 8; j++)
        {
            dic.Add(j, new List<LimitTimeData>());
        }
        foreach (LimitTimeData item in data)
        {
            if (item.weeks == null || item.weeks.Count == 0)
            {
                for (int j = 1; j < 8; j++)
                {
                    dic[j].Add(item);
                }
            }
            else
            {
                foreach(var k in item.weeks)
                {
                    dic[k].Add(item);
                }
            }
        }
        return dic;
    }

    /// <summary>
    /// 解析某个活动的数据
    /// </summary>
    /// <param name="def"></param>
    /// <returns></returns>
    public LimitTimeData GetLimitTime(ActivityDef def)
    {
        // Needs at least five bracketed groups: index 3 is the weekday group and index 4 the time
        // windows. With fewer groups, collection[4] throws ArgumentOutOfRangeException.
        MatchCollection collection = regex.Matches(def.m_limit_time);
        string content = collection[4].Value.Replace("[", string.Empty).Replace("]", string.Empty);
        if (!string.IsNullOrEmpty(content))
        {
            LimitTimeData data = new LimitTimeData();
            data.def = def;

            // Weekday forms: a comma list "[1,3,5]" gives 1, 3 and 5, with unparsable entries
            // logged and skipped. A range "[1-5]" gives 1 to 5, where non-numbers throw from
            // int.Parse. A single "[6]" gives 6 and is dropped silently if it is not a number.
            string weeks = collection[3].Value.Replace("[", string.Empty).Replace("]", string.Empty);
            if (!string.IsNullOrEmpty(weeks))
            {
                data.weeks = new List<int>();
                string[] con = weeks.Split(',');
                if (con.Length > 0 && weeks.Contains(","))
                {
                    foreach (var item in con)
                    {
                        int day;
                        if(int.TryParse(item,out day))
                        {
                            data.weeks.Add(day);
                        }
                        else
                        {
                            Debug.Log("activityID:" + def.m_id + "limit_time is error!!!" + "[DAY]");
                        }
                    }
                }
                else
                {
                    con = weeks.Split('-');
                    if(con.Length == 2)
                    {
                        int firstDay = int.Parse(con[0]);
                        int lastDay = int.Parse(con[1]);
                        for (int day = firstDay; day <= lastDay; day++)
                        {
                            data.weeks.Add(day);
                        }
                    }
                    else if(con.Length == 1)
                    {
                        int day;
                        if(int.TryParse(con[0],out day))
                        {   data.weeks.Add(day);
                        }
                    }
                }
            }
            // Windows are comma-separated start-end pairs of second counts, so "36000-43200"
            // becomes 10:00:00 to 12:00:00. A half that fails to parse stays TimeSpan.Zero, but
            // the pair is still added; an entry without exactly one dash is logged and skipped.
            string[] vs = content.Split(',');
            data.limitTimes = new List<LimitTime>();
            foreach (string item in vs)
            {
                string[] con = item.Split('-');
                if (con.Length == 2)
                {
                    LimitTime limitTime;
                    limitTime = new LimitTime();
                    int timea;
                    if(int.TryParse(con[0],out timea))
                    {
                        limitTime.startTime = new TimeSpan(0, 0, timea);
                    }
                    else
                    {
                        Debug.Log("activityID:" + def.m_id + "limit_time is error!!!" + "[SECOND-START]");
                    }
                    int timeb;
                    if(int.TryParse(con[1],out timeb))
                    {
                        limitTime.endTime = new TimeSpan(0, 0, timeb);
                    }
                    else
                    {
                        Debug.Log("activityID:" + def.m_id + "limit_time is error!!!" + "[SECOND-END]");
                    }
                    data.limitTimes.Add(limitTime);
                }
                else
                {
                    Debug.Log("activityID:" + def.m_id + "limit_time is error!!!" + "[SECOND]");
                }
            }

            return data;
        }
        return null;
    }

    public struct ActivityReward
    {
        public GoodsDef item;
    }

    /// <summary>
    /// 解析奖励
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    public List<ActivityReward> GetReward(string content)
    {
        // Entries are separated by ';' and must have exactly four comma fields, the second being a
        // goods id, so "a,1001,b,c" looks up goods 1001. Other shapes are skipped silently,
        // unknown ids are logged, and only the goods definition is kept.
        string[] con = content.Split(';');
        List<ActivityReward> list = new List<ActivityReward>();
        foreach (var item in con)
        {
            string[] x = item.Split(',');
            int goodsid;
            if(x.Length == 4 && int.TryParse(x[1],out goodsid))
            {
                ActivityReward data;
                data = new ActivityReward();
                data.item = SingleInstance<GoodsDefManager>.Instance.GetDataByID(goodsid);
                if (data.item != null)
                {
                    list.Add(data);
                }
                else
                {
                    Debug.Log("itemid:" + goodsid + "not existence in item.xlxs!!!!");
                }
            }
        }
        return list;
    }

    public struct LimitTime
    {
        public TimeSpan startTime;
        public TimeSpan endTime;
    }

    public override void Init()
    {
    }

    /// <summary> 清理数据调用次方法 </summary>
    public override void Dispose()
    { }

    /// <summary> 关闭游戏调用此方法 </summary>
    public override void Free()
    { }

    /// <summary>
    /// 获取活动列表
    /// </summary>
    /// <param name="type"></param>
    public void SendActivityListREQ(int type)
    {
        ActivityListRequest lsReq = new ActivityListRequest();
        lsReq.type = type;
        SingleInstance<TCPConnection>.Instance.Send(MID.ActivityListReq, lsReq);
    }

    /// <summary>
    /// The flag picks the message: true sends an additional request keyed by activity id, and false
    /// sends an open-chest request keyed by chest sort, which is what ActivityAllChest uses.
    /// </summary>
    public void SendActivityOpenChest(bool isActivityChest, int value)
    {
        if (isActivityChest)
        {
            ActivityAdditionalRequest chestReq = new ActivityAdditionalRequest();
            chestReq.activityId = value;
            SingleInstance<TCPConnection>.Instance.Send(MID.ActivityAdditionalReq, chestReq);
        }
        else
        {
            OpenTheChestRequest chestReq = new OpenTheChestRequest();
            chestReq.sort = value;
            SingleInstance<TCPConnection>.Instance.Send(MID.OpenTheChestReq, chestReq);
        }
    }

    /// <summary>
    /// The reply comes back through ReceiveChestList.
    /// </summary>
    public void GetChestList()
    {
        ActivityTheChestListRequest req = new ActivityTheChestListRequest();
        SingleInstance<TCPConnection>.Instance.Send(MID.ActivityTheChestListReq, req);
    }

    public void SendBuyChest(int sort)
    {
        PurchaseTheChestRequest req = new PurchaseTheChestRequest();
        req.sort = sort;
        SingleInstance<TCPConnection>.Instance.Send(MID.PurchaseTheChestReq, req);
    }

    public void AllActivitys(ActivityListResponse msg)
    {
        // Replaces rather than merges the cached list for this type, then raises
        // ActivityList_Update with the type and a general ActivityList event.
        if (!dic.ContainsKey(msg.type))
        {
            dic.Add(msg.type, new List<ActivityItem>());
        }
        dic[msg.type].Clear();
        foreach (var item in msg.ActivityList)
        {
            dic[msg.type].Add(item);
        }
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.ActivityList_Update, msg.type);
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.ActivityList);
    }

    public void UpdateSingleData(ActivityResponse mProtoObj)
    {
        List<ActivityItem> list = null;
        // Swaps in the new item for the first entry with the same itemModelId. An unknown type or
        // id leaves the cache unchanged, yet ActivityList is raised either way.
        if (dic.TryGetValue(mProtoObj.type, out list))
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (mProtoObj.Activity.itemModelId == list[i].itemModelId)
                {
                    list[i] = mProtoObj.Activity;
                    break;
                }
            }
        }
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.ActivityList);
    }

    public void ReceiveChestList(ActivityTheChestListResponse msg)
    {
        // Keeps the server's list object itself; ActivityAllChest.Show redraws on the event raised
        // next.
        chestItems = msg.TheChestList;
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.ActivityChest_Update);
    }

    public List<TheChestItem> GetChestItems
    {
        get
        {
            return chestItems;
        }
    }


    public List<ActivityItem> GetActivityItems(int type)
    {
        List<ActivityItem> list;
        // An unknown type yields a new empty list, never null, and that list is not stored in the
        // cache.
        if (dic.TryGetValue(type, out list))
        {
            return list;
        }
        return new List<ActivityItem>();
    }

    public bool FindActivityItemByConfigId(int configId, out ActivityItem item)
    {
        item = null;
        // Searches every type's list and returns the first match in dictionary order.
        foreach (var list in dic.Values)
        {
            foreach (var tmp in list)
            {
                if (tmp.itemModelId == configId)
                {
                    item = tmp;
                    return true;
                }
            }
        }
        return false;
    }

    public List<ActivityItem> Filter(int type, int filter)
    {
        List<ActivityItem> items = GetActivityItems(type);
        // Filter 0 returns the cached list itself, so a caller changing it changes the cache. Any
        // other value builds a new list of the items whose definition m_filter equals it.
        if (filter == 0)
        {
            return items;
        }
        List<ActivityItem> list = new List<ActivityItem>();
        foreach (var item in items)
        {
            ActivityDef def = SingleInstance<ActivityDefManager>.instance.GetDataByID(item.itemModelId);
            if (def.m_filter == filter)
            {
                list.Add(item);
            }
        }
        return list;
    }

    public void CheckRedData()
    {
        // Type 1 items map to the Activity_Daily red types and type 2 items to the Activity_Limit
        // ones; additional_status 1 and 2 pick the plain and SingleReward variants.
        List<ActivityItem> items = GetActivityItems(1);
        List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
        if (items == null)
        {
            return;
        }

        foreach (var item in items)
        {
            switch (item.additional_status)
            {
                case 1:
                    // For type 1, status 1 raises a dot only for these two model ids.
                    if (item.itemModelId == 1012 || item.itemModelId == 1013)//开启每日活动红点需求改变 2013-12-2
                    {
                        reds.Add(new RedPointsDataManager.Red(RedType.Activity_Daily, item.itemModelId.ToString()));
                    }
                    break;
                case 2:
                    reds.Add(new RedPointsDataManager.Red(RedType.Activity_Daily_SingleReward, item.itemModelId.ToString()));
                    break;
            }
        }
        List<ActivityItem> limitItems = GetActivityItems(2);
        foreach (var item in limitItems)
        {
            switch (item.additional_status)
            {
                case 1:
                    reds.Add(new RedPointsDataManager.Red(RedType.Activity_Limit, item.itemModelId.ToString()));
                    break;
                case 2:
                    reds.Add(new RedPointsDataManager.Red(RedType.Activity_Limit_SingleReward, item.itemModelId.ToString()));
                    break;
            }
        }
        List<TheChestItem> chest = GetChestItems;
        long currentActivyValue = BaseManager<CurrencyManager>.Instance.GetCurrencyByType(ProtoMessage.Currency_Type.ActiveValue);
        foreach (TheChestItem item in chest)
        {
            // A chest gets a dot when it is buyable and affordable, or when it is ready to open.
            // Its RedType is offset from Activity_Active_Reward1 by sort.
            if (currentActivyValue >= GameDefine.ACTIVITY_CHEST_PRICE && item.status == 0)
            {
                reds.Add(new RedPointsDataManager.Red(RedType.Activity_Active_Reward1 + item.sort, string.Empty));
            }
            else if (item.status == 2)
            {
                reds.Add(new RedPointsDataManager.Red(RedType.Activity_Active_Reward1 + item.sort, string.Empty));
            }
        }
        // The whole collected list is passed under the C_Activty track point, even when it is
        // empty.
        BaseManager<RedPointsDataManager>.Instance.AddData(ProtoMessage.TrackPointType.C_Activty, reds);
    }
}
