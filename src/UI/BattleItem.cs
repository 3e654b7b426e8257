/*
 * Shows one battle or activity sign-up entry with a title, a live countdown and a click action.
 * UpdateContent stores a BattleSignInfo, picks a localized title by its battleSignType, rebinds
 * the button and starts a countdown toward info.endTime. When the countdown runs out, the item
 * sets the info's type to 2, hides itself and asks BattleManager to refresh its sign data. A click
 * goes to ClickItem, which opens a panel, asks for confirmation before a BattleManager request,
 * sends a world-question request, or passes an activity record's function string to SetFunction.
 * SetFunction splits that string through GetFunctionType into an action number and a parameter,
 * then opens a panel, walks to an NPC, changes map or opens an instance panel.
 */
using AI;
using DG.Tweening;
using Game;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.SingleInstance;


namespace UI
{

    public class BattleItem : MonoBehaviour
    {
        /// <summary>
        /// Handle of the running CountDown coroutine. UpdateContent stops it before starting
        /// another one, and CountDown sets it back to null when it finishes.
        /// </summary>
        Coroutine countdown;
        public Text textBattleName;
        public Text textBattleEndTime;
        public Button bntItem;

        private static Action countdownUpdate;

        /// <summary>
        /// Latest info passed to UpdateContent. The click listener and CountDown read this field
        /// when they run, so they act on the most recent info, not the one from when they were
        /// created.
        /// </summary>
        BattleSignInfo info;

        /// <summary>
        /// Integer form of the current info's battleSignType, refreshed on every UpdateContent
        /// call.
        /// </summary>
        public int type;
        void Awake()
        {
            // Every BattleItem instance adds its own handler here. The reply to the request sent
            // from ClickItem's QUESTION_WORLD branch therefore reaches each registered item.
            SingleInstance<GameEventManager>.Instance.AddEvent<WorldQuestionListResponse>(GameEventEnum.WorldQuestionListResponse, OnMessageWorldAnswer);
        }
       /// <summary>
       /// Copies the modelId of each question, in response order, and opens the answer panel with
       /// that list. An empty question list still opens the panel, with an empty list.
       /// </summary>
       private void OnMessageWorldAnswer(WorldQuestionListResponse obj)
       {
            List<int> ids = new List<int>();
            foreach (var  item in obj.question)
            {
                ids.Add(item.modelId);
            }
            UIManager.Instance.ShowUI("ui_world_answer_panel",ids);
       }
        void OnDisable()
        {
            // The countdown field keeps its stopped handle after this. The next UpdateContent
            // passes that handle to StopCoroutine and then starts a fresh countdown.
            StopAllCoroutines();
        }
        /// <summary>
        /// Stores the info first and then activates the object, because the countdown below starts
        /// only when the object is active. A battleSignType with no case leaves the previous title
        /// text unchanged.
        /// </summary>
        public void UpdateContent(BattleSignInfo _info)
        {
            type = (int)_info.battleSignType;
            info = _info;
            if (gameObject == null)
            {
                return;
            }
            gameObject.SetActive(true);
            // Clearing the listeners first keeps repeated UpdateContent calls from stacking
            // handlers, so one click runs ClickItem once.
            bntItem.onClick.RemoveAllListeners();
            bntItem.onClick.AddListener(() =>
            {
                ClickItem(info);
            });
            switch (_info.battleSignType)
            {
                case InhaulCableEnum.DESTINY_BATTLE_BUTTON:
                    {

                        textBattleName.text = Helper.GetLanguage(50010186);
                        break;
                    }
                case InhaulCableEnum.FLAG_BATTLE_BUTTON:
                    {
                        textBattleName.text = Helper.GetLanguage(50010187);
                        break;
                    }
                case InhaulCableEnum.FLAG_BATTLE_APPLY_BUTTON:
                    {
                        textBattleName.text = Helper.GetLanguage(50010216);
                        break;
                    }
                case InhaulCableEnum.GUILD_CHANNEL_APPLY_BUTTON:
                    {
                        textBattleName.text = Helper.GetLanguage(50010217);
                        break;
                    }
                case InhaulCableEnum.GUILD_CHANNEL_BUTTON:
                    {
                        textBattleName.text = Helper.GetLanguage(50010218);
                        break;
                    }
                case InhaulCableEnum.QUESTION_WORLD://乡试
                    {
                        textBattleName.text = Helper.GetLanguage(50010219);
                        break;
                    }
                case InhaulCableEnum.QUESTION_EXAM_METROPOLITAN://会试
                    {
                        textBattleName.text = Helper.GetLanguage(50010220);
                        break;
                    }
                case InhaulCableEnum.QUESTION_EXAM_IMPERIAL://殿试
                    {
                        textBattleName.text = Helper.GetLanguage(50010221);
                        break;
                    }
                case InhaulCableEnum.QIAN_KUN_LIAN://乾坤练
                {
                    textBattleName.text = Helper.GetLanguage(50010222);
                    break;
                }
                case InhaulCableEnum.ZHENG_TAO_TIAN_MO:
                {
                    textBattleName.text = Helper.GetLanguage(50010223);
                    break;
                }
                case InhaulCableEnum.WORSHIP_BUTTON:
                {
                    textBattleName.text = Helper.GetLanguage(60001297);
                    break;
                }
            }
            // StartCoroutine fails on an inactive object, so the countdown only starts when the
            // item is really visible in the hierarchy. Each call stops the coroutine in the
            // countdown field before starting a new one, so only one countdown writes the text.
            if (gameObject.activeInHierarchy)
            {
                if (countdown != null)
                {
                    StopCoroutine(countdown);
                }
                // endTime and UnixTimeMSec are both in milliseconds, and multiplying by 0.001
                // gives seconds. An endTime 90,000 ms ahead gives 90 s. An endTime already past
                // gives a duration of zero or less, so CountDown skips its loop and hides the item
                // at once.
                countdown = StartCoroutine(CountDown((info.endTime - TimeHelper.UnixTimeMSec()) * 0.001f));
            }
        }
        private void timer_click(object obj, System.EventArgs e)
        {

        }

        /// <summary>
        /// Works out the seconds left from the local clock in milliseconds. While time remains it
        /// shows the formatted value; otherwise it hides the item and removes the info from
        /// BattleManager.
        /// </summary>
        void CountDownEndTime(BattleSignInfo info)
        {
            float time = (info.endTime - GetTimeStamp(System.DateTime.Now)) * 0.001f;
            if (time > 0)
            {
                textBattleEndTime.text = TimeHelper.SecondToHour((int)time);
            }
            else
            {
                textBattleEndTime = null;
                this.gameObject.SetActive(false);
                BattleManager.instance.RemoveBattleSignInfo(info);
            }
        }
        public static long GetTimeStamp(System.DateTime time)
        {
            return ConvertDateTimeToInt(time);
        }
        public static long ConvertDateTimeToInt(System.DateTime time)
        {
            // The epoch is converted to local time so that subtracting it from a local DateTime
            // gives Unix time. Ticks are 100 ns units, so dividing by 10,000 yields milliseconds.
            System.DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            return (time.Ticks - epoch.Ticks) / 10000;
        }

        /// <summary>
        /// The checks are separate if statements, but each compares the same battleSignType, so at
        /// most one branch runs. Types with no branch do nothing.
        /// </summary>
        void ClickItem(BattleSignInfo info)
        {
            if (info.battleSignType == InhaulCableEnum.DESTINY_BATTLE_BUTTON)
            {
                UIManager.Instance.ShowUI("ui_battlefield_panel");
            }
            if (info.battleSignType == InhaulCableEnum.FLAG_BATTLE_APPLY_BUTTON)
            {
                UIManager.Instance.ShowUI("ui_battlefield_panel",1);
            }
            if (info.battleSignType == InhaulCableEnum.FLAG_BATTLE_BUTTON)
            {
                string tips = Helper.GetLanguage(50010224);
                // Only the confirm callback sends the enter request. The cancel callback is empty,
                // so declining just closes the dialog.
                UITipsPanel.DoSimple(tips, true, (b) =>
                {
                    BattleManager.instance.ReqEnterFlagBattle();
                }, () => { }, false,Helper.GetLanguage(60000065),Helper.GetLanguage(60000061));

            }
            if (info.battleSignType == InhaulCableEnum.GUILD_CHANNEL_APPLY_BUTTON)
            {
                // Same confirm-then-request pattern, here for the guild challenge application.
                UITipsPanel.DoSimple(Helper.GetLanguage(50010225), true, (b) =>
                {
                    BattleManager.instance.ReqGuildChallengeApply();
                }, () => { }, false,Helper.GetLanguage(60000062),Helper.GetLanguage(60000080));

            }
            if (info.battleSignType == InhaulCableEnum.GUILD_CHANNEL_BUTTON)
            {
                string tips = Helper.GetLanguage(50010215);
                UITipsPanel.DoSimple(tips, true, (b) =>
                {
                    BattleManager.instance.ReqEnterGuildBattle(4);
                }, () => { }, false,Helper.GetLanguage(60000065),Helper.GetLanguage(60000061));

            }
            if (info.battleSignType == InhaulCableEnum.QUESTION_WORLD)
            {
                var req = new WorldQuestionListRequest();
                TCPConnection.Instance.Send(MID.WorldQuestionListReq, req);
                // After sending the question-list request, the stored QUESTION_WORLD sign gets
                // type 2, the same value CountDown sets on expiry. A Close_Push event is then
                // raised for that sign type. Nothing changes if the dictionary has no such entry.
                if (BattleManager.instance.battleSignDic.ContainsKey(InhaulCableEnum.QUESTION_WORLD))
                {
                    var _info = BattleManager.instance.battleSignDic[InhaulCableEnum.QUESTION_WORLD];
                    _info.type = 2;
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push,
                        InhaulCableEnum.QUESTION_WORLD);
                }
            }
            if(info.battleSignType == InhaulCableEnum.QUESTION_EXAM_METROPOLITAN)
            {
                // Looks up the activity record and sends its function string through SetFunction.
                // The two branches below follow the same path.
                var data = SingleInstance<ActivityDefManager>.Instance.GetDataByID(1010);
                SetFunction(data.m_function);
            }
            if (info.battleSignType == InhaulCableEnum.QUESTION_EXAM_IMPERIAL)
            {
                var data = SingleInstance<ActivityDefManager>.Instance.GetDataByID(1011);
                SetFunction(data.m_function);
            }
            if (info.battleSignType == InhaulCableEnum.QIAN_KUN_LIAN)
            {
                var data = SingleInstance<ActivityDefManager>.Instance.GetDataByID(1028);
                SetFunction(data.m_function);
            }

            if (info.battleSignType == InhaulCableEnum.ZHENG_TAO_TIAN_MO)
            {
                var data = SingleInstance<ActivityDefManager>.Instance.GetDataByID(1029);
                // Unlike the branches above, this one skips SetFunction and passes the raw
                // function string and the team target straight to the detail panel.
                UIManager.Instance.ShowUI("ui_mapInstance_detail_panel", data.m_function, data.m_team_target);
            }

            if (info.battleSignType==InhaulCableEnum.WORSHIP_BUTTON)
            {
                // Sets the worship cable's type to 1 and raises two refresh events so their
                // listeners can update. If GetInhaulCable returns null, the click does nothing.
                var wb = BattleManager.instance.GetInhaulCable(InhaulCableEnum.WORSHIP_BUTTON);
                if (wb!=null)
                {
                    wb.type = 1;
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_Inhaul_Cable);
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Update_LaSuo_Push);
                }
            }
        }

        /// <summary>
        /// Example: "1,103013" gives action 1 with parameter "103013". Only the second comma field
        /// reaches the cases through parameter; case 3 reads the whole string itself.
        /// </summary>
        private void SetFunction(string function)
        {
            string parameter;
            int functionType = GetFunctionType(function, out parameter);
            switch (functionType)
            {
                case -1:
                    //默认不执行！
                    break;
                case 0:
                    string panelname;
                    string[] args;
                    // NPC.ParseUI splits parameter into a panel name and optional args. When args
                    // is non-null, the panel opens with those args and no special case applies.
                    NPC.ParseUI(parameter, out panelname, out args);
                    if (args != null)
                    {
                        UIManager.Instance.ShowUI(panelname, args);
                    }
                    else
                    {
                        // If the offer-reward task list exists, the activity panel closes and the
                        // first task starts automatically when there is one. An empty but non-null
                        // list returns without opening anything. A null list falls through to
                        // opening the panel.
                        if (panelname == "ui_offerTask_panel") //提交任务
                        {
                            List<Task> tasks = BaseManager<TasksManager>.instance.GetSubTasks(Sub_Task_Type.OFFERREWARD);
                            if (tasks != null)
                            {
                                if (tasks.Count > 0)
                                {
                                    //体验流程中 自动前往 独立界面要关掉
                                    UIManager.Instance.HideUI("ui_activity_panel", false);
                                    MainCharacterAIHelper.instance.AIRecoverNone(0);
                                    MainCharacterAIHelper.instance.AutoTaskOn(tasks[0].ConfigID);
                                }
                                return;
                            }
                        }
                        UIManager.Instance.ShowUI(panelname);
                    
                    }
                    break;
                case 1:
                    //导航寻路NPC 
                    if (SingleInstance<SceneManager>.instance.isImperialExamination)
                    {
                        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.ExamNPCNav);
                    }
                    else
                    {
                        int npcID;
                        // A non-numeric parameter does nothing.
                        if (int.TryParse(parameter, out npcID))
                        {
                            //体验流程中 自动前往 独立界面要关掉
                            UIManager.Instance.HideUI("ui_activity_panel", false);
                            // These two NPC IDs start the first sub-task of a matching type. They
                            // use the same return rules as the offer-task case, and a null task
                            // list falls through to the normal walk-to-NPC path.
                            if (npcID == 103013)//自动接践行
                            {
                                List<Task> tasks = BaseManager<TasksManager>.instance.GetSubTasks(Sub_Task_Type.HANGBANG);
                                if (tasks != null)
                                {
                                    if (tasks.Count > 0)
                                    {
                                        MainCharacterAIHelper.instance.AutoTaskOn(tasks[0].ConfigID);
                                    }
                                    return;
                                }
                            }
                            else if (npcID == 107001)//自动接公会
                            {
                                List<Task> tasks = BaseManager<TasksManager>.instance.GetSubTasks(Sub_Task_Type.GUILD);
                                if (tasks != null)
                                {
                                    if (tasks.Count > 0)
                                    {
                                        MainCharacterAIHelper.instance.AutoTaskOn(tasks[0].ConfigID);
                                    }
                                    return;
                                }
                            }

                            MainCharacterAIHelper.instance.AIRecoverNone(1);
                            // After reaching the NPC, the callback selects the NPC by config ID
                            // and opens the tip panel only if it is found.
                            MainCharacterAIHelper.instance.FindNpc(npcID, 3f, delegate
                            {
                                SingleInstance<GameGlobalData>.instance.SelectCharacter = BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcID);
                                if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
                                {
                                    UIManager.Instance.ShowUI("ui_npc_tip_panel", SingleInstance<GameGlobalData>.instance.SelectCharacter);
                                }
                            });
                        }
                    }
                    break;
                case 2:
                    int mapid;
                    // A non-numeric map ID does nothing.
                    if (int.TryParse(parameter, out mapid))
                    {
                        MainCharacterAIHelper.instance.AIRecoverNone(0);
                        SingleInstance<SceneManager>.Instance.RequestTransfertoMap(mapid);
                    }
                    break;
                case 3:
                    // Splits the full function string again and takes every field after the action
                    // number as an instance ID, so "3,501,502" gives [501, 502]. A non-numeric
                    // field makes int.Parse throw a FormatException.
                    var mapinstances = function.Split(',');
                    List<int> TargetInstanceId = new List<int>();
                    for (int i = 1; i < mapinstances.Length; i++)
                    {
                        TargetInstanceId.Add(int.Parse(mapinstances[i]));
                    }
                    foreach (var item in TargetInstanceId)
                    {
                        var data = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(item);
                        // The first instance whose m_type is 12 opens its own panel with that
                        // record and ends the method. If none matches, the whole ID list goes to
                        // the detail panel.
                        if (data.m_type == 12)//镇妖塔活动
                        {
                            UIManager.Instance.ShowUI("ui_mapInstance_skytower_panel", data);
                            return;
                        }
                    }
                    UIManager.Instance.ShowUI("ui_mapInstance_detail_panel",TargetInstanceId);
                    break;
                default:
                    break;

            }
        }
        /// <summary>
        /// 根据前往按钮的function字段 得到对应类型 
        /// -1不处理
        /// 0打开panle
        /// 1跑到NPC附近
        /// 2移动到mapid场景
        /// 3打开副本选择panle
        /// </summary>
        /// <param name="function">activity表的function字段</param>
        /// <param name="parameter">function对应调用的参数</param>  
        private int GetFunctionType(string function,out string parameter)
        {
            // Fewer than two fields, or a non-integer first field, logs a message and returns -1
            // with the whole string as parameter. "0" alone therefore gives -1, while "0,ui_x"
            // gives 0 with "ui_x". Fields after the second are ignored here.
            var agrs = function.Split(',');
            int key;
            if (agrs.Length < 2 || !int.TryParse(agrs[0],out key))
            {
                Debug.Log("activity.xlsx [前往按钮点击功能]字段配置错误!!!");
                parameter = function;
                return -1;
            }
            parameter = agrs[1];
            return key;
        }
        IEnumerator CountDown(float duration)
        {
            // timer grows by the frame's deltaTime after each yielded frame. The shown value
            // truncates both numbers before subtracting: with duration 90.7 and timer 0.5, it
            // shows 90 - 0 = 90 seconds.
            float timer = 0f;

            while (timer < duration)
            {
                textBattleEndTime.text = TimeHelper.SecondToHour((int)duration - (int)timer);
                yield return null;
                timer += Time.deltaTime;
            }
            // Type 2 marks the sign as finished before BattleManager refreshes its sign data.
            if (info != null)
            {
                info.type = 2;
            }
            this.gameObject.SetActive(false);
            BattleManager.instance.UpdateBattleSignInfoDic();//关掉后 刷新所有相关监控
            // Clears the handle so the next UpdateContent does not stop a coroutine that has
            // already ended.
            countdown = null;
        }
    }


}
