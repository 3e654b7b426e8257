/*
 * Holds the growth-course state: per-task progress keyed by model id, the point-reward tiers, the
 * open day, end time, point total and the record of received rewards. A full list reply rebuilds
 * the task dictionary and stores the scalar fields; a single-task change or a new received list
 * patches that state instead. Each of these paths ends in UpdatePointList, which recomputes every
 * tier's status from CurPoint and CurHaveReceived. CheckRedData then turns finished tasks and
 * ready tiers into red-point entries.
 */
using System;
using System.Collections.Generic;
using Util;
using Util.SingleInstance;
using Util.Network;
using ProtoMessage;

namespace Game
{
    /// <summary>
    /// 成长经历item结构体
    /// </summary>
    public class GrowthItem
    {
        public GrowthCourseDef growthDef;
        public int status;
        public int alreadyNum;
        //以下参数为通过growthDef配置数据统一换行获得
        public int modelId;
        public GoodsDef awardGoodsDef;
        public int awardNum;
    }
    

    /// <summary>
    /// 成长经历积分奖励item结构体
    /// </summary>
    public class GrowthAwardItem
    {
        public int modelId;
        public int status;
    }

    public class GrowthInfoManager : BaseManager<GrowthInfoManager>
    {
        #region 属性字段
        //唯一字典，key为modelId
        private Dictionary<int, GrowthItem> dicGrowth;

        //积分奖励列表
        private List<GrowthAwardItem> pointAwardList;

        //当前开放天数
        public int CurOpenDay { get; private set; }

        //本次活动结束时间
        public long EndTime { get; private set; }

        //当前积分
        public long CurPoint { get; private set; }

        //当前活动领取记录
        private List<int> CurHaveReceived { get; set; }

        //功能开启情况
        public bool FunctionEnable { get; set; }
        #endregion

        #region 初始化与释放

        public GrowthInfoManager()
        { }
        public override void Init()
        {
            // CheckRedData and the Get methods rely on these collections, so Init must run before
            // any reply is received.
            dicGrowth = new Dictionary<int, GrowthItem>();
            pointAwardList = new List<GrowthAwardItem>();
            CurHaveReceived = new List<int>();
        }

        public override void Dispose()
        {
        }

        public override void Free()
        {
        }
        #endregion

        #region public功能函数

        public Dictionary<int,GrowthItem> GetGrowthCourseDic()
        {
            return dicGrowth;
        }

        public List<GrowthItem> GetGrowthCourseListByDay(int day)
        {
            // Builds a new list on each call by scanning every task. Tasks without config never
            // enter dicGrowth, so growthDef is non-null here.
            var list = new List<GrowthItem>();
            foreach (var item in dicGrowth.Values)
            {
                if (item.growthDef.m_day == day)
                    list.Add(item);
            }
            return list;
        }

        public List<GrowthAwardItem> GetGrowthAwardList()
        {
            return pointAwardList;
        }
        #endregion
        #region 网络请求

        //请求成长历程列表信息
        public void RequestGrowthList()
        {
            GrowthCourseListRequest msg = new GrowthCourseListRequest();

            TCPConnection.instance.Send(msg.msgID, msg);
        }

        //请求领取奖励
        public void RequestGetAward(int modelId)
        {
            GrowthCourseReceiveRequest msg = new GrowthCourseReceiveRequest();
            msg.modelId = modelId;

            TCPConnection.instance.Send(msg.msgID, msg);
        }

        //请求领取积分奖励
        public void RequestGetPointAward(int modelId)
        {
            var msg = new integralReceiveRequest();
            msg.modelId = modelId;
            TCPConnection.instance.Send(msg.msgID, msg);
            UnityEngine.Debug.Log(string.Format("<color=#7f0000>Request Id = {0}</color>", msg.modelId));
        }
        #endregion
        #region 服务器推送的功能函数
        //接收并更新成长历程列表
        public void ReceiveGrowthCourseList(GrowthCourseListResponse msg)
        {
            // Tasks with no config row or an empty award string are logged and skipped, so
            // dicGrowth can hold fewer entries than the reply. Award text that
            // AwardStringToItemAndNum cannot parse still keeps the task, with awardGoodsDef null
            // and awardNum 0.
            dicGrowth.Clear();
            foreach (var item in msg.growthCourseList)
            {
                var growthItem = new GrowthItem();
                growthItem.modelId = item.modelId;
                growthItem.status = item.status;
                growthItem.alreadyNum = item.alreadyNum;
                growthItem.growthDef = SingleInstance<GrowthCourseDefManager>.instance.GetDataByID(item.modelId);
                if (growthItem.growthDef == null || string.IsNullOrEmpty(growthItem.growthDef.m_award)) {
                    UnityEngine.Debug.Log(string.Format("找不到Id = {0}的成长经历配置", item.modelId));
                    continue;
                }
                GoodsDef goods;
                int num;
                if (Helper.AwardStringToItemAndNum(growthItem.growthDef.m_award, out goods, out num))
                {
                    growthItem.awardGoodsDef = goods;
                    growthItem.awardNum = num;
                }
                // Add throws if the reply repeats a model id, since the dictionary was cleared
                // just above.
                dicGrowth.Add(growthItem.modelId, growthItem);
            }
            CurOpenDay = msg.openDay;
            EndTime = msg.endTime;
            CurPoint = msg.integral;
            
            FunctionEnable = msg.isOpen;
            // CurPoint and CurHaveReceived must both be set before UpdatePointList runs, because
            // tier status depends on both.
            CurHaveReceived = msg.haveReceived;
            UpdatePointList();
        }

        public void ReceiveGrowthCourseHaveList(List<int> list)
        {
            CurHaveReceived = list;
            UpdatePointList();
        }

        /// <summary>
        /// Rebuilds one entry per reward config row. A received tier takes precedence over the
        /// point test. Example with CurPoint 120: a tier needing 100 that is in CurHaveReceived is
        /// RECEIVED, one needing 100 that is not received is COMPLETE, and one needing 150 is
        /// UNDONE.
        /// </summary>
        private void UpdatePointList()
        {
            pointAwardList.Clear();
            var dic = SingleInstance<GrowthCourseRewardDefManager>.instance.data;
            foreach (var item in dic.Values)
            {
                var awardItem = new GrowthAwardItem();
                awardItem.modelId = item.m_id;
                if (CurHaveReceived.Contains(awardItem.modelId))
                {
                    awardItem.status = (int)GrwothItemStatus.RECEIVED;
                }
                else if (CurPoint >= item.m_point_seg)
                {
                    awardItem.status = (int)GrwothItemStatus.COMPLETE;
                }
                else
                {
                    awardItem.status = (int)GrwothItemStatus.UNDONE;

                }
                pointAwardList.Add(awardItem);
            }
        }
        //接收成长历程变化
        public void ReceiveGrowthCourseChange(GrowthCourseOneResponse msg)
        {
            // An unknown model id is ignored, but the point total is still updated and the tiers
            // are recomputed.
            int modelId = msg.growthCourse.modelId;
            if (dicGrowth.ContainsKey(modelId))
            {
                dicGrowth[modelId].alreadyNum = msg.growthCourse.alreadyNum;
                dicGrowth[modelId].status = msg.growthCourse.status;
            }

            CurPoint = msg.integral;
            UpdatePointList();
        }

        //红点
        public void CheckRedData()
        {
            // Returns before building anything while no tiers exist, so task red points are
            // skipped in that case too.
            if (pointAwardList == null||pointAwardList.Count==0)
            {
                return;
            }
            List<RedPointsDataManager.Red> list = new List<RedPointsDataManager.Red>();
            foreach (var item in pointAwardList)
            {
                if (item.status == (int) GrwothItemStatus.COMPLETE)
                {
                    // The red type is offset by the tier's model id, so each tier has its own
                    // type.
                    list.Add(new RedPointsDataManager.Red(RedType.SevenDaysPointAward + item.modelId));
                }
            }

            foreach (KeyValuePair<int, GrowthItem> vk in dicGrowth)
            {
                // A finished task counts only once its day has opened. One entry is added per such
                // task, keyed by the day, so a day with two finished tasks yields two entries of
                // the same type.
                if (vk.Value.status == (int)GrwothItemStatus.COMPLETE && vk.Value.growthDef.m_day<=CurOpenDay)
                {
                    var def= SingleInstance<GrowthCourseDefManager>.instance.GetDataByID(vk.Value.modelId);
                    list.Add(new RedPointsDataManager.Red(RedType.SevenDaysPractice + def.m_day));

                }
            }
            
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_SevenDays_Practice,list);
        }
        #endregion
    }
}
