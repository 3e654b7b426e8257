/*
 * Builds the task page: activity dates, current level and one row per task from XianWuManager's
 * task list. Refresh runs on every enable and sorts that shared list in place. It reuses existing
 * rows and clones the hidden template when more are needed, hides tasks whose level exceeds the
 * character's, and shows at most ten task rows. The mTalk prompt appears only when showCount ends
 * at zero.
 */
using DG.Tweening;
using Game;
using System;
using System.Collections.Generic;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;

// 任务页面
public class XianWuTask : MonoBehaviour
{
    // 结束时间
    [SerializeField]
    private Text mTime;

    // 当前等级
    [SerializeField]
    private Text mLevel;

    // 背景
    [SerializeField]
    private Image mScrollView;

    // 内容
    [SerializeField]
    private GameObject mContent;

    // 任务行
    [SerializeField]
    private XianWuTaskRow mRow;

    // 聊天
    [SerializeField]
    private GameObject mTalk;

    public void InitUI()
    {


    }

    void Awake()
    {
        this.InitUI();
        // Instantiate copies the active state, so clones of this hidden template start inactive
        // until a task is assigned.
        this.mRow.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        this.Refresh();
    }

    public void Refresh()
    {
        ProtoMessage.XianwuTokenListResponse data = XianWuManager.Instance.data;

        DateTime start = UITools.UnixToDateTime(data.startTime, 0);
        DateTime end = UITools.UnixToDateTime(data.endTime, 0);
        this.mTime.text = Helper.GetLanguage(60000010) + start.ToString("yyyy-MM-dd") + Helper.GetLanguage(50010529) + end.ToString("yyyy-MM-dd");
        this.mLevel.text = Helper.GetLanguage(60000052) + ":" + XianWuManager.Instance.data.level;
        List<XianwuTaskData> taskList = XianWuManager.Instance.taskList;
        int childCount = this.mContent.transform.childCount;
        // Sorting changes the manager's own list and uses the default comparer of XianwuTaskData.
        taskList.Sort();

        GameObject currItem = null;
        MainCharacterInfo mInfo = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;

        int maxCount;
        // The loop covers whichever is larger, tasks or existing rows, so leftover rows are
        // visited and hidden. For example, 12 tasks with 5 rows clones 7 new ones.
        if (taskList.Count > childCount)
        {
            maxCount = taskList.Count;
        }
        else
        {
            maxCount = childCount;
        }
        
        int showCount = 0;
        for (int i=0; i< maxCount; i++)
        {
            

            if (i < childCount)
            {
                currItem = mContent.transform.GetChild(i).gameObject;
            }
            else
            {
                currItem = Instantiate(mRow).gameObject;
                // SetParent keeps world scale by default, so localScale is reset to one after
                // parenting.
                currItem.transform.SetParent(mContent.transform);
                currItem.transform.localScale = Vector3.one;
                currItem.transform.position = Vector3.zero;
            }

            if (i > taskList.Count)
            {
                currItem.SetActive(false);
            }
            else
            {

                // 如果当前等级不够
                if (i < taskList.Count)
                {
                    // Tasks above the character's level are hidden without counting toward the
                    // limit of ten.
                    if (taskList[i].level > mInfo.Level)
                    {
                        currItem.SetActive(false);
                        continue;
                    }
                }

                // 最多显示10个
                if (showCount >= 10)
                {
                    currItem.SetActive(false);
                    continue;
                }

                XianWuTaskRow xianwuTaskRow = currItem.GetComponent<XianWuTaskRow>();
                xianwuTaskRow.gameObject.SetActive(true);

                // A row at index taskList.Count has no task, so it is switched back off here after
                // being activated.
                if (i >= taskList.Count)
                {
                    currItem.SetActive(false);
                    continue;
                }
                xianwuTaskRow.Refresh(taskList[i]);   
            }
            
            showCount++;
        }

        // 没数据进入提示
        if (showCount == 0)
        {
            mTalk.gameObject.SetActive(true);
        }
        else
        {
            mTalk.gameObject.SetActive(false);
        }
    }
}
