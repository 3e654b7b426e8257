/*
 * Drives a popup for a pushed exam question. Show starts a per-second countdown from the pushed
 * message and rebinds the action button to the activity definition for the id it receives, while
 * Awake sets up the close button and a default action for activity 1011. The action button passes
 * the definition's function string to SetFunction. SetFunction uses GetFunctionType to split that
 * string into a numeric type and a parameter, then opens a UI, walks to an NPC, teleports, or
 * opens a map-instance panel. The close button, the rebound action and the countdown reaching zero
 * all raise the same Close_Push event and hide the popup.
 */
using System.Collections;
using System.Collections.Generic;
using AI;
using Game;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using System;
using Random = UnityEngine.Random;

public class DSAnwerEntry : MonoBehaviour
{
    private GameObject close;
    private Text time;
    /// <summary>
    /// Handle of the running countdown, kept so Show can stop the previous countdown before
    /// starting a new one; otherwise two coroutines would write to the same label.
    /// </summary>
    private Coroutine timer;

    /// <summary>
    /// The button uses this activity only until Show replaces the handler with one bound to the id
    /// passed to Show.
    /// </summary>
    const int id = 1011;
    void Awake()
    {
        time = transform.Find("Time").GetComponent<Text>();
        close = transform.Find("BtnClose").gameObject;
        UIEventListener.Get(close).OnClick = go =>
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push,
                InhaulCableEnum.QUESTION_EXAM_IMPERIAL);
            gameObject.SetActive(false);
        };
        UIEventListener.Get(transform.Find("Button").gameObject).OnClick = go =>
        {
           var def = SingleInstance<ActivityDefManager>.Instance.GetDataByID(id);
            SetFunction(def.m_function);
        };
    }

    void Start()
    {
    }

    /// <summary>
    /// Counts down whole seconds from msg.countDown and shows minutes and seconds; for example, 125
    /// shows 02:05, then 02:04 a second later. A value of zero or less skips the loop and closes at
    /// once.
    /// </summary>
    IEnumerator CountDown(Text t, ExamQuestionPushResponse msg)
    {
        int time = msg.countDown;
        while (time > 0)
        {
            TimeSpan ts = new TimeSpan(0, 0, time);
            t.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            yield return new WaitForSeconds(1);
            --time;
        }

        // Reaching zero closes the popup the same way the close button does, raising Close_Push
        // first.
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push,
          InhaulCableEnum.QUESTION_EXAM_IMPERIAL);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The id parameter hides the constant field, so the handler built here uses the definition of
    /// the passed id, looked up once now and captured by the closure.
    /// </summary>
    public void Show(ExamQuestionPushResponse msg, int id)
    {
        if (timer != null)
        {
            StopCoroutine(timer);
        }

        var def = SingleInstance<ActivityDefManager>.Instance.GetDataByID(id);
       
        timer = StartCoroutine(CountDown(time, msg));
        // Replaces the handler set in Awake; unlike that handler, this one also hides the popup
        // and raises Close_Push after running the function.
        UIEventListener.Get(transform.Find("Button").gameObject).OnClick = go =>
        {
            SetFunction(def.m_function);
            this.gameObject.SetActive(false);
           
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push,
                InhaulCableEnum.QUESTION_EXAM_IMPERIAL);
        };
    }

    /// <summary>
    /// Runs the action described by a comma-separated function string; an unparsable string makes
    /// GetFunctionType return -1, with the whole string as the parameter.
    /// </summary>
    void SetFunction(string function)
    {
        string para = string.Empty;
        
        switch (GetFunctionType(function, out para))
        {
            //处理UI类型
            case (int) FunctionType.UI:

                string name;
                string[] p;
                NPC.ParseUI(para, out name, out p);
                if (p != null)
                    UIManager.Instance.ShowUI(name, p);
                else
                {
                    if (name == "ui_offerTask_panel") //悬赏任务直接进入任务
                    {
                        // Any non-null list ends the method, even an empty one, so the panel
                        // itself opens only when the manager returns null; with at least one task,
                        // the first task is auto-run instead.
                        var list = TasksManager.instance.GetSubTasks(Sub_Task_Type.OFFERREWARD);
                        if (list != null)
                        {
                            if (list.Count > 0)
                            {
                                UIManager.Instance.HideUI("ui_activity_panel");
                                MainCharacterAIHelper.instance.AIRecoverNone();
                                MainCharacterAIHelper.instance.AutoTaskOn(list[0].ConfigID);
                            }
                            return;
                        }
                    }

                    UIManager.Instance.ShowUI(name);
                }

                break;
            //NPC寻路
            case (int) FunctionType.NPC:

                int npcID;
                if (Int32.TryParse(para, out npcID))
                {
                    // The activity panel is hidden before any branch runs, so it closes even when
                    // a task list ends the method early.
                    UIManager.Instance.HideUI("ui_activity_panel");

                    if (npcID == 103013) //若是行会管理员 
                    {
                        // Same rule as the reward-task case: a non-null list returns early, and
                        // only a null list falls through to pathfinding.
                        var list = TasksManager.instance.GetSubTasks(Sub_Task_Type.HANGBANG);
                        if (list != null)
                        {
                            if (list.Count > 0)
                            {
                                MainCharacterAIHelper.instance.AutoTaskOn(list[0].ConfigID);
                            }
                            return;
                        }
                    }
                    else if (npcID == 107001) //若是行会领宠
                    {
                        var list = TasksManager.instance.GetSubTasks(Sub_Task_Type.GUILD);
                        if (list != null)
                        {
                            if (list.Count > 0)
                            {
                                MainCharacterAIHelper.instance.AutoTaskOn(list[0].ConfigID);
                            }
                            return;
                        }
                    }

                    MainCharacterAIHelper.instance.AIRecoverNone(1);
                    // When the walk ends, the callback looks the NPC up by config id, stores it as
                    // the selection and opens its tip panel only if the lookup returns an NPC.
                    MainCharacterAIHelper.instance.FindNpc(npcID, callBack: () =>
                    {
                        SingleInstance<GameGlobalData>.instance.SelectCharacter =
                            BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcID);
                        if (SingleInstance<GameGlobalData>.instance.SelectCharacter != null)
                        {
                            UIManager.Instance.ShowUI("ui_npc_tip_panel",
                                SingleInstance<GameGlobalData>.instance.SelectCharacter);
                        }
                    });
                }

                break;
            case (int) FunctionType.Teleport:

                int targetID;
                //地图id
                if (Int32.TryParse(para, out targetID))
                {
                    MainCharacterAIHelper.instance.AIRecoverNone();
                    SingleInstance<SceneManager>.Instance.RequestTransfertoMap(targetID);
                }

                break;
            case (int) FunctionType.MapInstance:
                // This case reads the full function string rather than the single parameter and
                // skips the first field, which is the type; if ids 101 and 102 follow the type,
                // idList becomes [101, 102]. int.Parse throws on any non-numeric field.
                string[] ids = function.Split(',');
                List<int> idList = new List<int>();
                for (int i = 1; i < ids.Length; i++)
                {
                    idList.Add(int.Parse(ids[i]));
                }

                // The first sky-tower instance in the list opens its own panel and ends the
                // method; if there is none, the detail panel receives every id.
                foreach (var mapinstanceId in idList) //如果是天空塔界面
                {
                    var mapInstanceDef =
                        SingleInstance<MapinstanceDefManager>.instance.GetDataByID(mapinstanceId);
                    if (mapInstanceDef.m_type == (int)MapInstanceType.Sky_Tower)
                    {
                        UIManager.Instance.ShowUI(
                            "ui_mapInstance_skytower_panel", mapInstanceDef);
                        return;
                    }
                }

                UIManager.Instance.ShowUI("ui_mapInstance_detail_panel", idList);
                break;
        }
    }

    /// <summary>
    /// Splits on commas and returns the leading integer as the type, with the second field as the
    /// parameter; for example, "3,7" gives 3 and "7", and any later fields are ignored here. Fewer
    /// than two fields or a non-numeric first field logs an error and returns -1.
    /// </summary>
    int GetFunctionType(string function, out string parameter)
    {
        string[] strArray = function.Split(',');
        int type;
        if (strArray.Length < 2 || !Int32.TryParse(strArray[0], out type))
        {
            Debug.Log("activity.xlsx [前往按钮点击功能]字段配置错误!!!");
            parameter = function;
            return -1;
        }

        parameter = strArray[1];
        return type;
    }
}
