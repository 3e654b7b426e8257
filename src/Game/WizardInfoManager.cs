/*
 * Builds tables of beginner-guide steps from config, grouped by trigger kind (level, task
 * accepted, talk, map entered, panel opened, task finished, special event) and trigger value, then
 * plays them when game events fire. Init loads the tables and, unless GAME_WITHOUT_WIZARD is set,
 * subscribes handlers that each call a Check method. A Check method finds the group for the
 * trigger value and enqueues it if its first major step is new both to the server record and to
 * this session. CheckQueue plays one group at a time and only after hasEnterGame is set.
 * RequestRecordGuideStep reports a finished step and clears isPlaying; ReceiveIdList replaces the
 * server record and resumes the queue.
 */
using DG.Tweening;
using ProtoBuf;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using ProtoMessage;
using Debug = UnityEngine.Debug;
using Util;
using Util.SingleInstance;
using Util.Network;
using Game;

namespace Game {
public class WizardInfoManager : BaseManager<WizardInfoManager> {
    private Dictionary<int, GuideItemGroup> dicMapEnterGuide; //钥：进入地图
    private Dictionary<int, GuideItemGroup> dicTaskGuide; //钥：任务状态 ，已经接了就可以完成
    private Dictionary<int, GuideItemGroup> dicLevelupGuide; //钥：角色等级
    private Dictionary<string, GuideItemGroup> dicPanelOpenGuide; //钥：页面名称
    private Dictionary<int, GuideItemGroup> dicTalkGuide; //钥：对话ID
    private Dictionary<int, GuideItemGroup> dicTaskOverGuide; //任务结束
    private Dictionary<int, GuideItemGroup> dicSpecialGuide; // 特殊新手引导
    /// <summary>
    /// Set by CheckQueue when a group starts and cleared by RequestRecordGuideStep; while true,
    /// CheckQueue returns at once, so new triggers wait in the queue.
    /// </summary>
    public bool isPlaying;

    /// <summary>
    /// Set from outside this class; until it is true, CheckQueue starts nothing and enqueued groups
    /// stay waiting.
    /// </summary>
    public bool hasEnterGame;

    /// <summary>
    /// Comma-split config value; entries are not trimmed, so spaces in the config stay part of each
    /// name.
    /// </summary>
    public string[] WaitingPanels { get; private set; }

    /// <summary>
    /// Major step ids the server reports as recorded; ReceiveIdList replaces the whole set.
    /// </summary>
    private HashSet<int> setHasPlayedId = new HashSet<int>(); //当前以完成步骤
    public HashSet<int> setLocalPlayedId = new HashSet<int>();

    //setLocalPlayedId 只用于本次登录 缓存上次用没用传给服务器 服务器会存记录
    private Queue<GuideItemGroup> currentActiveList; //当前激活列表
    public override void Dispose() {
    }

    public override void Free() {
    }

    /// <summary>
    /// The dictionaries and queue must exist before InitWithConfig fills them and before any
    /// handler can fire.
    /// </summary>
    public override void Init() {
        dicMapEnterGuide = new Dictionary<int, GuideItemGroup>();
        dicTaskGuide = new Dictionary<int, GuideItemGroup>();
        dicLevelupGuide = new Dictionary<int, GuideItemGroup>();
        dicPanelOpenGuide = new Dictionary<string, GuideItemGroup>();
        dicTalkGuide = new Dictionary<int, GuideItemGroup>();
        dicTaskOverGuide = new Dictionary<int, GuideItemGroup>();
        dicSpecialGuide = new Dictionary<int, GuideItemGroup>();
        currentActiveList = new Queue<GuideItemGroup>();

        GlobalDef globalDef = SingleInstance<GlobalDefManager>.instance.GetDataByID((int)GlobalConstDef.新手引导面板);
        WaitingPanels = globalDef.m_value.Split(','); //等待页面队列
        InitWithConfig();
        // When the flag is set, no handlers are registered, so guides start only through direct
        // calls to the public Check methods.
        if (!GameDefine.GAME_WITHOUT_WIZARD) {
            SingleInstance<GameEventManager>.instance.AddEvent<List<TaskRecord>>(GameEventEnum.Task_Add, OnTaskAdd);
            SingleInstance<GameEventManager>.instance.AddEvent<int>(GameEventEnum.NPCTalkStart, OnTalkStart);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.MainCharacterLevelUp, OnMainCharacterLevelup);
            //页面打开
            SingleInstance<GameEventManager>.instance.AddEvent<string>(GameEventEnum.UIPanel_Open, OnUIPanelOpen);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.MainCharacterMapEnter, OnMapEnter);
            SingleInstance<GameEventManager>.instance.AddEvent<int>(GameEventEnum.Task_Over, OnTaskOver);
            SingleInstance<GameEventManager>.instance.AddEvent<int>(GameEventEnum.BeginnerGuideSpecialEvent, OnSpecialEvent);
        }
    }

    /// <summary>
    /// Each config row goes into one dictionary by trigger type; rows with any other type are
    /// ignored.
    /// </summary>
    private void InitWithConfig() {
        Dictionary<int, Beginner_guideDef> configGuide = SingleInstance<Beginner_guideDefManager>.instance.data;
        foreach (Beginner_guideDef item in configGuide.Values) {
            switch((BeginnerGuideTriggerType)item.m_trig_type) {
                case BeginnerGuideTriggerType.等级:
                    AddGuideItemForIntValue(dicLevelupGuide, item);
                    break;
                case BeginnerGuideTriggerType.任务:
                    AddGuideItemForIntValue(dicTaskGuide, item);
                    break;
                case BeginnerGuideTriggerType.对话:
                    AddGuideItemForIntValue(dicTalkGuide, item);
                    break;
                case BeginnerGuideTriggerType.进入地图:
                    AddGuideItemForIntValue(dicMapEnterGuide, item);
                    break;
                case BeginnerGuideTriggerType.页面打开:
                    AddGuideItemForStringValue(dicPanelOpenGuide, item);
                    break;
                case BeginnerGuideTriggerType.任务结束:
                    AddGuideItemForIntValue(dicTaskOverGuide, item);
                    break;
                case BeginnerGuideTriggerType.特殊:
                    AddGuideItemForIntValue(dicSpecialGuide, item);
                    break;
                default:
                    break;
            }
        }

        SortItems();
    }

    /// <summary>
    /// The trigger value is used verbatim as the key, so panel names raised by UIPanel_Open must
    /// match it exactly, case included.
    /// </summary>
    private void AddGuideItemForStringValue(Dictionary<string, GuideItemGroup> dicItems, Beginner_guideDef item) {
        if (!dicItems.ContainsKey(item.m_trig_value)) {
            List<GuideItem> list = new List<GuideItem>();
            dicItems.Add(item.m_trig_value, new GuideItemGroup(list));
            dicItems[item.m_trig_value].targetList.Add(new GuideItem(item));
        } else {
            dicItems[item.m_trig_value].targetList.Add(new GuideItem(item));
        }
    }

    /// <summary>
    /// Rows whose trigger value does not parse are logged and dropped; for example "12" lands under
    /// key 12, while "12a" is skipped.
    /// </summary>
    private void AddGuideItemForIntValue(Dictionary<int, GuideItemGroup> dicItems, Beginner_guideDef item) {
        int value;

        if (int.TryParse(item.m_trig_value, out value)) {
            if (!dicItems.ContainsKey(value)) {
                List<GuideItem> list = new List<GuideItem>();
                dicItems.Add(value, new GuideItemGroup(list));
                dicItems[value].targetList.Add(new GuideItem(item));
            } else {
                dicItems[value].targetList.Add(new GuideItem(item));
            }
        } else {
            Debug.Log("检查新手指引配置, 数字类型不能为string");
        }
    }

    /// <summary>
    /// Sorts every group with GuideItem's default comparison; the Check methods sort again with an
    /// explicit step key before use.
    /// </summary>
    private void SortItems() {
        foreach (GuideItemGroup item in dicLevelupGuide.Values) {
            item.targetList.Sort();
        }

        foreach (GuideItemGroup item in dicTalkGuide.Values) {
            item.targetList.Sort();
        }

        foreach (GuideItemGroup item in dicTaskGuide.Values) {
            item.targetList.Sort();
        }

        foreach (GuideItemGroup item in dicPanelOpenGuide.Values) {
            item.targetList.Sort();
        }

        foreach (GuideItemGroup item in dicMapEnterGuide.Values) {
            item.targetList.Sort();
        }

        foreach (GuideItemGroup item in dicTaskOverGuide.Values) {
            item.targetList.Sort();
        }

        foreach (GuideItemGroup item in dicSpecialGuide.Values) {
            item.targetList.Sort();
        }
    }

    /// <summary>
    /// True only when the current talk scene's id equals id and the server has not recorded it; the
    /// session-local set is not consulted.
    /// </summary>
    public bool CheckModuleId(int id) {
        if (TalkScene.scene.TalkId == id && setHasPlayedId.Contains(id) == false) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Does not add the step to either played set itself; setLocalPlayedId already holds it from
    /// IsValidStep, and the server record arrives through ReceiveIdList.
    /// </summary>
    public void RequestRecordGuideStep(int major_step) {
        NoviceGuideStepRequest req = new NoviceGuideStepRequest();
        req.guideId = major_step;
        SingleInstance<TCPConnection>.instance.Send(MID.NoviceGuideStepReq, req);
        isPlaying = false;
    }

    /// <summary>
    /// After replacing the record, CheckQueue also drops queued groups that the new record marks as
    /// played.
    /// </summary>
    public void ReceiveIdList(List<int> idList) {
        setHasPlayedId.Clear();
        foreach (int id in idList) {
            setHasPlayedId.Add(id);
        }

        CheckQueue();
    }

    /// <summary>
    /// Has a side effect: a new step is marked locally before returning true, so a second trigger
    /// for the same major step this session is refused even if its group has not played yet.
    /// </summary>
    bool IsValidStep(int step) {
        if (!setHasPlayedId.Contains(step) && !setLocalPlayedId.Contains(step)) {
            setLocalPlayedId.Add(step);
            return true;
        }

        return false;
    }

    public bool CheckPanelOpen(string panelName) {
        if (dicPanelOpenGuide.ContainsKey(panelName)) {
            // Key is major*1000+small: major 1 small 2 gives 1002, major 10 small 1 gives 10001,
            // so 1002 sorts first; this holds only while small steps stay below 1000.
            dicPanelOpenGuide[panelName].targetList.Sort(delegate (GuideItem a, GuideItem b) {
                return (a.guideDef.m_major_step * 1000 + a.guideDef.m_small_step).CompareTo(b.guideDef.m_major_step * 1000 + b.guideDef.m_small_step);
            });

            // Groups built from config always have at least one item; this guard covers lists
            // emptied elsewhere.
            if (dicPanelOpenGuide[panelName].targetList.Count <= 0) {
                return false;
            }

            // The lowest-sorted item's major step stands for the whole group in the played checks.
            int major_step = dicPanelOpenGuide[panelName].targetList[0].guideDef.m_major_step;
            if (IsValidStep(major_step)) {
                // Returns true once enqueued even if CheckQueue cannot start it now because a
                // guide is playing or the game is not entered.
                currentActiveList.Enqueue(dicPanelOpenGuide[panelName]);
                CheckQueue();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same flow as CheckPanelOpen, keyed by the id of a task that was just accepted.
    /// </summary>
    public bool CheckTask(int taskId) {
        if (dicTaskGuide.ContainsKey(taskId)) {
            dicTaskGuide[taskId].targetList.Sort(delegate (GuideItem a, GuideItem b) {
                return (a.guideDef.m_major_step * 1000 + a.guideDef.m_small_step).CompareTo(b.guideDef.m_major_step * 1000 + b.guideDef.m_small_step);
            });

            if (dicTaskGuide[taskId].targetList.Count <= 0) {
                return false;
            }

            if (IsValidStep(dicTaskGuide[taskId].targetList[0].guideDef.m_major_step)) {
                currentActiveList.Enqueue(dicTaskGuide[taskId]);
                CheckQueue();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same flow, keyed by the id of a finished task.
    /// </summary>
    public bool CheckTaskOver(int taskId) {
        if (dicTaskOverGuide.ContainsKey(taskId)) {
            dicTaskOverGuide[taskId].targetList.Sort(delegate (GuideItem a, GuideItem b) {
                return (a.guideDef.m_major_step * 1000 + a.guideDef.m_small_step).CompareTo(b.guideDef.m_major_step * 1000 + b.guideDef.m_small_step);
            });

            if (dicTaskOverGuide[taskId].targetList.Count <= 0) {
                return false;
            }

            if (IsValidStep(dicTaskOverGuide[taskId].targetList[0].guideDef.m_major_step)) {
                currentActiveList.Enqueue(dicTaskOverGuide[taskId]);
                CheckQueue();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same flow, keyed by the talk id passed with NPCTalkStart.
    /// </summary>
    public bool CheckTalk(int talkId) {
        if (dicTalkGuide.ContainsKey(talkId)) {
            dicTalkGuide[talkId].targetList.Sort(delegate (GuideItem a, GuideItem b) {
                return (a.guideDef.m_major_step * 1000 + a.guideDef.m_small_step).CompareTo(b.guideDef.m_major_step * 1000 + b.guideDef.m_small_step);
            });

            if (dicTalkGuide[talkId].targetList.Count <= 0) {
                return false;
            }

            if (IsValidStep(dicTalkGuide[talkId].targetList[0].guideDef.m_major_step)) {
                currentActiveList.Enqueue(dicTalkGuide[talkId]);
                CheckQueue();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same flow, keyed by character level; only an exact level match triggers.
    /// </summary>
    public bool CheckLevelup(int level) {
        if (dicLevelupGuide.ContainsKey(level)) {
            dicLevelupGuide[level].targetList.Sort(delegate (GuideItem a, GuideItem b) {
                return (a.guideDef.m_major_step * 1000 + a.guideDef.m_small_step).CompareTo(b.guideDef.m_major_step * 1000 + b.guideDef.m_small_step);
            });

            if (dicLevelupGuide[level].targetList.Count <= 0) {
                return false;
            }

            if (IsValidStep(dicLevelupGuide[level].targetList[0].guideDef.m_major_step)) {
                currentActiveList.Enqueue(dicLevelupGuide[level]);
                CheckQueue();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same flow, keyed by the id of the map just entered.
    /// </summary>
    public bool CheckMapEnter(int mapId) {
        if (dicMapEnterGuide.ContainsKey(mapId)) {
            dicMapEnterGuide[mapId].targetList.Sort(delegate (GuideItem a, GuideItem b) {
                //这里乘以1000是为了 让 大步骤1的第2步骤优先于 大步骤10的第1步骤
                return (a.guideDef.m_major_step * 1000 + a.guideDef.m_small_step).CompareTo(b.guideDef.m_major_step * 1000 + b.guideDef.m_small_step);
            });

            if (dicMapEnterGuide[mapId].targetList.Count <= 0) {
                return false;
            }

            if (IsValidStep(dicMapEnterGuide[mapId].targetList[0].guideDef.m_major_step)) {
                currentActiveList.Enqueue(dicMapEnterGuide[mapId]);
                CheckQueue();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same flow, keyed by the id raised with BeginnerGuideSpecialEvent.
    /// </summary>
    public bool CheckSpecial(int specialId) {
        if (dicSpecialGuide.ContainsKey(specialId)) {
            dicSpecialGuide[specialId].targetList.Sort(delegate (GuideItem a, GuideItem b) {
                //这里乘以1000是为了 让 大步骤1的第2步骤优先于 大步骤10的第1步骤
                return (a.guideDef.m_major_step * 1000 + a.guideDef.m_small_step).CompareTo(b.guideDef.m_major_step * 1000 + b.guideDef.m_small_step);
            });

            if (dicSpecialGuide[specialId].targetList.Count <= 0) {
                return false;
            }

            if (IsValidStep(dicSpecialGuide[specialId].targetList[0].guideDef.m_major_step)) {
                currentActiveList.Enqueue(dicSpecialGuide[specialId]);
                CheckQueue();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Starts at most one group per call. For example, with queue [A, B] where the server already
    /// recorded A's major step, A is discarded by recursion and B starts.
    /// </summary>
    public void CheckQueue() {
        if (isPlaying || !hasEnterGame) {
            return;
        }

        if (currentActiveList.Count > 0) {
            GuideItemGroup itemGroup = currentActiveList.Dequeue();
            // An empty group skips this check and is started with an empty list.
            if (itemGroup.targetList.Count > 0 && setHasPlayedId.Contains(itemGroup.targetList[0].guideDef.m_major_step)) { //如果已经播放过 跳过
                CheckQueue();
                return;
            }

            isPlaying = true;
            // Passes the group's own list, so handlers see the order the Check method sorted it
            // into.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.BeginnerGuideBegin, itemGroup.targetList);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MainUI_Recover);
        }
    }

    private void OnUIPanelOpen(string panelName) {
        CheckPanelOpen(panelName);
    }

    private void OnMainCharacterLevelup() {
        // Reads the level at event time, so a jump of several levels checks only the final level.
        int level = MainCharacterBase.instance.mInfo.Level;
        CheckLevelup(level);
    }
    private void OnTalkStart(int id) {
        CheckTalk(id);
    }

    /// <summary>
    /// Stops at the first task that enqueued a guide; later tasks in the same batch are not checked
    /// in this call.
    /// </summary>
    public void OnTaskAdd(List<TaskRecord> list) {
        foreach (TaskRecord item in list) {
            if (CheckTask(item.modelID)) {
                break;
            }
        }
    }

    private void OnTaskOver(int taskId) {
        CheckTaskOver(taskId);
    }

    private void OnMapEnter() {
        // Level is checked again on map entry so a level guide missed earlier can still trigger;
        // IsValidStep stops it from being enqueued twice.
        int mapID = SingleInstance<SceneManager>.instance.CurScene.MapID;
        CheckMapEnter(mapID);

        int level = MainCharacterBase.instance.mInfo.Level;
        CheckLevelup(level);
    }

    private void OnSpecialEvent(int specialId) {
        CheckSpecial(specialId);
    }
}
}
