/*
 * Plays the game unattended from an on-screen panel. If the main panel is already up, StartAutoRun
 * clicks the quest tracker at once; otherwise it schedules timed clicks through login, role
 * selection and entering the game, and then sets isStartTask. After that, Update allows one action
 * per two seconds through clickTime: it follows guide highlights, clicks the last tracked quest,
 * dismisses known panels through AutoClosePanel, and stops once no task is left. Each click
 * resolves a path under uiRoot to a GameObject and sends pointer events to it through
 * ExecuteEvents.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ProtoMessage;
using UI;
using Util;
using Util.SingleInstance;
using Game;
using Util.Resources;

namespace Src
{
    public class AutoPlayGame : MonoBehaviour
    {
        /// <summary>
        /// Every UI path in this class is resolved against this root's transform, so it must be
        /// assigned before a run starts.
        /// </summary>
        public GameObject uiRoot;
        /// <summary>
        /// isStart is true while a run is active. isStartTask turns true only once the game has
        /// been entered, and only then does Update click quests.
        /// </summary>
        bool isStart;
        bool isStartTask;
        /// <summary>
        /// delayTime adds up the offsets of the scheduled login steps. CountTime grows on every
        /// frame of a run, is cleared in StartAutoRun, and is read by the timing button.
        /// </summary>
        float delayTime;
        float CountTime;

        List<GuideItem> guideItemList;

        void Awake()
        {
            guideItemList = new List<GuideItem>();
            // Whenever the talk panel is reported shown during a run, its button is clicked one
            // second later, apart from the Update loop and its two-second gap.
            GameEventManager.instance.AddEvent<bool>(GameEventEnum.Show_Talk, (value) =>
            {
                if (value && isStart)
                {
                    Util.Helper.AddTimerAction(1f, () =>
                    {
                        OnClickItem("UIPopupLayer/ui_talk_panel/Button");
                    });
                }
            });
            GameEventManager.instance.AddEvent(GameEventEnum.MainCharacterDead, OnCharacterDead);
        }

        private void OnCharacterDead()
        {
        }

        /// <summary>
        /// clickTime takes curTime at each click that is sent. Update stores Time.time in curTime
        /// and skips frames until two seconds have passed since the last click. Clicks fired from
        /// timers copy whatever curTime Update last stored.
        /// </summary>
        float clickTime;
        float curTime;

        /// <summary>
        /// Each known panel is tested on its own, so one call can click in several panels in the
        /// same frame. The shop gets two clicks, buy and then close.
        /// </summary>
        void AutoClosePanel()
        {
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_camera_exchange_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_camera_exchange_panel/#BtnOK");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_mapInstance_task_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_mapInstance_task_panel/BtnEnter");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_mapInstanceWin_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_mapInstanceWin_panel/Win_Panel/Button (1)");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_battlefield_mini_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_battlefield_mini_panel/BtnEnter");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_npc_tip_panel"))
            {
                // Clicks the second active child (index 1) under the tip panel's button anchor.
                // The indexed OnClickItem falls back to the last active child when there are
                // fewer.
                OnClickItem("UIPopupLayer/ui_npc_tip_panel/ButtonAnchor/CommonButton", 1);
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_pet_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_pet_panel/Close");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_friend_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_friend_panel/Root/Button_close");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_shop_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_shop_panel/GoodsPanel/ButtonBuy");
                OnClickItem("UIDefaultLayer/ui_shop_panel/Bg/Button_close");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_guild_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_guild_panel/Button_close");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_equip_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_equip_panel/Button_close");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_ranking_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_ranking_panel/Button_close");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_stronger_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_stronger_panel/Close");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_activity_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_activity_panel/Close");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_offerTask_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_offerTask_panel/Button_close");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_market_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_market_panel/Close");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_achievement_panel"))
            {
                OnClickItem("UIDefaultLayer/ui_achievement_panel/Close");
            }
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_secondary_panel"))
            {
                // Takes up to 1000 received tasks of any type and looks at the last one. If its
                // condition targets the secondary panel and its collect definition's m_type is not
                // 2, the panel is shown again with arguments 0, that type and that definition id.
                var tasks = BaseManager<TasksManager>.Instance.GetTasks(new Task_State[] { Task_State.Received }, new Task_Type[] { Task_Type.All_Task_Type }, 1000);
                if (tasks.Count > 0)
                {
                    var task = tasks[tasks.Count - 1];
                    if ((OpenUIEnum)task.ConditionsTarget == OpenUIEnum.Secondary_Panel)
                    {
                        CollectDef fightTaskCollectDef = SingleInstance<CollectDefManager>.instance.GetDataByID(task.Target);
                        if (fightTaskCollectDef.m_type != 2)
                        {
                            UIFrameWork.UIManager.Instance.ShowUI("ui_secondary_panel", new object[] { 0, fightTaskCollectDef.m_type, fightTaskCollectDef.m_id });
                        }
                    }
                }
            }
        }

        void UpdateTask()
        {
            var tasks = BaseManager<TasksManager>.Instance.GetTasks(new Task_State[] { Task_State.Received }, new Task_Type[] { Task_Type.Main }, 1000);

            Debug.Log("tasks ConfigID " + string.Join(" ", tasks.Select(task => task.ConfigID)));
        }

        /// <summary>
        /// Immediate-mode debug panel with a title label and buttons for start, stop and logging
        /// the elapsed count. The logged value is CountTime divided by 1000, formatted by
        /// TimeHelper.SecondToHour.
        /// </summary>
        void OnGUI()
        {
            GUI.Label(new Rect(50, 10, 200, 40), "自动开始游戏");
            if (GUI.Button(new Rect(50, 100, 200, 40), "开始"))
            {
                StartAutoRun();
            }
            if (GUI.Button(new Rect(300, 100, 200, 40), "停止"))
            {
                StopAutoRun();
            }
            if (GUI.Button(new Rect(550, 100, 200, 40), "获取计时"))
            {
                Debug.Log(TimeHelper.SecondToHour(CountTime/1000f));
            }
        }
        
        void Update()
        {
            if (isStart)
            {
                // Once quest tracking has begun, losing the main character, for example on logout,
                // ends the run instead of clicking into a scene that has no player.
                if (isStartTask && MainCharacterBase.instance==null)
                {
                    StopAutoRun();
                    return;
                }
                CountTime += Time.time;
                if (isStartTask)
                {
                    //任务点击间隔
                    curTime = Time.time;
                    // Example: a click at 10.0 s blocks the rest of this branch until Time.time
                    // reaches 12.0 s.
                    if (curTime-clickTime<2)
                    {
                        return;
                    }
                    // No action is taken while the loading or waiting-for-response panel is shown.
                    // clickTime is left as it was, so this check repeats on every frame.
                    if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_loading_panel")|| UIFrameWork.UIManager.Instance.IsShowPanel("ui_wait_response_panel"))
                    {
                        return;
                    }
                    // Collecting also pauses the loop until the character leaves the collect
                    // state.
                    if (MainCharacterBase.GetInstance().GetState() == CharacterStateType.COLLECT_STATE)
                    {
                        return;
                    }
                    //是否有遮挡
                    if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_dynamic_option_panel"))
                    {
                        // The equip prompt is clicked when its object is active. The announcement
                        // counts as visible when its CanvasGroup alpha is above zero rather than
                        // by its active flag, and it is closed through its Close button.
                        var equipItem = GetComponentByRoot("UIPopupLayer/ui_dynamic_option_panel/EquipShow");
                        if (equipItem!=null && equipItem.activeInHierarchy)
                        {
                            OnClickItem("UIPopupLayer/ui_dynamic_option_panel/EquipShow/Equip");
                        }
                        var learnItem = GetComponentByRoot("UIPopupLayer/ui_dynamic_option_panel/AnnounceInAdvance");
                        var group = learnItem.GetComponent<CanvasGroup>();
                        if (group!=null && group.alpha>0)
                        {
                            OnClickItem("UIPopupLayer/ui_dynamic_option_panel/AnnounceInAdvance/UI/Close");
                        }
                    }
                    //是否有新手指引
                    if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_wizard_panel")&& BaseManager<WizardInfoManager>.instance.isPlaying)
                    {
                        // While a guide step plays, only its highlighted target is clicked and the
                        // frame ends. Guide steps therefore come before quest clicks, panel
                        // closing and the finish check.
                        var wizardUI = (UIWizardPanel)UIFrameWork.UIManager.Instance.GetPanel("ui_wizard_panel");
                        var fx = wizardUI.GetSelectFx();
                        if (fx!=null && fx.activeInHierarchy)
                        {
                            OnClickItem(fx);
                        }
                        return;
                    }

                    // The quest tracker is clicked only while the character is not moving. Panel
                    // closing below runs on every frame that passes the throttle.
                    if (!MainCharacterBase.instance.IsMoving)
                    {
                        OnClickFindTask();
                    }
                    AutoClosePanel();
                    //任务做完自动关闭
                    if (GetCanTasks().Count == 0)
                    {
                        StopAutoRun();
                        GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(8180166));
                    }
                }
            }
        }

        /// <summary>
        /// Only clears the two flags. Timer actions already scheduled by StartAutoRun still fire,
        /// but with isStart false Update ignores the isStartTask they set.
        /// </summary>
        void StopAutoRun()
        {
            isStart = false;
            isStartTask = false;
        }

        /// <summary>
        /// Asks for at most one task in the unreceived, received or completed state. Callers only
        /// test for an empty result, which means nothing is left to do.
        /// </summary>
        List<Task> GetCanTasks()
        {
            return BaseManager<TasksManager>.Instance.GetTasks(new Task_State[] { Task_State.Unreceived, Task_State.Received, Task_State.Completed }, new Task_Type[] { Task_Type.All_Task_Type },1);
        }

        /// <summary>
        /// Refuses to start when no task is left and shows the same localized tip as the finish
        /// check in Update.
        /// </summary>
        void StartAutoRun()
        {
            if (GetCanTasks().Count==0)
            {
                StopAutoRun();
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(8180166));
                return;
            }
            CountTime = 0;
            delayTime = 0;
            isStart = true;
            isStartTask = false;
            GameDefine.START_WITH_NEW_PLAYER_GUIDE = false;

            //判断当前界面是否已进入游戏
            var mainUI = GetComponentByRoot("UIBackgroundLayer/ui_main_panel");
            // Already in game: the tracked quest is clicked right away and the login sequence is
            // skipped.
            if (mainUI!=null && mainUI.activeInHierarchy)
            {
                OnClickFindTask();
                isStartTask = true;
                return;
            }


            // Login sequence, with delayTime running 0, then 1, 3 and 8 seconds. The steps are:
            // enter the account name and log in, press start, pick the last role in the list and
            // enter, then click the quest and switch to task mode.
            Helper.AddTimerAction(delayTime = delayTime, () =>
            {
                GetComponentByRoot<InputField>("UIDefaultLayer/ui_login_panel/MainPanel/InputField_Account").text = "autoplayer";
                OnClickItem("UIDefaultLayer/ui_login_panel/MainPanel/Button_Login");
            });
            Helper.AddTimerAction(delayTime+=1, () =>
            {
                OnClickItem("UIDefaultLayer/ui_login_panel/SelectPanel/BtnStart");
            });
            Helper.AddTimerAction(delayTime+=2, () =>
            {
                //选择服务器
                OnClickLastItem("UIDefaultLayer/ui_create_character_panel/Left/HaveRoleList");
                //选择角色进入游戏
                OnClickItem("UIDefaultLayer/ui_create_character_panel/Right/enterorcreate");
            });
            Helper.AddTimerAction(delayTime+=5, () =>
            {
                OnClickFindTask();
                isStartTask = true;
            });
        }

        /// <summary>
        /// Scans the tracker's children from last to first and clicks the last active one whose
        /// name contains an underscore. Does nothing when the tracker is missing or hidden, or when
        /// no child qualifies.
        /// </summary>
        void OnClickFindTask()
        {
            var root = "UIBackgroundLayer/ui_main_panel/QuestAndTeam/QuestMini/Scroll View/Viewport/Content";
            var taskUI = GetComponentByRoot(root);
            if (taskUI == null || !taskUI.activeInHierarchy)
            {
                return;
            }

            int count = taskUI.transform.childCount;
            GameObject curTaskItem = null;
            for (int i = count - 1; i >= 0; i--)
            {
                GameObject taskObj = taskUI.transform.GetChild(i).gameObject;
                if (taskObj.activeSelf && taskObj.gameObject.name.Contains("_"))
                {
                    curTaskItem = taskObj;
                    break;
                }
            }
            if (curTaskItem == null)
            {
                return;
            }
            OnClickItem(curTaskItem);
        }

        /// <summary>
        /// Unlike the GameObject overload, this calls GetComponent on Find's result directly, so
        /// the path must exist or a NullReferenceException is thrown.
        /// </summary>
        T GetComponentByRoot<T>(string uiUri)
        {
            return uiRoot.transform.Find(uiUri).GetComponent<T>();
        }

        /// <summary>
        /// Returns null for a missing path instead of throwing, so the click helpers treat absent
        /// UI as nothing to do.
        /// </summary>
        GameObject GetComponentByRoot(string uiUri)
        {
            Transform tScale = uiRoot.transform.Find(uiUri);
            if (tScale!=null)
            {
                return tScale.gameObject;
            }
            return null;
        }

        /// <summary>
        /// Ignores null or inactive targets, so callers may pass lookup results unchecked. A click
        /// that is sent restarts the two-second throttle through clickTime.
        /// </summary>
        void OnClickItem(GameObject clickItem)
        {
            if (clickItem == null || !clickItem.activeInHierarchy)
            {
                return;
            }

            clickTime = curTime;
            // An EventTrigger with a PointerClick entry gets a click, and one without it gets a
            // down/up pair so handlers bound to those fire. Objects without an EventTrigger get a
            // click. Each event uses fresh PointerEventData on the current EventSystem.
            var trigger = clickItem.GetComponent<EventTrigger>();
            if (trigger!=null)
            {
                bool isHasClick = false;
                foreach (var evt in trigger.triggers)
                {
                    if (evt.eventID == EventTriggerType.PointerClick)
                    {
                        isHasClick = true;
                        break;
                    }
                }
                if (isHasClick)
                {
                    ExecuteEvents.Execute(clickItem, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                }
                else
                {
                    ExecuteEvents.Execute(clickItem, new PointerEventData(EventSystem.current), ExecuteEvents.pointerDownHandler);
                    ExecuteEvents.Execute(clickItem, new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);
                }
            }
            else
            {
                ExecuteEvents.Execute(clickItem, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            }
        }

        void OnClickItem(string uiUri)
        {
            var btn = GetComponentByRoot(uiUri);
            OnClickItem(btn);
        }

        /// <summary>
        /// Clicks the index-th active child, counting from zero, and falls back to the last active
        /// child when there are fewer. Example with index 1: active A, B, C gives B. With only A
        /// active the loop ends holding A and the counter at 1, so A is clicked.
        /// </summary>
        void OnClickItem(string uiUri,int index)
        {
            var btn = GetComponentByRoot(uiUri);
            if (btn == null)
            {
                return;
            }

            int count = btn.transform.childCount;
            GameObject curTaskItem = null;
            int check_index = 0;
            for (int i = 0; i < count; i++)
            {
                GameObject taskObj = btn.transform.GetChild(i).gameObject;
                if (taskObj.activeSelf)
                {
                    curTaskItem = taskObj;
                    if (check_index == index)
                    {
                        break;
                    }
                    check_index++;
                }
            }
            if (curTaskItem == null)
            {
                return;
            }
            OnClickItem(curTaskItem);
        }
        
        /// <summary>
        /// Clicks the last active child, such as the last role in the list, skipping inactive
        /// children.
        /// </summary>
        void OnClickLastItem(string uiUri)
        {
            var btn = GetComponentByRoot(uiUri);
            if (btn == null)
            {
                return;
            }
            int count = btn.transform.childCount;
            GameObject curTaskItem = null;
            for (int i = count-1; i >=0; i--)
            {
                GameObject taskObj = btn.transform.GetChild(i).gameObject;
                if (taskObj.activeSelf)
                {
                    curTaskItem = taskObj;
                    break;
                }
            }
            if (curTaskItem == null)
            {
                return;
            }
            OnClickItem(curTaskItem);
        }
    }
}
