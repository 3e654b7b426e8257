/*
 * Client-side cache and request sender for VIP, first-charge, attendance and operate-activity
 * data. Each Req/Send method builds a protobuf request and sends it through the TCPConnection
 * singleton. Receive methods are given server responses and either store them in fields or merge
 * them into activityList by smallType. Getters combine those caches with config tables such as
 * Vip_rechargeDefManager, BoxDefManager and GoodsDefManager. The Check…/…RedData methods turn the
 * cached state into red-point marker lists for RedPointsDataManager.AddData. Init must run before
 * any activity method, because it creates activityList.
 */
using ProtoBuf;
using ProtoMessage;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Util.Network;

namespace Game
{
    public class VipManager : BaseManager<VipManager>
    {
        /// <summary>
        /// Cached operate activities, matched by smallType. When an activity arrives through either
        /// list-receive method, its own detail list is sorted by modelID.
        /// </summary>
        private List<OperateActivity> activityList;
        /// <summary>
        /// Assigned outside this class. MonthCardRedData returns early when it is null, but
        /// GetVipCardRewards dereferences it, so it must be set before that call.
        /// </summary>
        public VipResponse vipRes;
        private FirstCharge firstCharge;
        /// <summary>
        /// Null until ReceiveAttendanceList runs. AttendanceContains and SignCheckRedData treat
        /// null as having no attendance data.
        /// </summary>
        public AttendanceListResponse _attendanceListResponse;
        public override void Init()
        {
            activityList = new List<OperateActivity>();
        }
        /// <summary>
        /// Returns the first row, in the data dictionary's enumeration order, whose m_vipLevel
        /// matches. The row with m_id 1 is always skipped. Returns null when no row matches.
        /// </summary>
        public Vip_rechargeDef GetVipDef(int vipLevel)
        {
            foreach (KeyValuePair<int, Vip_rechargeDef> item in SingleInstance<Vip_rechargeDefManager>.Instance.data)
            {
                if (item.Value.m_id == 1)
                {
                    continue;
                }
                if (item.Value.m_vipLevel == vipLevel)
                {
                    return item.Value;
                }
            }
            return null;
        }
        /// <summary>
        /// Walks the recharge table in enumeration order and returns the level of the first row
        /// whose m_vipLimit is greater than amount; a level of 0 is reported as 1. For example,
        /// with limits 100, 500, 1000 and an amount of 250, the first row is passed and the second
        /// row's level is returned.
        /// </summary>
        public int GetVipLevel(int amount)
        {
            int i = 0;
            int vipLevel = 0;
            foreach (KeyValuePair<int, Vip_rechargeDef> item in SingleInstance<Vip_rechargeDefManager>.Instance.data)
            {
                if (amount < item.Value.m_vipLimit)
                {
                    vipLevel = item.Value.m_vipLevel;
                    if (vipLevel == 0)
                    {
                        return 1;
                    }
                    else
                    {
                        return vipLevel;
                    }
                }
                else
                {
                    i++;
                    // i counts rows whose limit amount has reached. Once Count-1 rows are passed,
                    // the current row's m_vipNextLevel is returned and the last row is never read.
                    // With limits 100, 500, 1000 and an amount of 600, the second row sets i to 2,
                    // which equals Count-1, so that row's m_vipNextLevel is returned.
                    if (i == SingleInstance<Vip_rechargeDefManager>.Instance.data.Count - 1)
                    {
                        int limit = item.Value.m_vipLimit;
                        if (amount >= limit)
                        {
                            return item.Value.m_vipNextLevel;
                        }
                    }
                }
            }
            // Reached for an empty table, or for a one-row table whose limit the amount meets,
            // because i then never equals Count-1.
            return 0;
        }
        public void ReqRechargeVip()
        {
            RechargeVipRequest _request = new RechargeVipRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.RechargeVipReq, _request);
        }
        public void ReqGetRechargeVip(int vipLevel)
        {
            RechargeVipPackageRequest _request = new RechargeVipPackageRequest();
            _request.vipLevel = vipLevel;
            SingleInstance<TCPConnection>.instance.Send(MID.RechargeVipPackageReq, _request);
        }
        public void ReqFirstCharge()
        {
            FirstChargeRequest _request = new FirstChargeRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.FirstChargeReq, _request);
        }
        /// <summary>
        /// The stored value is what GetFirstCharge returns and what CheckFirstGiftRedData reads.
        /// </summary>
        public void ReceiveFirstCharge(FirstChargeResponse response)
        {
            firstCharge = response.firstCharge;
        }
        public FirstCharge GetFirstCharge()
        {
            return firstCharge;
        }
        public void ReqGetFirstCharge()
        {
            FirstChargePackageRequest _request = new FirstChargePackageRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.FirstChargePackageReq, _request);
        }
        public void ReqAttendance(int day, int type)
        {
            AttendanceRequest _request = new AttendanceRequest();
            _request.day = day;
            _request.type = type;
            SingleInstance<TCPConnection>.instance.Send(MID.AttendanceReq, _request);
        }
        public void ReceiveAttendanceList(AttendanceListResponse response)
        {
            _attendanceListResponse = response;
        }
        public void ReqVipList()
        {
            VipRequest _request = new VipRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.VipReq, _request);
        }
        public void ReqVipOpen(int vipType)
        {
            VipOpeningRequest _request = new VipOpeningRequest();
            _request.type = vipType;
            SingleInstance<TCPConnection>.instance.Send(MID.VipOpeningReq, _request);
        }
        public void ReqGetVipPackage(int vipType)
        {
            VipPackageRequest _request = new VipPackageRequest();
            _request.type = vipType;
            SingleInstance<TCPConnection>.instance.Send(MID.VipPackageReq, _request);
        }
        public void ReqOperateActivity()
        {
            OperateActivityRequest _request = new OperateActivityRequest();
            SingleInstance<TCPConnection>.instance.Send(MID.OperateActivityReq, _request);
        }
        public void ReqOperateActivityPackage(int modelID)
        {
            OperateActivityPackageRequest _request = new OperateActivityPackageRequest();
            _request.modelID = modelID;
            SingleInstance<TCPConnection>.instance.Send(MID.OperateActivityPackageReq, _request);
        }
        /// <summary>
        /// Merges a full list response. Each incoming activity gets its details sorted by modelID,
        /// then replaces every cached entry with the same smallType, or is appended if none
        /// matches. Cached activities that are missing from the response stay in the list.
        /// </summary>
        public void ReceiveOperateActivityList(OperateActivityResponse response)
        {
            var activityies = response.activityList;
            foreach (var item in activityies)
            {
                item.activityList.Sort((x, y) => { return x.modelID.CompareTo(y.modelID); });
                bool isExist = false;
                for (int i = 0; i < activityList.Count; i++)
                {
                    if (activityList[i].smallType == item.smallType)
                    {
                        // There is no break here, so every cached entry with this smallType is
                        // replaced by the same incoming object.
                        activityList[i] = item;
                        isExist = true;
                    }
                }
                if (!isExist)
                {
                    activityList.Add(item);
                }
            }
        }
        /// <summary>
        /// Unlike ReceiveOperateActivityList, a matching cached object is kept along with its other
        /// fields. Only its detail list is emptied and refilled with the incoming sorted details,
        /// and only the first match is updated.
        /// </summary>
        public void ReceiveNoClearOperateActivityList(List<OperateActivity> response)
        {
            var activityies = response;
            foreach (var item in activityies)
            {
                item.activityList.Sort((x, y) => { return x.modelID.CompareTo(y.modelID); });
                bool isExist = false;
                for (int i = 0; i < activityList.Count; i++)
                {
                    if (activityList[i].smallType == item.smallType)
                    {
                        activityList[i].activityList.Clear();
                        activityList[i].activityList.AddRange(item.activityList);
                        isExist = true;
                        break;
                    }
                }
                if (!isExist)
                {
                    activityList.Add(item);
                }
            }
        }

        /// <summary>
        /// 移除过时活动
        /// </summary>
        /// <param name="smallType"></param>
        public void ReceiveRemove(int smallType)
        {
            for (int i = 0; i < activityList.Count; i++)
            {
                if (activityList[i].smallType == smallType)
                    activityList.RemoveAt(i);
            }
        }

        /// <summary>
        /// Replaces the first cached entry with the same smallType by the incoming object, or
        /// appends it; the details are not sorted on this path. For smallType 8, it also asks
        /// RedPointsDataManager to recheck C_Login_Gift.
        /// </summary>
        public void ReceiveOperateActivityOne(OperateActivity activity)
        {
            bool isExist = false;
            for (int i = 0; i < activityList.Count; i++)
            {
                if (activityList[i].smallType == activity.smallType)
                {
                    activityList[i] = activity;
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                activityList.Add(activity);
            }
            if (activity.smallType == 8)
            {
                BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Login_Gift);
            }
        }
        public void ReqLuckDraw(int frequency)
        {
            LuckDrawRequest _request = new LuckDrawRequest();
            _request.frequency = frequency;
            SingleInstance<TCPConnection>.instance.Send(MID.LuckDrawReq, _request);
        }
        public void ReqOperateActivityOne(int smallType)
        {
            OperateActivityOneRequest _request = new OperateActivityOneRequest();
            _request.smallType = smallType;
            SingleInstance<TCPConnection>.instance.Send(MID.OperateActivityOneReq, _request);
        }
        /// <summary>
        /// 获取活动
        /// </summary>
        /// <param name="mainType"></param>
        /// <returns></returns>
        public List<OperateActivity> GetOperateActivityList(int mainType)
        {
            // Keeps activities that have at least one detail, whose first detail has an empty
            // base_type, and whose mainType matches. These are keyed by the first detail's
            // modelID. Activities with a non-empty base_type are found instead through
            // GetChildOperateActivityByType.
            Dictionary<int, OperateActivity> activityDic = new Dictionary<int, OperateActivity>();

            foreach (var item in activityList)
            {
                if (item.activityList.Count > 0)
                {
                    var detail = item.activityList[0];

                    if (item.smallType == 32)
                    {
                        foreach (var act in SingleInstance<OperateActivityDefManager>.Instance.data)
                        {
                            if (act.Value.m_type == 32)
                            {
                                break;
                            }
                        }
                    }

                    if (detail != null && string.IsNullOrEmpty(detail.base_type))
                    {
                        // Dictionary.Add throws ArgumentException if two kept activities share the
                        // same first-detail modelID.
                        if (item.mainType == mainType)
                            activityDic.Add(detail.modelID, item);
                    }
                }
            }
            // Orders the kept activities by their first-detail modelID before the values are
            // returned as a list.
            var array = (from o in activityDic
                         orderby o.Key
                         select o).ToDictionary(o => o.Key, p => p.Value);
            return array.Values.ToList();
        }
        /// <summary>
        /// Returns the first cached activity with this smallType, or null.
        /// </summary>
        public OperateActivity GetOperateActivityByType(int smallType)
        {
            foreach (var item in activityList)
            {
                if (item.smallType == smallType)
                    return item;
            }
            return null;
        }
        /// <summary>
        /// 获取带类型的子活动
        /// </summary>
        /// <param name="smallType"></param>
        /// <param name="childType"></param>
        /// <returns></returns>
        public OperateActivity GetChildOperateActivityByType(int smallType, int childType)
        {
            // The key joins the two numbers with an underscore; for example, 31 and 0 give "31_0".
            // It is compared with the base_type of each activity's first detail, and the first
            // match is returned, or null.
            string baseType = smallType + "_" + childType;
            foreach (var item in activityList)
            {
                if (item.activityList.Count > 0)
                {
                    var detail = item.activityList[0];
                    if (detail != null && !string.IsNullOrEmpty(detail.base_type))
                    {
                        if (detail.base_type == baseType)
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }
        public override void Dispose()
        {
        }

        public override void Free()
        {

        }
        /// <summary>
        /// Returns false when no attendance list has been received yet.
        /// </summary>
        public bool AttendanceContains(int day)
        {
            if (_attendanceListResponse != null)
            {
                foreach (Attendance item in _attendanceListResponse.AttendanceList)
                {
                    if (item.day == day)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Sets the sign marker when the last response shows no attendance yet, or shows a recharge
        /// whose reward is not yet received. AddData is called even when the list is empty,
        /// including when no response has arrived.
        /// </summary>
        public void SignCheckRedData()
        {
            bool ret = false;
            if (_attendanceListResponse != null)
            {
                ret |= !(_attendanceListResponse.isAttendance);
                ret |= _attendanceListResponse.isRecharge && !_attendanceListResponse.isReceive;
            }
            List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
            if (ret)
            {
                reds.Add(new RedPointsDataManager.Red(RedType.Sign, string.Empty));
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Sign, reds);
        }
        /// <summary>
        /// Returns without calling AddData when vipRes is null. Otherwise it adds one MonthCard
        /// marker if any vipList entry has status 1.
        /// </summary>
        public void MonthCardRedData()
        {
            bool isGetMonthCard = false;
            if (vipRes == null)
                return;

            foreach (var item in vipRes.vipList)
            {
                if(item.status == 1)
                {
                    isGetMonthCard = true;
                    break;
                }
            }
            List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
            if (isGetMonthCard)
            {
                reds.Add(new RedPointsDataManager.Red(RedType.MonthCard, string.Empty));
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.MonthCard, reds);
        }
        public List<CardGoodsItem> GetVipCardRewards(VipDef def,bool isFirst = false)
        {
          
            // Chosen per card type: m_vipType 1 reads monthIsFrist, and any other type reads
            // lifeIsFrist. This value only filters goods; the isFirst parameter alone picks which
            // box is read.
            var isFrist = def.m_vipType == 1 ? vipRes.monthIsFrist : vipRes.lifeIsFrist;
            List<CardGoodsItem> items = new List<CardGoodsItem>();
            BoxDef box = SingleInstance<BoxDefManager>.Instance.GetDataByID(isFirst ? def.m_vipBoxid_First : def.m_vipBoxid_EveryDay);
            // m_reward holds entries separated by semicolons. Each entry must have at least four
            // comma-separated fields: field 1 is the goods ID, field 2 the count, and field 3 the
            // bind flag, while field 0 is not read. For example, "x,1001,5,1" yields goods 1001
            // with count 5, bound.
            var datas = box.m_reward.Split(';');
            foreach (var item in datas)
            {
                var _item = item.Split(',');
                int icon = 0;
                int num = 0;
                int bindState = 0;
                // A count or bind flag that fails to parse becomes 0. A goods ID that fails to
                // parse drops the entry without a log.
                int.TryParse(_item[2], out num);
                int.TryParse(_item[3], out bindState);
                if (int.TryParse(_item[1], out icon))
                {
                    GoodsDef gds = SingleInstance<GoodsDefManager>.Instance.GetDataByID(icon);
                    if (gds != null)
                    {
                        // When isFrist is true, goods whose m_type is 12 are left out.
                        if(isFrist && gds.m_type == 12)
                        {
                            continue;
                        }
                        items.Add(new CardGoodsItem() { def = gds, num = num, bind = bindState > 0 ? true : false });
                    }
                    else
                    {
                        Debug.Log(string.Format("物品ID:{0}在Item表不存在!!!", icon));
                    }
                }
            }
            return items;
        }
        public void SendVipRequest()
        {
            VipRequest request = new VipRequest();
            // Sends the same VipReq message as ReqVipList.
            TCPConnection.Instance.Send(MID.VipReq, request);
        }
        public void SendVipPackageRequest(VipDef def)
        {//type;//类型：1-月卡，2-终身卡
            VipPackageRequest request = new VipPackageRequest();
            request.type = def.m_vipType;
            TCPConnection.Instance.Send(MID.VipPackageReq, request);
        }
        /// <summary>
        /// Adds one FirstGift marker when first-charge data is cached and its status is 1. The list
        /// is passed to AddData even when it is empty.
        /// </summary>
        public void CheckFirstGiftRedData()
        {
            List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
            FirstCharge fc = VipManager.Instance.GetFirstCharge();
            if (fc != null && fc.status == 1)
            {
                reds.Add(new RedPointsDataManager.Red(RedType.FirstGift, "0"));
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.First_Gift, reds);
        }
        /// <summary>
        /// For the activities of mainType uiType, scans each activity's details in order and adds
        /// at most one marker per activity, stopping at the first detail that qualifies. uiType
        /// values 2 to 6 each send the list to their own tracking point; any other uiType builds
        /// the list but sends it nowhere.
        /// </summary>
        public void CheckOperatorActivityRedData(int uiType = 2)
        {
            List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
            var list = GetOperateActivityList(uiType);
            foreach (var item in list)
            {
                var aList = item.activityList;
                int index = 0;
                foreach (var subitem in aList)
                {
                    // For smallType 32, a first detail with status 2 stops the scan with no
                    // marker, and a first detail with status 1 adds a WelfareActivity marker.
                    // Otherwise a later detail with status 2 adds the marker. For example,
                    // statuses 0 then 2 give a marker on the second detail.
                    if (item.smallType == 32)
                    {
                        if (subitem.status == 2 && index == 0)
                        {
                            break;
                        }

                        if (subitem.status == 1 && index == 0)
                        {
                            string temp = "OperateActivity_Toggle_" + item.smallType;
                            reds.Add(new RedPointsDataManager.Red(RedType.WelfareActivity, temp));
                            break;
                        }
                        if (subitem.status == 2 && index > 0)
                        {
                            string temp = "OperateActivity_Toggle_" + item.smallType;
                            reds.Add(new RedPointsDataManager.Red(RedType.WelfareActivity, temp));
                            break;
                        }
                    }
                    // smallType 9 adds its marker at the first detail whenever luckDrawFree is
                    // set, whatever that detail's status is.
                    if (item.smallType == 9 && item.luckDrawFree)
                    {
                        string temp = "OperateActivity_Toggle_" + item.smallType;
                        reds.Add(new RedPointsDataManager.Red(RedType.OperatorActivity, temp));
                        break;
                    }
                    //骑士招募同类型检查是否可以领取次级奖励
                    if (item.smallType == 31 || item.smallType == 34)
                    {
                        // A detail with status 2 adds the marker. Otherwise the child activity
                        // keyed smallType_0 is checked through GetCanGetActivity, and this check
                        // is repeated for each detail until one qualifies.
                        string temp = "OperateActivity_Toggle_" + item.smallType;
                        //先检查最高级次是否可领取
                        if (subitem.status == 2)
                        {
                            reds.Add(new RedPointsDataManager.Red(RedType.OperatorActivity, temp));
                            break;
                        }
                        else
                        {
                            OperateActivity _child_item = VipManager.Instance.GetChildOperateActivityByType(item.smallType, 0);
                            var activityDetail = GetCanGetActivity(_child_item);
                            if (activityDetail != null)
                            {
                                reds.Add(new RedPointsDataManager.Red(RedType.OperatorActivity, temp));
                                break;
                            }
                        }
                    }
                    // Only types other than 32, 31 and 34 reach this point with status 2, because
                    // those blocks above already break on that status. The RedType then depends on
                    // uiType.
                    if (subitem.status == 2)
                    {
                        string temp = "OperateActivity_Toggle_" + item.smallType;
                        if (uiType == 2)
                            reds.Add(new RedPointsDataManager.Red(RedType.OperatorActivity, temp));
                        else if (uiType == 3)
                        {
                            reds.Add(new RedPointsDataManager.Red(RedType.WelfareActivity, temp));
                        }
                        else if (uiType == 4)//开服活动
                        {
                            if (item.smallType == 15)
                            {
                                reds.Add(new RedPointsDataManager.Red(RedType.RushServerLevel1, temp));
                            }
                            else if (item.smallType == 16)
                            {
                                reds.Add(new RedPointsDataManager.Red(RedType.RushServerEquip2, temp));
                            }
                            else if (item.smallType == 17)
                            {
                                reds.Add(new RedPointsDataManager.Red(RedType.RushServerPet3, temp));
                            }
                            else if (item.smallType == 18)
                            {
                                reds.Add(new RedPointsDataManager.Red(RedType.RushServerBattle4, temp));
                            }
                            else if (item.smallType == 19)
                            {
                                reds.Add(new RedPointsDataManager.Red(RedType.RushServerGem5, temp));
                            }
                            else if (item.smallType == 20)
                            {
                                reds.Add(new RedPointsDataManager.Red(RedType.RushServerCombatRanking7, temp));
                            }
                            else if (item.smallType == 21)
                            {
                                reds.Add(new RedPointsDataManager.Red(RedType.RushServerAchievement6, temp));
                            }
                            // Added for every qualifying activity under uiType 4, including
                            // smallTypes 15 to 21, which also receive their own marker above.
                            reds.Add(new RedPointsDataManager.Red(RedType.RushServerActivity, temp));
                        }
                        else if (uiType == 5)//充值豪礼
                        {
                            reds.Add(new RedPointsDataManager.Red(RedType.DailyRecharge, temp));
                        }
                        else if (uiType == 6)//在线奖励
                        {
                            reds.Add(new RedPointsDataManager.Red(RedType.OnlineAward, temp));
                        }
                        break;
                    }
                    index++;
                }
            }
            if (uiType == 2)
            {
                BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Operator_Activity, reds);
            }
            if (uiType == 3)
            {
                BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Welfare, reds);
            }
            if (uiType == 4)
            {
                BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_RushServe, reds);
            }
            if (uiType == 5)
            {
                BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_DailyRecharge, reds);
            }
            if (uiType == 6)
            {
                BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_OnlineAward, reds);
            }
        }
        /// <summary>
        /// Returns the first detail with status 2, or null when the activity is null or has no such
        /// detail.
        /// </summary>
        public OperateActivityDetail GetCanGetActivity(OperateActivity operateActivity)
        {
            if (operateActivity == null) { return null; }
            List<OperateActivityDetail> detail = operateActivity.activityList;
            foreach (var item in detail)
            {
                if (item.status == 2)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Adds a single LoginGift marker once any detail of any mainType-1 activity has status 2.
        /// isExist also stops the outer loop, so at most one marker is added.
        /// </summary>
        public void CheckLoginGiftRedData()
        {
            List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
            var acList = BaseManager<VipManager>.Instance.GetOperateActivityList(1);
            foreach (var item in acList)
            {
                var aList = item.activityList;
                bool isExist = false;
                foreach (var subitem in aList)
                {
                    if (subitem.status == 2)
                    {
                        reds.Add(new RedPointsDataManager.Red(RedType.LoginGift, "0"));
                        isExist = true;
                        break;
                    }
                }
                if (isExist)
                    break;
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_Login_Gift, reds);
        }

        /// <summary>
        /// Returns true if, for any detail of the smallType-43 activity, the bag holds enough of
        /// every listed item. Returns false when there is no such activity.
        /// </summary>
        public bool CheckJRHDRedData()
        {
            var operateActivity = GetOperateActivityByType(43);
            if (operateActivity != null)
            {
                foreach (var item in operateActivity.activityList)
                {
                    // other must have at least three underscore-separated parts. The third part is
                    // a semicolon list of requirements, each read by Helper.GetConfigItem into an
                    // item ID and a required count.
                    var a = item.other.Split('_');
                    var b = a[2].Split(';');
                    bool isGetTheReward = true;
                    for (int i = 0; i < b.Length; i++)
                    {
                        Helper.GetConfigItem(b[i], out int itemid, out int conditionNum);
                        long num = BaseManager<ItemBagPack>.Instance.GetItemNumber(itemid, Bag_Type.Bag);
                        // Once one requirement fails, the flag stays false, although the remaining
                        // items are still counted.
                        if (isGetTheReward)
                            isGetTheReward = num >= conditionNum;
                    }
                    if (isGetTheReward) return true;
                }
            }
            return false;
        }
    }
}

public class CardGoodsItem
{
    public GoodsDef def;
    public int num;
    public bool bind;
}
