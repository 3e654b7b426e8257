/*
 * Drives one row of the mini task list. UpdateContent is the entry point. It stores the task and
 * either turns the row into a one-line tip for one of four special mini task types, each with its
 * own click action on the goto image, or fills the normal layout. The normal layout has a type
 * label, a title, progress text and an auto travel toggle. Both paths end by showing the fly boot
 * only when FlyBootUtils allows it, and by setting the row height: 60 for tips, 84 otherwise.
 * While the row is enabled, a function opening event redraws it from the stored task. A fly boot
 * click travels and then turns the toggle on.
 */
using System.Text;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Util;
using Util.SingleInstance;
using Game;
using AI;
using System;

namespace UI
{
    public class UIMiniTaskItem : MonoBehaviour
    {
        /// <summary>
        /// Set only on the normal path, from task.ConfigID; a tip row leaves the previous value in
        /// place.
        /// </summary>
        [HideInInspector]
        public int configId;
        /// <summary>
        /// Only read here: while false, a main line task turns imageHint on.
        /// </summary>
        [HideInInspector]
        public bool hasHintShow = false;
        [HideInInspector]
        public int weight;
        public GameObject targetScrollView;
        public Text textTaskTitle;
        public Text textTaskContent;
        public Text textTaskCircle;
        public Text textTip;
        public GameObject anchorTaskType;
        public Text textTaskType;
        public GameObject imageHint;
        public Toggle toggleAction;
        public Image buttonGoto;
        public Image buttonGotoPress;
        public Text textAdventure;
        public GameObject flyBoot;

        /// <summary>
        /// Definition of the last normal task shown; the fly boot check and its click both read it.
        /// </summary>
        TaskDef def;
        /// <summary>
        /// Task from the last UpdateContent call, or the manager's instance of it on the normal
        /// path; UpdateTask redraws from this.
        /// </summary>
        Task task;
        private void Start()
        {
            // Registered once in Start; UpdateContent never changes the fly boot's click handler.
            UIEventListener.Get(flyBoot).OnClick = OnClickFlyBoot;
        }
        private void OnEnable()
        {
            // Subscribed only while enabled, so a hidden row is not redrawn when a function opens.
            SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.OpenFunction, UpdateTask);
        }

        private void OnDisable()
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.OpenFunction, UpdateTask);
        }

        void UpdateTask()
        {
            // Before the first UpdateContent there is nothing to redraw.
            if (task == null)
            {
                return;
            }
            UpdateContent(task);
        }

        /// <summary>
        /// Puts the row into tip mode. It hides the normal texts and shows textTip. It also moves
        /// raycasts from the toggle graphic to the goto image, so the PointerClick trigger each tip
        /// branch adds afterwards receives the press.
        /// </summary>
        void DisableCommonContent()
        {
            anchorTaskType.gameObject.SetActive(false);

            textTaskTitle.gameObject.SetActive(false);
            textTaskContent.gameObject.SetActive(false);
            textTaskCircle.gameObject.SetActive(false);
            textAdventure.gameObject.SetActive(false);
            textTip.gameObject.SetActive(true);

            // A row that showed a normal task keeps that task's auto travel listener; it is
            // dropped, so the tip's click turning the toggle on starts nothing.
            toggleAction.onValueChanged.RemoveAllListeners();
            toggleAction.interactable = false;
            toggleAction.isOn = false;
            toggleAction.targetGraphic.raycastTarget = false;
            buttonGoto.raycastTarget = true;
        }
        public void UpdateContent(Task task)
        {
            this.task = task;
            // Normal rows keep 84; each tip branch lowers this to 60 before the size is applied at
            // the end.
            float height = 84f;
            // Any miniTaskType other than MAIN gets the forwarding triggers, including types that
            // fall through to the normal layout.
            if (task.miniTaskType != (int)MiniTaskType.MAIN)
            {
                // The goto button sits inside a scroll view, so press, release and drag are passed
                // on to targetScrollView; without this, dragging on the button would not scroll
                // the list. The pressed image is hidden again on release or drag. The entries of an
                // earlier call (a function opening refreshes the row) are dropped first, as the
                // toggle's listeners are below; else one touch would run every stacked handler.
                UIBase.RemoveEventTriggerListener(buttonGoto.gameObject);
                UIBase.AddEventTrigger(buttonGoto.gameObject, EventTriggerType.PointerDown, data =>
                {
                    // Pressing clears circleTaskId before any click action on the goto image runs.
                    BaseManager<TasksManager>.instance.circleTaskId = 0;
                    ExecuteEvents.Execute(targetScrollView, data, ExecuteEvents.pointerDownHandler);
                    buttonGotoPress.gameObject.SetActive(true);
                });
                UIBase.AddEventTrigger(buttonGoto.gameObject, EventTriggerType.PointerUp, data =>
                {
                    ExecuteEvents.Execute(targetScrollView, data, ExecuteEvents.pointerUpHandler);
                    buttonGotoPress.gameObject.SetActive(false);
                });
                UIBase.AddEventTrigger(buttonGoto.gameObject, EventTriggerType.Drag, data =>
                {
                    ExecuteEvents.Execute(targetScrollView, data, ExecuteEvents.dragHandler);
                    buttonGotoPress.gameObject.SetActive(false);
                });
            }
            //采集
            if (task.miniTaskType == (int)MiniTaskType.YouSuoTaskType)
            {
                DisableCommonContent();
                // The tip names the task given by m_nextID, not the current one. If that
                // definition is missing, textTip keeps its old text and no click trigger is added.
                var resDef = SingleInstance<TaskDefManager>.instance.GetDataByID(task.Info.m_nextID);
                if (resDef != null)
                {
                    string taskName = Helper.GetLanguage(resDef.m_name);
                    // MaxNumber fills {0} and the looked-up task name fills {1}; for example,
                    // MaxNumber 5 puts 5 into {0}.
                    string tips = string.Format(Helper.GetLanguage(11_000_001), task.MaxNumber, taskName);
                    textTip.text = tips;
                    // Clicking the gather tip sets the toggle to on. This has no effect on auto
                    // travel here, because DisableCommonContent clears the listener this method
                    // added in an earlier call.
                    UIBase.AddEventTrigger(buttonGoto.gameObject, EventTriggerType.PointerClick, data =>
                    {
                        toggleAction.isOn = true;
                        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010316));
                    });
                }
                height = 60f;
            }
            //师门
            else if (task.miniTaskType == (int)MiniTaskType.OFFER)
            {
                DisableCommonContent();
                textTip.text = Helper.GetLanguage(11_000_002);
                UIBase.AddEventTrigger(buttonGoto.gameObject, EventTriggerType.PointerClick, data =>
               {
                   toggleAction.isOn = true;
                   BaseManager<TasksManager>.instance.circleTaskId = 0;
                   BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone(1);
                   UIManager.Instance.ShowUI("ui_offerTask_panel");
               });
                height = 60f;
            }
            //行会
            else if (task.miniTaskType == (int)MiniTaskType.HUANGBANG)
            {
                DisableCommonContent();
                textTip.text = Helper.GetLanguage(11_000_003);
                // Walks to the fixed NPC. In the callback, SelectCharacter is set to the NPC found
                // by config id, which may be null, and the tip panel opens only when one was
                // found.
                UIBase.AddEventTrigger(buttonGoto.gameObject, EventTriggerType.PointerClick, data =>
               {
                   BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone(1);
                   int npcID = GameDefine.HUANGBANG_TASK_NPC_ID;
                   BaseManager<TasksManager>.instance.circleTaskId = 0;
                   toggleAction.isOn = true;
                   BaseManager<MainCharacterAIHelper>.instance.FindNpc(npcID, 3, () =>
                    {
                        SingleInstance<GameGlobalData>.instance.SelectCharacter = BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcID);
                        if(SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
                        {
                            UIManager.Instance.ShowUI("ui_npc_tip_panel");
                        }
                    });
               });
                height = 60f;
            }
            //猎妖
            else if (task.miniTaskType == (int)MiniTaskType.SHIMEN)
            {
                DisableCommonContent();
                textTip.text = Helper.GetLanguage(11_000_004);
                UIBase.AddEventTrigger(buttonGoto.gameObject, EventTriggerType.PointerClick, data =>
               {
                   toggleAction.isOn = true;
                   BaseManager<TasksManager>.instance.circleTaskId = 0;
                   int npcID = GameDefine.SHIMEN_TASK_NPC_ID;
                   // While auto running, auto fight is switched off and the walk to the NPC starts
                   // after AUTO_FIGHT_NOCONTROL_SEC_LATER plus 0.2 seconds. Otherwise the same
                   // walk and callback start at once.
                   if (MainCharacterAIHelper.isAutoRunning)
                   {
                       BaseManager<MainCharacterAIHelper>.instance.SetAutoFight(false);
                       Helper.AddDelayAction(GameDefine.AUTO_FIGHT_NOCONTROL_SEC_LATER + 0.2f, () =>
                       {
                           BaseManager<MainCharacterAIHelper>.instance.FindNpc(npcID, 3, () =>
                           {
                               SingleInstance<GameGlobalData>.instance.SelectCharacter = BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcID);
                               if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
                               {
                                   UIManager.Instance.ShowUI("ui_npc_tip_panel");
                               }
                           });
                       });
                   }
                   else
                   {
                       BaseManager<MainCharacterAIHelper>.instance.FindNpc(npcID, 3, () =>
                       {
                           SingleInstance<GameGlobalData>.instance.SelectCharacter = BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcID);
                           if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
                           {
                               UIManager.Instance.ShowUI("ui_npc_tip_panel");
                           }
                       });
                   }
               });
                height = 60f;
            }
            else
            {
                // A definition must exist for this config id, because its name and summary are
                // read below without a check.
                def = SingleInstance<TaskDefManager>.Instance.GetDataByID(task.ConfigID);
                StringBuilder sb = new StringBuilder();
                configId = task.ConfigID;
                // The main panel passes one Task object for every count refresh; the row keeps and
                // starts the manager's own task instead, which that refresh has already updated.
                this.task = task = BaseManager<TasksManager>.instance.GetTask(configId) ?? task;
                // Listeners from the previous task are removed before the toggle is reset to off.
                // The reset therefore runs no handler and starts no travel.
                toggleAction.onValueChanged.RemoveAllListeners();
                toggleAction.isOn = false;
                toggleAction.interactable = true;
                // A row that showed a mini task gets back what DisableCommonContent hid or moved.
                anchorTaskType.gameObject.SetActive(true);
                textTaskTitle.gameObject.SetActive(true);
                textTaskContent.gameObject.SetActive(true);
                textTaskCircle.gameObject.SetActive(true);
                textTip.gameObject.SetActive(false);
                toggleAction.targetGraphic.raycastTarget = true;
                buttonGoto.raycastTarget = false;
                // Turning the toggle on starts auto travel for this task. A team member who
                // follows and is not captain gets a tip instead. Turning it off does nothing here.
                toggleAction.onValueChanged.AddListener((state) =>
                {
                    if (toggleAction.isOn)
                    {
                        if (BaseManager<TeamInfoManager>.instance.GetFollowingState() && !BaseManager<TeamInfoManager>.instance.IsCaptain())
                        {
                            SingleInstance<GameEventManager>.instance.OnEvent(
                                    GameEventEnum.MoveTips,
                                    Helper.GetLanguage(1393009));
                            return;
                        }
                        BaseManager<MainCharacterAIHelper>.instance.AutoTaskOn(task.ConfigID);
                    }

                });
                sb.Clear();
                // Only Main, Feeder, Daily and Perimeter set the type label; any other type keeps
                // the label already on the row.
                switch (task.Type)
                {
                    case Task_Type.Main:
                        textTaskType.text = Helper.GetLanguage(801);
                        if (!hasHintShow)
                        {
                            imageHint.SetActive(true);
                        }
                        break;
                    case Task_Type.Feeder:
                        textTaskType.text = Helper.GetLanguage(802);
                        break;
                    case Task_Type.Daily:
                        {
                            if (task.SubType == Sub_Task_Type.OFFERREWARD)
                            {
                                textTaskType.text = Helper.GetLanguage(805);
                            }
                            else if (task.SubType == Sub_Task_Type.GUILD)
                            {
                                textTaskType.text = Helper.GetLanguage(806);
                            }
                            else if (task.SubType == Sub_Task_Type.SPY)
                            {
                                textTaskType.text = Helper.GetLanguage(812);
                            }
                            else if (task.SubType == Sub_Task_Type.TREASURE_TASK)
                            {
                                textTaskType.text = Helper.GetLanguage(813);
                            }
                            else if (task.SubType == Sub_Task_Type.JULING)
                            {
                                textTaskType.text = Helper.GetLanguage(803);
                                // The adventure text shows only while RewardTimes is above 0, e.g.
                                // 1 shows it and 0 hides it.
                                if (task.RewardTimes > 0)
                                {
                                    textAdventure.gameObject.SetActive(true);
                                }
                                else
                                {
                                    textAdventure.gameObject.SetActive(false);
                                }
                            }
                            else
                            {
                                textTaskType.text = Helper.GetLanguage(803);
                            }
                            break;
                        }
                    case Task_Type.Perimeter:
                        {
                            if (task.SubType == Sub_Task_Type.HANGBANG)
                            {
                                textTaskType.text = Helper.GetLanguage(807);
                            }
                            else
                            {
                                textTaskType.text = Helper.GetLanguage(804);
                            }
                        }
                        break;
                    default:
                        break;
                }
                // The title starts with the task name; circle progress, when added, is appended
                // right after it with nothing in between.
                sb.Append(Helper.GetLanguage(def.m_name));
                textTaskCircle.text = string.Empty;
                string contentText = string.Empty;
                // contentText becomes the coloured progress after the summary; Unreceived and
                // unlisted states leave it empty.
                switch (task.State)
                {
                    case Task_State.Unreceived:
                        contentText = string.Empty;
                        break;
                    case Task_State.Received:

                        if (task.TargetType == Task_Detai_Type.PLAYER_LEVEL_UP)
                        {
                            contentText = string.Empty;
                        }
                        else
                        {
                            // MaxNumber 0 shows fixed text 809 is not used for; otherwise Count 2
                            // and MaxNumber 5 fill format 809 as 2 and 5.
                            if (task.MaxNumber == 0)
                            {
                                contentText = Helper.GetLanguage(808);
                            }
                            else
                            {
                                contentText = string.Format(Helper.GetLanguage(809), task.Count.ToString(), task.MaxNumber.ToString());
                            }
                            // These sub types also get circle progress in the title, e.g.
                            // CircleCount 3 and m_run_num 10 fill format 809 as 3 and 10.
                            if (task.SubType == Sub_Task_Type.HANGBANG || 
                                task.SubType == Sub_Task_Type.CULTIVATION ||
                                task.SubType == Sub_Task_Type.GUILD || 
                                task.SubType == Sub_Task_Type.JULING ||
                                task.SubType == Sub_Task_Type.TREASURE_TASK||
                                task.SubType == Sub_Task_Type.SPY)
                            {
                                sb.AppendFormat(Helper.GetLanguage(809), task.CircleCount.ToString(),def.m_run_num.ToString());
                            }
                            break;
                        }
                        break;
                    case Task_State.Completed:
                        {
                            // Hand-in targets keep showing their count after completion; every
                            // other completed target shows fixed text 811.
                            if (task.TargetType == Task_Detai_Type.PLAYER_ITEM_HAND_IN)
                            {
                                contentText = string.Format(Helper.GetLanguage(809), task.Count.ToString(), task.MaxNumber.ToString());
                            }
                            else
                            {
                                contentText = Helper.GetLanguage(811);
                            }
                            // Completed rows add circle progress for fewer sub types than received
                            // rows: HANGBANG, CULTIVATION, GUILD and SPY, but not JULING or
                            // TREASURE_TASK.
                            if (task.SubType == Sub_Task_Type.HANGBANG || 
                                task.SubType == Sub_Task_Type.CULTIVATION ||
                                task.SubType == Sub_Task_Type.GUILD)
                            {
                                sb.AppendFormat(Helper.GetLanguage(809), task.CircleCount.ToString(), def.m_run_num.ToString());
                            }
                            if(task.SubType == Sub_Task_Type.SPY)
                            {
                                sb.AppendFormat(Helper.GetLanguage(809), task.CircleCount.ToString(), def.m_run_num.ToString());
                            }
                            break;
                        }
                    default:
                        break;
                }
                textTaskTitle.text = sb.ToString();
                // Level-up targets that are not completed show the summary alone. Every other case
                // appends " : " and the progress in a fixed colour, even when the progress is
                // empty. An Unreceived task, for example, shows the summary followed by an empty
                // coloured span.
                if (task.TargetType == Task_Detai_Type.PLAYER_LEVEL_UP && task.State != Task_State.Completed)
                {
                    textTaskContent.text = Helper.GetLanguage(def.m_taskDesSummary);
                }
                else
                {
                    textTaskContent.text = Helper.GetLanguage(def.m_taskDesSummary) + " : " +
                                           string.Format("<color=#F0DC50FF>{0}</color>", contentText);
                }
            }
            flyBoot.SetActive(SingleInstance<FlyBootUtils>.instance.IsAllowUsedFlyBoot(def, task));

            // Only the height changes; the width from the layout is kept.
            Vector2 sizeDelta = GetComponent<RectTransform>().sizeDelta;
            GetComponent<RectTransform>().sizeDelta = new Vector2(sizeDelta.x, height);
        }

        /// <summary>
        /// FlyAnywhere's callback turns the toggle on. On a normal row, that runs the toggle
        /// listener, which starts auto travel unless the follower check stops it.
        /// </summary>
        void OnClickFlyBoot(GameObject obj)
        {
            SingleInstance<FlyBootUtils>.instance.FlyAnywhere(def, task, ()=> 
            {
                toggleAction.isOn = true;
            });
        }
    }
}
