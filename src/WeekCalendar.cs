/*
 * Builds a weekly schedule of limited-time activities, with one column per weekday, and marks
 * today's column. Enabling the component sends a heartbeat request and listens for the answer. The
 * first answer after each enable builds the schedule through Show and selects the day from the
 * server time. While nothing has been built yet, Show copies the configured windows, merging all
 * windows of activity 1025 into one. It then adds an item per window through SetItem, sizes the
 * scroll content, sorts each day by start time and writes the sorted entries onto the items with
 * ApplyItem. Clicking an item opens ActivityTips for its activity.
 */
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class WeekCalendar : MonoBehaviour
{
    Transform gridSelect;
    ScrollRect scroll;
    /// <summary>
    /// Set by the first heartbeat answer after enabling, so later heartbeats neither rebuild nor
    /// reselect; OnEnable clears it.
    /// </summary>
    bool isOpen;
    GameObject currentSelect;
    ActivityTips at;
    /// <summary>
    /// Pairs an activity definition with one of its time windows, one instance per schedule item.
    /// </summary>
    public class KindOfCalendar
    {
        public ActivityDef def;
        public ActivityData.LimitTime info;
        public KindOfCalendar(ActivityDef def, ActivityData.LimitTime info)
        {
            this.def = def;
            this.info = info;
        }
    }
    /// <summary>
    /// Keyed by weekday. sortDic holds the entries and sortObject the items in creation order. Both
    /// lists grow together in SetItem, so equal indices match until sortDic is sorted.
    /// </summary>
    Dictionary<int, List<KindOfCalendar>> sortDic = new Dictionary<int, List<KindOfCalendar>>();
    Dictionary<int, List<Transform>> sortObject = new Dictionary<int, List<Transform>>();
    void Awake()
    {
        gridSelect = UITools.RecursionSearch(transform, "GridSelect");
        scroll = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        at = UITools.RecursionSearch(transform.parent, "ActivityTips").GetComponent<ActivityTips>();
    }
    void OnEnable()
    {
        isOpen = false;
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<long>(GameEventEnum.HeartBeatResponse, OnTime);
        ProtoMessage.Login_HeartBeatRequest heart = new ProtoMessage.Login_HeartBeatRequest();
        Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send((int)heart.msgID, heart);
    }
    void OnDisable()
    {
        Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<long>(GameEventEnum.HeartBeatResponse, OnTime);
    }
    void OnTime(long time)
    {
        if (isOpen) return;
        isOpen = true;
        DateTime dt = UnixToDateTime(time);//得到DateTime日期；
        Show();

        SetSelect(dt);
    }

    void SetSelect(DateTime dt)
    {
        // Monday to Saturday keep their values 1 to 6 and Sunday becomes 7, so child week - 1 runs
        // from 0 for Monday to 6 for Sunday.
        int week = dt.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)dt.DayOfWeek;
        if (currentSelect != null) currentSelect.SetActive(false);
        currentSelect = gridSelect.GetChild(week - 1).gameObject;
        currentSelect.SetActive(true);
    }

    DateTime UnixToDateTime(long unixTimeStamp)
    {
        DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//当地时区：
        // The heartbeat value is added as milliseconds since the epoch.
        return dt.AddMilliseconds(unixTimeStamp);
    }

    void Show()
    {
        // The schedule is built only while sortDic is empty; otherwise Show skips straight to
        // reapplying the stored entries.
        if (sortDic.Count == 0)
        {
            Dictionary<int, List<ActivityData.LimitTimeData>> dic = Util.BaseManager<ActivityData>.Instance.GetLimitTimeDef();
            Dictionary<int, List<ActivityData.LimitTimeData>> limitActivity = new Dictionary<int, List<ActivityData.LimitTimeData>>();
            foreach (var item in dic)
            {
                limitActivity.Add(item.Key, new List<ActivityData.LimitTimeData>());
                foreach (ActivityData.LimitTimeData info in item.Value)
                {
                    //竞技场一天开始和结束时间不一样 处理数据 用最早的时间当开始时间
                    if (info.def.m_id == 1025)
                    {
                        ActivityData.LimitTimeData mergedData = new ActivityData.LimitTimeData();
                        mergedData.def = info.def;
                        mergedData.weeks = info.weeks;
                        mergedData.limitTimes = new List<ActivityData.LimitTime>();

                        ActivityData.LimitTime mergedTime;
                        mergedTime = new ActivityData.LimitTime();
                        // Starts from the first window, which must exist, and widens to the
                        // earliest start and the latest end. Windows 10:00-11:00 and 20:00-21:00
                        // become a single 10:00-21:00 item.
                        mergedTime.startTime = info.limitTimes[0].startTime;
                        mergedTime.endTime = info.limitTimes[0].endTime;

                        for (int i = 1; i < info.limitTimes.Count; i++)
                        {
                            if (mergedTime.startTime.Subtract(info.limitTimes[i].startTime).Ticks > 0)
                            {
                                mergedTime.startTime = info.limitTimes[i].startTime;
                            }
                            if (mergedTime.endTime.Subtract(info.limitTimes[i].endTime).Ticks < 0)
                            {
                                mergedTime.endTime = info.limitTimes[i].endTime;
                            }
                        }

                        foreach (ActivityData.LimitTime limit in info.limitTimes)
                        {
                            if (mergedTime.startTime.CompareTo(limit.startTime) > 0)
                            {
                                mergedTime.startTime = limit.startTime;
                            }
                            if (mergedTime.endTime.CompareTo(limit.endTime) < 0)
                            {
                                mergedTime.endTime = limit.endTime;
                            }
                        }

                        mergedData.limitTimes.Add(mergedTime);
                        limitActivity[item.Key].Add(mergedData);
                    }
                    else
                    {
                        limitActivity[item.Key].Add(info);
                    }
                }
            }

            float maxHeight = 0;
            float maxCellHeight = 0;
            foreach (var item in limitActivity)
            {
                int count = 0;
                // The dictionary key selects the weekday column, so key 1 uses content child 0.
                Transform gridWeek = scroll.content.GetChild(item.Key - 1);
                for (int i = 0; i < item.Value.Count; i++)
                {
                    ActivityData.LimitTimeData temp = item.Value[i];
                    for (int j = 0; j < temp.limitTimes.Count; j++)
                    {
                        // The child index is count, a running total over all earlier windows.
                        // With two activities of two windows each, the indices
                        // are 0, 1, 2, 3.
                        var it = UITools.InstantiateChild(count, gridWeek);
                        SetItem(it, temp.def, temp.limitTimes[j], item.Key);
                        count++;
                    }
                }

                //设置scrollView大小
                LayoutRebuilder.ForceRebuildLayoutImmediate(gridWeek.GetComponent<RectTransform>());
                // The forced rebuild above makes preferredHeight include the items just added in
                // this frame.
                float height = gridWeek.GetComponent<GridLayoutGroup>().preferredHeight;
                maxCellHeight = gridWeek.GetComponent<GridLayoutGroup>().cellSize.y + gridWeek.GetComponent<GridLayoutGroup>().spacing.y;
                maxHeight = height > maxHeight ? height : maxHeight;
            }
            // The height is the tallest column's preferred height minus four times the cell height
            // plus spacing of the last column measured. With 800, 100 and 20, that is 800 - 4 *
            // 120 = 320.
            scroll.content.sizeDelta = new Vector2(scroll.content.sizeDelta.x, maxHeight - maxCellHeight * 4);

            //sort
            foreach (var item in sortDic)
            {
                // Only the entry lists are sorted; the items stay in creation order and the loop
                // below rewrites them, so the first item of a day shows its earliest window.
                item.Value.Sort((x, y) =>
                {
                    return x.info.startTime.CompareTo(y.info.startTime);
                });
            }
        }

        foreach (var item in sortObject)
        {
            int i = 0;
            foreach (var calendar in item.Value)
            {
                ApplyItem(calendar, sortDic[item.Key][i].def, sortDic[item.Key][i].info);
                i++;
            }
        }
    }
    void SetItem(Transform item, ActivityDef def, ActivityData.LimitTime info, int day)
    {
        if (!sortDic.ContainsKey(day))
        {
            sortDic.Add(day, new List<KindOfCalendar>());
            sortObject.Add(day, new List<Transform>());
        }
        item.gameObject.SetActive(true);
        sortObject[day].Add(item);
        sortDic[day].Add(new KindOfCalendar(def, info));
    }
    void ApplyItem(Transform item, ActivityDef def, ActivityData.LimitTime info)
    {
        // The activity id is kept in the item name and parsed back on click to look up the
        // definition.
        item.name = def.m_id.ToString();
        item.Find("Title").GetComponent<Text>().text = def.m_name;
        // Hours and minutes are padded to two digits, so 9:05 to 10:30 reads 09:05-10:30.
        item.Find("Time").GetComponent<Text>().text = string.Format("{0:00}:{1:00}-{2:00}:{3:00}", info.startTime.Hours, info.startTime.Minutes, info.endTime.Hours, info.endTime.Minutes);
        item.gameObject.SetActive(true);
        UIEventListener.Get(item.Find("Bg").gameObject).OnClick = (go) =>
        {
            int id = int.Parse(item.name);
            ActivityDef a = Util.SingleInstance.SingleInstance<ActivityDefManager>.Instance.GetDataByID(id);
            at.gameObject.SetActive(true);
            at.Show(a, null, null);
        };
    }
}
