/*
 * Runs the task list panel. It pulls main, branch, daily and weekly tasks from TasksManager
 * filtered by a state set, gives each list to its TaskMainItem section, and opens the first
 * non-empty section in that order. The chosen task is shown in the UITaskInfo pane through
 * OnSelect, which TaskSecondNode toggles also call. Task_Update events, subscribed in OnLoaded,
 * rebuild everything through UpdateTask, and the go and give-up buttons act on m_curTask.
 */
using System.Collections.Generic;
using AI;
using Game;
using ProtoBuf;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
public class UITaskPanel : UIBase
{
    [SerializeField]
    UITaskInfo m_Info;

    [SerializeField]
    GameObject m_giveUpButton;

    [SerializeField]
    GameObject rightAnchor;

    [SerializeField]
    GameObject noTaskAnchor;

    [SerializeField]
    TaskMainItem m_mainItem;

    [SerializeField]
    TaskMainItem m_branchItem;

    [SerializeField]
    TaskMainItem m_dailyItem;

    [SerializeField]
    TaskMainItem m_weekItem;

    /// <summary>
    /// The Get view lists received and completed tasks; the other view uses a one-element array
    /// holding Task_State's default value.
    /// </summary>
    Task_State[] m_getStates = new Task_State[] { Task_State.Received, Task_State.Completed };
    Task_State[] m_nohaveStates = new Task_State[1];
    ProtoMessage.Task_Type[] m_mainStates = new ProtoMessage.Task_Type[] { ProtoMessage.Task_Type.Main };
    ProtoMessage.Task_Type[] m_branchStates = new ProtoMessage.Task_Type[] { ProtoMessage.Task_Type.Feeder };
    ProtoMessage.Task_Type[] m_dailyStates = new ProtoMessage.Task_Type[] { ProtoMessage.Task_Type.Daily };
    ProtoMessage.Task_Type[] m_perimeterStates = new ProtoMessage.Task_Type[] { ProtoMessage.Task_Type.Perimeter };

	enum ShowType
    {
        Show_Get,
        Show_NoHave,
    }
    ShowType m_type;
    Task m_curTask;

    Task m_firstTask;
    public override void OnLoaded()
    {
        GameEventManager.instance.AddEvent(GameEventEnum.Task_Update, UpdateTask);
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        
    }

    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        // Every showing starts in the Get view.
        m_type = ShowType.Show_Get;
        UpdateTask();
    }

    public override void OnHide(UIBase _next_ui)
    {
        // The selection is dropped on hide, and the next OnShow picks a default again.
        m_curTask = null;
    }

    /// <summary>
    /// 选择一个节点
    /// </summary>
    /// <param name="task"></param>
    public void OnSelect(Task task)
    {
        this.m_curTask = task;
        m_Info.UpdateInfo(task);
    }

    void UpdateTask()
    {
        Task_State[] mStates;
        if (this.m_type == ShowType.Show_Get)
        {
            mStates = m_getStates;
        }
        else
        {
            mStates = m_nohaveStates;
        }

        // Main tasks are fetched without level limits; the other three use GetTasks, and all four
        // pass 1000 as the last argument.
        List<Task> mainTask = TasksManager.instance.GetNoLevelLimitTasks(mStates, m_mainStates, 1000);
        List<Task> branchTask = TasksManager.instance.GetTasks(mStates, m_branchStates, 1000);
        List<Task> dailyTask = TasksManager.instance.GetTasks(mStates, m_dailyStates, 1000);
        List<Task> weekTask = TasksManager.instance.GetTasks(mStates, m_perimeterStates, 1000);
        // The shared second-node list is cleared before the sections update, so the delayed
        // selection below sees only entries added after this point.
        TasksManager.instance.m_TaskSecondNodeList.Clear();
        m_mainItem.UpdateTask(mainTask);
        m_branchItem.UpdateTask(branchTask);
        m_dailyItem.UpdateTask(dailyTask);
        m_weekItem.UpdateTask(weekTask);
        //默认选择
        if (mainTask.Count > 0)
        {
            // The priority is main, branch, daily, then weekly, and only one section is opened. If
            // all four lists are empty, m_curTask keeps its earlier value.
            m_curTask = mainTask[0];
            m_mainItem.Open();
        }
        else if (branchTask.Count > 0)
        {
            m_curTask = branchTask[0];
            m_branchItem.Open();
        }
        else if (dailyTask.Count > 0)
        {
            m_curTask = dailyTask[0];
            m_dailyItem.Open();
        }
        else if (weekTask.Count > 0)
        {
            m_curTask = weekTask[0];
            m_weekItem.Open();
        }
        //刷新右边节点
        if (mainTask.Count == 0 && dailyTask.Count == 0 && weekTask.Count == 0 && branchTask.Count == 0)
        {
            rightAnchor.SetActive(false);
            noTaskAnchor.SetActive(true);
        }
        else
        {
            rightAnchor.SetActive(true);
            noTaskAnchor.SetActive(false);
        }
        if (m_curTask != null)
        {
            OnSelect(m_curTask);
            // After 0.25 seconds the first second node in the shared list is switched on, and its
            // listener calls OnSelect again.
            Helper.AddDelayAction(0.25f, () =>
            {
                if (TasksManager.instance.m_TaskSecondNodeList.Count > 0)
                {
                    TasksManager.instance.m_TaskSecondNodeList[0].OnSelected();
                }
            });
            m_Info.UpdateInfo(m_curTask);
        }
    }

    public void OnGetButton()
    {
        m_type = ShowType.Show_Get;
        UpdateTask();
        OnSelect(m_firstTask);
    }

    public void OnNoHaveButton()
    {
        // Switches to the other state filter and rebuilds every section.
        m_type = ShowType.Show_NoHave;
        UpdateTask();
        OnSelect(m_firstTask);

    }

    /// <summary>
    /// 前往按钮
    /// </summary>
    public void OnGoButton()
    {
        // With no selection, a move tip is posted instead.
        if (m_curTask == null)
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(8180166));
            return;
        }
        // Passes the task's ConfigID to MainCharacterAIHelper.AutoTaskOn, then closes the panel.
        MainCharacterAIHelper.instance.AutoTaskOn(m_curTask.ConfigID);
        OnClose();

    }

    /// <summary>
    /// 放弃
    /// </summary>
    public void OnGiveupButton()
    {
        if (null != m_curTask)
        {
            // The request is built inside the confirm callback, so it uses m_curTask as it is at
            // the moment of confirming.
            UI.UITipsPanel.DoSimple(Helper.GetLanguage(1350008), true, (bool b) =>
            {
                ReqTaskGiveUpMessage reqTaskGiveUpMessage = new ReqTaskGiveUpMessage();
                reqTaskGiveUpMessage.taskModelID = m_curTask.ConfigID;
                SingleInstance<Util.Network.TCPConnection>.instance.Send(reqTaskGiveUpMessage.msgID, reqTaskGiveUpMessage);
            });
        }
    }

    public void OnClose()
    {
        UIManager.Instance.HideUI("ui_task_panel");
    }
}
