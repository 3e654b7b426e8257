/*
 * Prompt for the exam activity that counts down a pushed number of seconds and then closes itself,
 * raising Close_Push keyed QUESTION_EXAM_METROPOLITAN. The same event fires from the close button.
 * The main button runs the activity's configured function string through SetFunction.
 * GetFunctionType splits that string into a numeric type and one parameter, and the switch opens a
 * UI, walks to an NPC, transfers to a map or opens map-instance panels. Awake binds the button to
 * activity 1010, and Show rebinds it to the activity id it is given. In the exam scene the NPC
 * branch raises ExamNPCNav, which ExaminationEntry handles by navigating to its current exam NPC.
 */
using System.Collections;
using System.Collections.Generic;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Game;

public class HSAnwerEntry : MonoBehaviour
{
    private GameObject close;

    private Text time;

    Coroutine timer;

    private void Awake()
    {
        time = transform.Find("Time").GetComponent<Text>();
        close = transform.Find("BtnClose").gameObject;

        UIEventListener.Get(close).OnClick = (GameObject go) =>
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.QUESTION_EXAM_METROPOLITAN);
            gameObject.SetActive(false);
        };
        // Default binding, looked up at click time, used until Show replaces it.
        UIEventListener.Get(transform.Find("Button").gameObject).OnClick = (GameObject go) =>
        {
            ActivityDef def = SingleInstance<ActivityDefManager>.Instance.GetDataByID(1010);
            SetFunction(def.m_function);
        };
    }

    void Start()
    {

    }

    IEnumerator CountDown(Text t, ExamQuestionPushResponse msg)
    {
        // countDown is in seconds, for example 125 shows "02:05" and ticks down to "00:01" before
        // the panel closes.
        int time = msg.countDown;
        while (time > 0)
        {
            System.TimeSpan ts = new System.TimeSpan(0, 0, time);
            t.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);

            yield return new WaitForSeconds(1.0f);
            time--;
        }
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.QUESTION_EXAM_METROPOLITAN);
        gameObject.SetActive(false);
    }

    public void Show(ExamQuestionPushResponse msg, int id)
    {
        // Stops the previous countdown so two coroutines don't race on the same label.
        if (timer != null)
            StopCoroutine(timer);

        ActivityDef def = SingleInstance<ActivityDefManager>.Instance.GetDataByID(id);

        // Passes the cached Time label, the field named time, not a value.
        timer = StartCoroutine(CountDown(time, msg));

        // Replaces the Awake handler; def is fetched once here, so later clicks use this
        // activity's function.
        UIEventListener.Get(transform.Find("Button").gameObject).OnClick = (GameObject go) =>
        {
            SetFunction(def.m_function);
        };
    }

    void SetFunction(string function)
    {
        string para;
        // A malformed config returns -1, which matches no case, so the click does nothing.
        switch (GetFunctionType(function, out para))
        {
            case 0://发布ui
                string panelname;
                string[] parms;
                Game.NPC.ParseUI(para, out panelname, out parms);
                // Panels with parsed parameters open directly; only the parameterless path has the
                // offer-task special case.
                if (parms != null)
                    UIManager.Instance.ShowUI(panelname, parms);
                else
                {
                    // If the sub-task list is not null, the panel is never opened: a non-empty
                    // list auto-runs its first task and an empty one does nothing. Only a null
                    // list falls through to ShowUI.
                    if (panelname == "ui_offerTask_panel")
                    {
                        List<Task> taskList = BaseManager<TasksManager>.instance.GetSubTasks(ProtoMessage.Sub_Task_Type.OFFERREWARD);
                        if (taskList != null)
                        {
                            if (taskList.Count > 0)
                            {
                                UIManager.Instance.HideUI("ui_activity_panel", false);
                                BaseManager<AI.MainCharacterAIHelper>.instance.AIRecoverNone(0);
                                BaseManager<AI.MainCharacterAIHelper>.instance.AutoTaskOn(taskList[0].ConfigID);
                            }
                            return;
                        }
                    }
                    UIManager.Instance.ShowUI(panelname);
                }
                break;
            case 1://npc
                // In the exam scene para is ignored, and the target NPC is decided by the listener
                // of ExamNPCNav.
                if(SingleInstance<SceneManager>.Instance.isImperialExamination)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.ExamNPCNav);
                }
                else
                {
                    int npcID;
                    // A non-numeric parameter leaves the click with no effect.
                    if (int.TryParse(para, out npcID))
                    {
                        UIManager.Instance.HideUI("ui_activity_panel", false);
                        // These two ids redirect to their sub-task lists with the same rule as the
                        // offer-task case: a non-null list returns, and only a null list falls
                        // through to walking to the NPC.
                        if (npcID == 103013)
                        {
                            List<Task> taskList = BaseManager<TasksManager>.instance.GetSubTasks(ProtoMessage.Sub_Task_Type.HANGBANG);
                            if (taskList != null)
                            {
                                if (taskList.Count > 0)
                                {
                                    BaseManager<AI.MainCharacterAIHelper>.instance.AutoTaskOn(taskList[0].ConfigID);
                                }
                                return;
                            }
                        }
                        else if (npcID == 107001)
                        {
                            List<Task> taskList = BaseManager<TasksManager>.instance.GetSubTasks(ProtoMessage.Sub_Task_Type.GUILD);
                            if (taskList != null)
                            {
                                if (taskList.Count > 0)
                                {
                                    BaseManager<AI.MainCharacterAIHelper>.instance.AutoTaskOn(taskList[0].ConfigID);
                                }
                                return;
                            }
                        }
                        BaseManager<AI.MainCharacterAIHelper>.instance.AIRecoverNone(1);
                        // Walks to the NPC, then selects it on arrival and opens its tip panel
                        // with the selected character.
                        BaseManager<AI.MainCharacterAIHelper>.instance.FindNpc(npcID, 3, () =>
                        {
                            SingleInstance<GameGlobalData>.instance.SelectCharacter = BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcID);
                            if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
                                UIManager.Instance.ShowUI("ui_npc_tip_panel", SingleInstance<GameGlobalData>.instance.SelectCharacter);
                        });
                    }
                }
                break;
            case 2:
                int mapId;
                if (int.TryParse(para, out mapId))
                {
                    BaseManager<AI.MainCharacterAIHelper>.instance.AIRecoverNone(0);
                    SingleInstance<SceneManager>.Instance.RequestTransfertoMap(mapId);
                }
                break;
            case 3:
                // Re-splits the whole function string, because GetFunctionType returns only the
                // second element. Example: "3,501,502" gives [501, 502]; a non-numeric entry makes
                // int.Parse throw.
                string[] activitys = function.Split(',');
                List<int> actList = new List<int>();

                for (int i = 1; i < activitys.Length; i++)
                {
                    actList.Add(int.Parse(activitys[i]));
                }
                foreach(int i in actList)
                {
                    MapinstanceDef MapDef = SingleInstance<MapinstanceDefManager>.instance.GetDataByID(i);
                    // The first listed instance with type 12 opens its own panel and stops. If
                    // there is none, the detail panel gets the whole list.
                    if (MapDef.m_type == 12)
                    {
                        UIManager.Instance.ShowUI("ui_mapInstance_skytower_panel", MapDef);
                        return;
                    }
                }
                UIManager.Instance.ShowUI("ui_mapInstance_detail_panel", actList);
                break;
        }
    }

    int GetFunctionType(string function, out string parameter)
    {
        string[] para = function.Split(',');
        int functionType;
        // Example: "1,103013" returns 1 with parameter "103013". A string with no comma, or a
        // non-numeric first part, returns -1 and gives back the whole string as the parameter.
        if (para.Length < 2 || !int.TryParse(para[0], out functionType))
        {
            Debug.Log("activity.xlsx [前往按钮点击功能]字段配置错误!!!");
            parameter = function;
            return -1;
        }
        parameter = para[1];
        return functionType;
    }
}
