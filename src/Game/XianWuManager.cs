/*
 * Keeps the client copy of a token task and reward progression. data holds the latest
 * XianwuTokenListResponse, and taskList merges server task records with the XianwutokentaskDef
 * table. The list form of UpdateTaskData rebuilds taskList and fills the static fields. The
 * single-task form only refreshes status and count on an existing entry, so the list form must run
 * first. The reward helpers read data's level, isAdvanced and claimed lists to decide whether a
 * level is claimed or claimable. CheckRed turns that into a red-point entry and is the only helper
 * that returns early when data is null.
 */
using System;
using System.Collections.Generic;
using Util;
using Util.SingleInstance;
using ProtoMessage;
using UIFrameWork;
using Util.Resources;
using Util.DebugTools;

namespace Game
{
    /// <summary>
    /// 仙途任务数据
    /// </summary>
    public class XianwuTaskData : IComparable<XianwuTaskData>
    {
        /// <summary>
        /// 任务id
        /// </summary>
        public int modelId;
        /// <summary>
        /// 任务状态0未满足1满足2完成
        /// </summary>
        public int status;
        /// <summary>
        /// 已完成数量
        /// </summary>
        public int alreadyNum;
        /// <summary>
        /// 任务完成获得经验
        /// </summary>
        public int exp;
        /// <summary>
        /// 任务类型1:等级,12:指定功能
        /// </summary>
        public int type;
        /// <summary>
        /// 任务名
        /// </summary>
        public string name;
        /// <summary>
        /// 等级
        /// </summary>
        public int level;
        /// <summary>
        /// 完成次数
        /// </summary>
        public int numMax;
        /// <summary>
        /// 功能模块ui
        /// </summary>
        public string functionUI;

        /// <summary>
        /// Sorts by status in ascending order by subtraction, so statuses 0, 1 and 2 come out as
        /// unmet, then met, then completed. For example, status 2 against status 0 gives 2, which
        /// places this entry after the other.
        /// </summary>
        public int CompareTo(XianwuTaskData other)
        {
            return this.status - other.status;
        }
    }
    public class XianWuManager : BaseManager<XianWuManager>
    {
        public XianwuTokenListResponse data;
        public List<XianwuTaskData> taskList = new List<XianwuTaskData>();

        public void UpdateTaskData(List<XianwuTokenTask> data)
        {
            // Clearing first drops any task that is missing from the new server list.
            taskList.Clear();
            foreach (XianwuTokenTask task in data)
            {
                XianwuTaskData taskData = new XianwuTaskData();
                taskData.modelId = task.modelId;
                taskData.status = task.status;
                taskData.alreadyNum = task.alreadyNum;
                // Only tasks sent by the server enter the list, and definitions without a matching
                // task are passed over in the merge below.
                taskList.Add(taskData);
            }

            Dictionary<int, XianwutokentaskDef> morTaskList = XianwutokentaskDefManager.Instance.data;
            foreach (KeyValuePair<int, XianwutokentaskDef> item in morTaskList)
            {
                // m_condition must have at least three comma-separated parts, read as type, count
                // and level. For example, "12,3,0" gives type 12 and numMax 3.
                string[] arrStr = item.Value.m_condition.Split(',');
                int taskId = item.Value.m_id;
                int type = 0;
                int num = 0;
                int level = 0;

                // TryParse leaves 0 for a part that is not an integer, so a bad field yields 0
                // instead of an error.
                int.TryParse(arrStr[0], out type);
                int.TryParse(arrStr[1], out num);
                int.TryParse(arrStr[2], out level);

                // The break stops at the first task with this modelId, so if a modelId appears
                // twice, the later entry gets no definition data.
                foreach (XianwuTaskData task in taskList)
                {
                    if (task.modelId == taskId)
                    {
                        task.exp = item.Value.m_exp;
                        task.name = item.Value.m_name;
                        // type takes the first condition value and level takes m_level from the
                        // definition, as assigned here.
                        task.type = type;
                        task.level = item.Value.m_level;
                        task.numMax = num;
                        task.functionUI = item.Value.m_function;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes only an entry that already exists, and a modelId that is not in taskList is
        /// ignored rather than added.
        /// </summary>
        public void UpdateTaskData(XianwuTokenTask data)
        {
            foreach (XianwuTaskData task in taskList)
            {
                if (task.modelId == data.modelId)
                {
                    task.status = data.status;
                    task.alreadyNum = data.alreadyNum;
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the highest m_receive_level in the reward table, then prefers the definition at
        /// that level whose m_number equals data.num.
        /// </summary>
        public XianwutokenrewardDef GetMaxLevelRewardDef()
        {
            Dictionary<int, XianwutokenrewardDef> data = XianwutokenrewardDefManager.Instance.data;

            //找到最大等级
            int maxLevel = 0;
            foreach (KeyValuePair<int, XianwutokenrewardDef> item in data)
            {
                if (maxLevel < item.Value.m_receive_level)
                {
                    maxLevel = item.Value.m_receive_level;
                }
            }

            // The fallback is the entry keyed by maxLevel. With an empty table maxLevel stays 0,
            // so key 0 is looked up.
            XianwutokenrewardDef def = data[maxLevel];
            foreach (KeyValuePair<int, XianwutokenrewardDef> item in data)
            {
                // If several entries match, the last one in iteration order wins. For example,
                // with two level-20 entries numbered 1 and 2 and data.num 2, the second is
                // returned.
                if (item.Value.m_number == BaseManager<XianWuManager>.instance.data.num && item.Value.m_receive_level == maxLevel)
                {
                    def = item.Value;
                }
            }
            return def;
        }

        /// <summary>
        /// Returns the first definition whose m_level equals level, or null when none does.
        /// </summary>
        public XianwutokenexpDef GetExpDef(int level)
        {
            Dictionary<int, XianwutokenexpDef> data = XianwutokenexpDefManager.Instance.data;
            foreach (KeyValuePair<int, XianwutokenexpDef> item in data)
            {
                if (item.Value.m_level == level)
                    return item.Value;
            }
            return null;
        }


        /// <summary>
        /// 此物品是否已经领取
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public bool IsAlreadyItem(int level, bool isAdvanced)
        {
            if (isAdvanced)
            {
                return data.advancedRewardsList.Contains(level);
            }
            else
            {
                return data.ordinaryRewardsList.Contains(level);
            }
        }

        /// <summary>
        /// 显示仙途领取的东西
        /// </summary>
        /// <param name="q"></param>
        public void ShowPanel(XianwuTokenReceiveRequest q)
        {
        }

        //是否可以领取
        public bool IsGetItem(int level, bool isAdvanced)
        {
            // A level above the current data.level is never claimable, whichever list applies.
            if (level > data.level)
                return false;
            if (isAdvanced)
            {
                // An advanced reward also needs data.isAdvanced. For example, level 5 with
                // data.level 8 and nothing claimed still returns false if isAdvanced is false.
                return !data.advancedRewardsList.Contains(level) && data.isAdvanced;
            }
            else
            {
                return !data.ordinaryRewardsList.Contains(level);
            }
        }
        public bool CheckRed()
        {
            if (data == null)
            {
                return false;
            }
            // When isBuffer is set, it returns before touching RedPointsDataManager, so any
            // existing XianWu red data is left as it is.
            if (data.isBuffer)
            {
                return false;
            }
            int level = data.level;
            bool res = false;
            // Walks levels 1 to data.level and stops at the first unclaimed reward. At level 0 the
            // loop does not run and res stays false.
            for (int i = 1; i <= level; i++)
            {
                // The advanced list is checked only when isAdvanced is set, and the ordinary list
                // is checked when that gave false. Example: at level 3 with only advanced level 1
                // and ordinary level 1 claimed, i=1 gives false and i=2 gives true.
                if (data.isAdvanced)
                {
                    res = !data.advancedRewardsList.Contains(i);
                }
                if (!res)
                {
                    res = !data.ordinaryRewardsList.Contains(i);
                }
                if (res)
                {
                    break;
                }
            }
            if (res)
            {
                // Each positive result passes a new single-entry list to AddData.
                List<RedPointsDataManager.Red> reds = new List<RedPointsDataManager.Red>();
                reds.Add(new RedPointsDataManager.Red(RedType.XianWu, ""));
                BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.XianWu, reds);
            }
            else if (BaseManager<RedPointsDataManager>.Instance.RedData.ContainsKey(TrackPointType.XianWu))
            {
                // Empties the existing list in place; the key stays in RedData.
                BaseManager<RedPointsDataManager>.Instance.RedData[TrackPointType.XianWu].Clear();
            }
            return res;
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
    }
}
