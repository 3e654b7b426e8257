/*
 * Keeps the client's copy of the player's tasks, built and patched from server task records, and
 * sends task requests back over the TCP connection. Every task lives in a dictionary keyed by
 * config ID. Each task is also indexed by type, split into not-yet-received and held lists, and by
 * NPC ID, so the create, update and remove paths must keep these indexes in step. A full sync
 * recycles all pooled tasks before rebuilding, while incremental messages add, re-file or drop
 * single tasks. Query helpers filter the dictionary by state and type, and a few methods drive
 * auto-tasking and a VIP teleport for team captains.
 */
using System;
using System.Collections.Generic;
using AI;
using DG.Tweening;
using ProtoBuf;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Util;
using Util.Network;
using Util.SingleInstance;

namespace Game
{
    public class TasksManager : Util.BaseManager<TasksManager>
    {
        /// <summary>
        /// Public counters starting at 10, 70 and 20; nothing in this class changes them.
        /// </summary>
        public int offerTaskRemain = 10;
        public int huangBangTaskRemain = 70;
        public int shimenTaskRemain = 20;

        /// <summary>
        /// Reads the required level from the activity config on first use and caches it in the
        /// backing field. -1 there means not loaded yet, so if the config row is missing the field
        /// stays -1, this returns -1 and the lookup repeats on every read.
        /// </summary>
        public int offerNeedLevel
        {
            get
            {
                if (_offerNeedLevel < 0)
                {
                    var data = SingleInstance<ActivityDefManager>.instance.GetDataByID(GameDefine.ACTIVITY_OFFER_TASK_ID);
                    if (data != null) _offerNeedLevel = data.m_level;
                }

                return _offerNeedLevel;
            }
        }

        /// <summary>
        /// Same lazy, cached lookup as offerNeedLevel, for its own activity ID.
        /// </summary>
        public int huangBangNeedLevel
        {
            get
            {
                if (_huangBangNeedLevel < 0)
                {
                    var data = SingleInstance<ActivityDefManager>.instance.GetDataByID(GameDefine.ACTIVITY_HUANGBANG_TASK_ID);
                    if (data != null) _huangBangNeedLevel = data.m_level;
                }

                return _huangBangNeedLevel;
            }
        }

        /// <summary>
        /// Same lazy, cached lookup as offerNeedLevel, for its own activity ID.
        /// </summary>
        public int shimenNeedLevel
        {
            get
            {
                if (_shimenNeedLevel < 0)
                {
                    var data = SingleInstance<ActivityDefManager>.instance.GetDataByID(GameDefine.ACTIVITY_SHIMEN_TASK_ID);
                    if (data != null) _shimenNeedLevel = data.m_level;
                }

                return _shimenNeedLevel;
            }
        }

        /// <summary>
        /// -1 marks a level not yet read; any non-negative value, including 0, counts as loaded and
        /// is never read again.
        /// </summary>
        private int _offerNeedLevel = -1;
        private int _huangBangNeedLevel = -1;
        private int _shimenNeedLevel = -1;

        /// <summary>
        /// Primary store of tasks, keyed by ConfigID; the int IDs passed to lookups and removes are
        /// widened to long to match.
        /// </summary>
        private Dictionary<long, Task> m_dic = new Dictionary<long, Task>();
        /// <summary>
        /// Tasks in state Unreceived, grouped by task type; filled by AddTaskByType.
        /// </summary>
        private Dictionary<Task_Type, List<Task>> m_canGet = new Dictionary<Task_Type, List<Task>>();
        /// <summary>
        /// Tasks in every other state, grouped by task type.
        /// </summary>
        private Dictionary<Task_Type, List<Task>> m_have = new Dictionary<Task_Type, List<Task>>();
        /// <summary>
        /// Tasks grouped by NPC ID; an entry is dropped once its list empties.
        /// </summary>
        private Dictionary<int, List<Task>> m_npc = new Dictionary<int, List<Task>>();

        public List<TaskDef> OfferList => m_offerTaskShowList;
        private List<TaskDef> m_offerTaskShowList = new List<TaskDef>();

        public const int MAX_OFFER_NUMBER = 4;

        private int m_offerCount;
        public int OfferCount => m_offerCount;


        private int m_offerMaxCount;
        public int OfferMaxCount => m_offerMaxCount;

        private int m_showCount;
        public int ShowCount => m_showCount;

        /// <summary>
        /// Task ID waiting for TryToRequestCircleTask; 0 means none is pending.
        /// </summary>
        public int circleTaskId;

        public List<TaskSecondNode> m_TaskSecondNodeList = new List<TaskSecondNode>();

        /// <summary>
        /// Cleared by CancelCircleTask; this class never sets it.
        /// </summary>
        public Task m_curTask;

        public bool isXianMoJieVipLoop;

        /// <summary>
        /// Creates empty canGet and have lists for each type from Main up to but not including
        /// Future, so AddTaskByType and RemoveTaskByType can index them directly. A task whose Type
        /// lies outside that range would throw KeyNotFoundException there.
        /// </summary>
        public TasksManager()
        {
            for (var i = Task_Type.Main; i < Task_Type.Future; i++)
            {
                m_canGet.Add(i, new List<Task>());
                m_have.Add(i, new List<Task>());
            }
        }

        /// <summary>
        /// Full resync: Clear first returns every existing task to the pool, so Task objects
        /// obtained earlier must not be used afterwards. Each record is then created, and one
        /// Task_Update event is raised for the whole batch.
        /// </summary>
        public void CreateTaskDataByMessage(List<TaskRecord> list)
        {
            Clear();

            var count = list.Count;

            for (var i = 0; i < count; i++) CreateTask(list[i]);

            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Task_Update);
        }

        /// <summary>
        /// Incremental add: unlike the full resync it neither clears nor raises Task_Update.
        /// </summary>
        public void AddTaskByMessage(List<TaskRecord> list)
        {
            var count = list.Count;

            for (var i = 0; i < count; i++) CreateTask(list[i]);
        }

        /// <summary>
        /// Removes by config ID. The NPC index is cleaned first, while the task object is still at
        /// hand, because that step needs its NpcID. Removing an offer-reward task reopens the offer
        /// panel.
        /// </summary>
        public void RemoveTaskByMessage(int id)
        {
            if (m_dic.ContainsKey(id))
            {
                Task remove = this[id];

                RemoveNpcTask(remove.NpcID, remove);

                m_dic[id] = null;
                m_dic.Remove(id);

                if (remove.SubType == Sub_Task_Type.OFFERREWARD)
                {
                    UIManager.Instance.ShowUI("ui_offerTask_panel");
                }
            }
        }

        public Task Test()
        {
            return m_dic[1];
        }

        /// <summary>
        /// Reacts only to tasks still held; the completion panel gets the task object and opens
        /// only when the task's config grants nonzero experience.
        /// </summary>
        public void OverTaskByMessage(int taskID)
        {
            if (m_dic.ContainsKey(taskID))
            {
                var config = Util.SingleInstance.SingleInstance<TaskDefManager>.instance.GetDataByID(taskID);

                if (config.m_exp != 0)
                {
                    UIManager.Instance.ShowUI("ui_task_complete_panel", m_dic[taskID]);
                }
            }
        }

        /// <summary>
        /// 主动解析
        /// </summary>
        /// <param name="msg"></param>
        public void UpInfoByMessage(ResOfferRewardListMessage msg)
        {
            // Rebuilt from scratch on every message. IDs missing from the task table are logged
            // and skipped, so the list can be shorter than msg.taskList.
            m_offerTaskShowList.Clear();
            foreach (var vRet in msg.taskList)
            {
                var config = Util.SingleInstance.SingleInstance<TaskDefManager>.instance.GetDataByID(vRet.modelID);
                if (config != null)
                {
                    m_offerTaskShowList.Add(config);
                }
                else
                {
                    Util.DebugTools.DebugHelper.LogError("悬赏消息中有任务表中不存在的任务ID",Util.DebugTools.DebugTypeEnum.Base);
                }
            }
            

            // Listeners receive the raw message, not the filtered list.
            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Task_OfferRefresh, msg);
        }

        /// <summary>
        /// Applies records to tasks already held and returns true only if at least one record's
        /// state differs from the held state; records for unknown config IDs are skipped.
        /// </summary>
        public bool UpdateByMessage(List<TaskRecord> list)
        {
            var res = false;

            var count = list.Count;

            for (var i = 0; i < count; i++)
            {
                var config = list[i];

                var task = this[config.modelID];

                if (task == null) continue;

                // The old state and NPC are captured before task.UpdateByMessage overwrites them,
                // because they are needed to take the task out of its old index entries.
                var oldState = task.State;

                var oldNpcid = task.NpcID;

                if (task.State != (Task_State)config.state)
                {
                    res = true;
                }

                task.UpdateByMessage(config);

                if (oldNpcid != task.NpcID)
                {
                    RemoveNpcTask(oldNpcid, task);

                    AddNpcTask(task);
                }

                // Re-filing is needed because a state change can move the task between the canGet
                // list (Unreceived) and the have list.
                if (oldState != task.State)
                {
                    RemoveTaskByType(task);

                    AddTaskByType(task);
                }
            }

            //朋友推荐任务的状态更新
            foreach (var vRecord in list)
            {
                // Raises Quest_Friend_Suggest once for each record whose config sub type is 3 and
                // whose new state is 2, so one batch can raise it several times.
                var info = SingleInstance<TaskDefManager>.Instance.GetDataByID(vRecord.modelID);
                if (info.m_subType == 3 && vRecord.state == 2)
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Quest_Friend_Suggest);
            }

            return res;
        }

        public void ReqAccpetActivityTask(int type)
        {
            ReqAccpetActivityTask((Sub_Task_Type) type);
        }

        /// <summary>
        /// The accept request is not sent here directly: it is wrapped in a callback and handed to
        /// the mercenary check, which decides when the callback runs.
        /// </summary>
        public void ReqAccpetActivityTask(Sub_Task_Type type)
        {
            CheckHasNeedMercenary(type, () =>
            {
                var msg = new ReqAccpetActivityTaskMessage();

                msg.taskType = (int) type;

                SingleInstance<TCPConnection>.instance.Send(MID.ReqAccpetActivityTask, msg);
            });
        }

        /// <summary>
        /// Finds the map-instance definition tied to this activity type and passes it, with the
        /// callback, to TeamInfoManager.RecruitMercenary.
        /// </summary>
        private void CheckHasNeedMercenary(Sub_Task_Type type, Action call)
        {
            var def = BaseManager<MapInstanceData>.Instance.GetDefByTaskType(type);
            
            BaseManager<TeamInfoManager>.Instance.RecruitMercenary(def, call);
        }

        public void ReqSkipRoyalTask(int id)
        {
            var msg = new ReqSkipHaungListTaskMessage();
            msg.taskModelID = id;
            SingleInstance<TCPConnection>.instance.Send(MID.ReqSkipHaungListTask, msg);
        }

        public void ReqRefreshTask(int taskid, int type)
        {
            var msg = new ReqRefreshMessage();
            msg.taskType = type;
            SingleInstance<TCPConnection>.instance.Send(MID.ReqRefresh, msg);
        }

        /// <summary>
        /// The NPC ID goes in msg.id, and the message's own msgID selects the route.
        /// </summary>
        public void RequestAcceptTask(int taskId, long npcId)
        {
            var msg = new ReqAccpetTaskMessage();

            msg.id = npcId;

            msg.modelID = taskId;

            SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
        }

        public void RequestDialogOver(int taskId, long npcId)
        {
            var msg = new ReqDialogueOverMessage();
            msg.npcid = npcId;

            msg.taskModelID = taskId;

            Debug.Log($"发送提交任务 = {msg.taskModelID}");

            SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// TryToRequestSkipLevelTask calls this to finish level-gated tasks.
        /// </summary>
        public void RequestTaskFinish(int taskId)
        {
            var msg = new ReqTaskFinshMessage();

            msg.taskModelID = taskId;

            msg.mapID = MID.ReqTaskFinsh;

            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(MID.ReqTaskFinsh, msg);
        }

        /// <summary>
        /// Returns null when no task has that config ID.
        /// </summary>
        public Task GetTask(int taskid)
        {
            Task task = null;

            m_dic.TryGetValue(taskid, out task);

            return task;
        }

        /// <summary>
        /// Returns null rather than an empty list for an NPC with no indexed tasks. The list
        /// returned is the one stored in the index, so a caller that changes it changes the index
        /// too.
        /// </summary>
        public List<Task> GetNpcTask(int npcConfigID)
        {
            List<Task> task = null;
            m_npc.TryGetValue(npcConfigID, out task);
            return task;
        }

        public List<Task> GetSubTasks(int subType)
        {
            return GetSubTasks((Sub_Task_Type) subType);
        }

        /// <summary>
        /// Gathers up to 1000 tasks of any type in the Unreceived, Received or Completed states. It
        /// then returns a new list holding only the first one, in dictionary order, whose SubType
        /// matches, or null if none does.
        /// </summary>
        public List<Task> GetSubTasks(Sub_Task_Type subType)
        {
            List<Task> tasks = null;

            tasks = Util.BaseManager<TasksManager>.Instance.GetTasks(
                new[]
                {
                    Task_State.Unreceived,
                    Task_State.Received,
                    Task_State.Completed
                }, new[]
                {
                    Task_Type.All_Task_Type
                }, 1000);

            var _list = new List<Task>();

            if (tasks != null)
            {
                foreach (var task in tasks)
                {
                    if (task.SubType == subType)
                    {
                        _list.Add(task);
                        return _list;
                    }
                }
            }


            return null;
        }

        /// <summary>
        /// Returns the first Received or Completed task of any type in dictionary order, or null.
        /// Passing number 1 makes GetTasks stop at the first match.
        /// </summary>
        public Task GetMainTask()
        {
            List<Task> _list = new List<Task>();

            _list = GetTasks(new[]
            {
                Task_State.Received,
                Task_State.Completed
            }, new[]
            {
                Task_Type.All_Task_Type
            }, 1);

            if (_list != null && _list.Count > 0)
            {
                return _list[0];
            }

            return null;
        }


        /// <summary>
        /// Same search as GetSubTasks, but a match needs Type Daily and SubType CULTIVATION; the
        /// result is a one-element list or null.
        /// </summary>
        public List<Task> GetCultivateTask()
        {
            List<Task> tasks = null;

            tasks = Util.BaseManager<TasksManager>.Instance.GetTasks(
                new[]
                {
                    Task_State.Unreceived,
                    Task_State.Received,
                    Task_State.Completed
                }, new[]
                {
                    Task_Type.All_Task_Type
                }, 1000);

            var _list = new List<Task>();

            if (tasks != null)
            {
                foreach (var task in tasks)
                {
                    if (task.Type == Task_Type.Daily && task.SubType == Sub_Task_Type.CULTIVATION)
                    {
                        _list.Add(task);
                        return _list;
                    }
                }
            }


            return null;
        }

        /// <summary>
        /// Returns false while any held task is a daily offer-reward task, whatever its state.
        /// </summary>
        public bool CanOpenOfferTaskPanel()
        {
            foreach (var vTask in m_dic)
            {
                var task = vTask.Value;
                if (task.Type == Task_Type.Daily && task.SubType == Sub_Task_Type.OFFERREWARD)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// When blocked, posts a MoveTips event with language text 602 instead of opening the
        /// panel.
        /// </summary>
        public void OpenOfferTaskPanel()
        {
            if (CanOpenOfferTaskPanel())
            {
                UIManager.Instance.ShowUI("ui_offerTask_panel");
            }
            else
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(602));
            }
        }

        /// <summary>
        /// Checks the config sub type (Info.m_subType) rather than the task's SubType property and
        /// skips tasks with no Info. HasHuangbangTask and HasShimenTask do the same check with
        /// values 2 and 5.
        /// </summary>
        public bool HasOfferTask()
        {
            bool res = false;
            foreach (var task in m_dic.Values)
            {
                if (task.Info != null && task.Info.m_subType == 1)
                {
                    res = true;
                    break;
                }
            }

            return res;
        }

        public bool HasHuangbangTask()
        {
            bool res = false;
            foreach (var task in m_dic.Values)
            {
                if (task.Info != null && task.Info.m_subType == 2)
                {
                    res = true;
                    break;
                }
            }

            return res;
        }

        public bool HasShimenTask()
        {
            bool res = false;
            foreach (var task in m_dic.Values)
            {
                if (task.Info != null && task.Info.m_subType == 5)
                {
                    res = true;
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// Finishes at most one task per call: the first SkipByLevel task whose MaxNumber is at or
        /// below the main character's level. Example: at level 30, a task with MaxNumber 25
        /// triggers RequestTaskFinish and the method returns true.
        /// </summary>
        public bool TryToRequestSkipLevelTask()
        {
            var res = false;

            foreach (var task in m_dic.Values)
            {
                if (task.ConditionsTargetType == TaskTargetType.SkipByLevel && MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level >= task.MaxNumber)
                {
                    RequestTaskFinish(task.ConfigID);

                    res = true;

                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// A team member who is not captain never starts auto-tasking; solo players and captains
        /// do.
        /// </summary>
        public void TryToRequestCircleTask()
        {
            if (BaseManager<TeamInfoManager>.instance.HasJoinedTeam() && !BaseManager<TeamInfoManager>.instance.IsCaptain()) return;

            if (circleTaskId != 0)
            {
                Debug.Log("开始自动任务。。。。。。");

                // circleTaskId is one-shot: it is cleared right after being handed to the AI
                // helper, so a second call does nothing until it is set again.
                BaseManager<MainCharacterAIHelper>.instance.AutoTaskOn(circleTaskId);

                circleTaskId = 0;
            }
        }

        public void CancelCircleTask()
        {
            circleTaskId = 0;
            m_curTask = null;
        }

        /// <summary>
        /// Walks the dictionary in enumeration order and keeps tasks whose state is in state and
        /// whose type is in type, where an All_Task_Type entry in type matches any type. It stops
        /// once number results are collected. A number of 0 or below never meets the stop test, so
        /// all matches are returned. Empty state or type arrays match nothing.
        /// </summary>
        public List<Task> GetTasks(Task_State[] state, Task_Type[] type, int number)
        {
            var res = new List<Task>();
            foreach (var vT in m_dic)
            {
                var stateMatches = false;
                for (var i = 0; i < state.Length; i++)
                {
                    if (vT.Value.State == state[i])
                    {
                        stateMatches = true;
                        break;
                    }
                }

                var typeMatches = false;
                for (var i = 0; i < type.Length; i++)
                {
                    if (vT.Value.Type == type[i]
                        || type[i] == Task_Type.All_Task_Type)
                    {
                        typeMatches = true;
                        break;
                    }
                }

                if (stateMatches && typeMatches)
                {
                    res.Add(vT.Value);

                    if (res.Count == number) break;
                }
            }

            return res;
        }

        /// <summary>
        /// Same filter as GetTasks, but it also leaves out SkipByLevel tasks, the ones
        /// TryToRequestSkipLevelTask handles.
        /// </summary>
        public List<Task> GetNoLevelLimitTasks(Task_State[] state, Task_Type[] type, int number)
        {
            var res = new List<Task>();
            foreach (var vT in m_dic)
            {
                var stateMatches = false;
                for (var i = 0; i < state.Length; i++)
                {
                    if (vT.Value.State == state[i])
                    {
                        stateMatches = true;
                        break;
                    }
                }

                var typeMatches = false;
                for (var i = 0; i < type.Length; i++)
                {
                    if (vT.Value.Type == type[i]
                        || type[i] == Task_Type.All_Task_Type)
                    {
                        typeMatches = true;
                        break;
                    }
                }

                if (stateMatches && typeMatches && vT.Value.ConditionsTargetType != TaskTargetType.SkipByLevel)
                {
                    res.Add(vT.Value);

                    if (res.Count == number) break;
                }
            }

            return res;
        }

        public void RequestWipeOut(int id)
        {
            var msg = new WipeOutRequest();

            msg.id = id;

            SingleInstance<TCPConnection>.instance.Send(msg.msgID, msg);
        }

        /// <summary>
        /// Private lookup that returns null for an unknown ID; UpdateByMessage and
        /// RemoveTaskByMessage go through it.
        /// </summary>
        private Task this[int id]
        {
            get
            {
                Task task = null;
                m_dic.TryGetValue(id, out task);

                return task;
            }
        }

        /// <summary>
        /// Spawns a Task from the class pool and fills it from the record. Only the first task per
        /// ConfigID is stored; a later one with the same ID is ignored and the existing task is
        /// kept. A new task goes into the dictionary, then into the NPC and type indexes.
        /// </summary>
        private void CreateTask(TaskRecord _record)
        {
            var task = Util.Pool.ClassPool<Task>.Spawn();

            if (task.CreateByMessage(_record, false))
            {
                if (!m_dic.ContainsKey(task.ConfigID))
                {
                    
                    m_dic.Add(task.ConfigID, task);

                    // A new daily offer-reward task hides the offer panel, in line with
                    // CanOpenOfferTaskPanel, which now returns false.
                    if (task.Type == Task_Type.Daily && task.SubType == Sub_Task_Type.OFFERREWARD)
                    {
                        UIManager.Instance.HideUI("ui_offerTask_panel", false);
                    }

                    //采集器
                    if (task.ConditionsTargetType == TaskTargetType.Collect)
                    {
                        // A Collect task tells the gather manager that the task set changed.
                        BaseManager<CollectGatherManager>.instance.OnTaskChanged();
                    }

                    AddNpcTask(task);

                    AddTaskByType(task);

                }
            }
            else
            {
                // Reached when CreateByMessage rejects the record; the config ID is logged.
                Debug.LogFormat("存在同样的Id， id 为  {0}", task.ConfigID);
            }
        }

        /// <summary>
        /// Returns each task to ClassPool before emptying the dictionary. The per-type lists are
        /// emptied but kept, since only the constructor creates them, and the NPC map is emptied
        /// too.
        /// </summary>
        private void Clear()
        {
            foreach (var v in m_dic)
            {
                Util.Pool.ClassPool<Task>.Recycle(v.Value);
            }

            m_dic.Clear();

            foreach (var v in m_canGet)
            {
                v.Value.Clear();
            }

            foreach (var v in m_have)
            {
                v.Value.Clear();
            }

            m_npc.Clear();
        }

        /// <summary>
        /// Unreceived tasks go to m_canGet and every other state to m_have. When a state changes,
        /// the caller must first remove the task from its old list.
        /// </summary>
        private void AddTaskByType(Task task)
        {
            if (task.State == Task_State.Unreceived)
                m_canGet[task.Type].Add(task);
            else
                m_have[task.Type].Add(task);
        }

        /// <summary>
        /// Checks both lists because the caller may not know which one holds the task.
        /// </summary>
        private void RemoveTaskByType(Task task)
        {
            if (m_canGet[task.Type].Contains(task)) m_canGet[task.Type].Remove(task);

            if (m_have[task.Type].Contains(task)) m_have[task.Type].Remove(task);
        }

        /// <summary>
        /// When an NPC has no list yet, a Received gather or kill-gather task gets a list that is
        /// never stored, so that task is not indexed under the NPC. If a list already exists, the
        /// task is added to it regardless of state or target type.
        /// </summary>
        private void AddNpcTask(Task task)
        {
            List<Task> list = null;
            if (m_npc.TryGetValue(task.NpcID, out list) == false)
            {
                list = new List<Task>();
                if (task.State != Task_State.Received ||
                    (task.TargetType != Task_Detai_Type.PLAYER_GATHER
                    && task.TargetType != Task_Detai_Type.PLAYER_KILL_GATHER))
                    m_npc.Add(task.NpcID, list);
            }

            list.Add(task);
        }

        /// <summary>
        /// Drops the NPC entry when its last task is removed, so GetNpcTask then returns null
        /// rather than an empty list.
        /// </summary>
        private void RemoveNpcTask(int npcid, Task task)
        {
            List<Task> list;

            if (m_npc.TryGetValue(npcid, out list))
            {
                list.Remove(task);

                if (list.Count == 0) m_npc.Remove(npcid);
            }
        }

        /// <summary>
        /// VIP shortcut that runs only for a captain. When the target is more than 10 units away,
        /// it stops the AI and asks for a position sync to the target. After 0.5 seconds it pulls
        /// teammates and, for EnterMapinstance tasks, requests map entry through the target NPC.
        /// </summary>
        public void VipTaskPrivilegeCheck(Task targetTask)
        {
            if (targetTask != null && BaseManager<TeamInfoManager>.instance.IsCaptain())
            {
                if (targetTask.SubType == Sub_Task_Type.CULTIVATION
                    && SingleInstance<Vip_rechargeDefManager>.instance.IsVipXianmojieFast)
                {
                    // The map ID stays 0 when the NPC config is missing.
                    var npcDef = SingleInstance<NpcDefManager>.instance.GetDataByID(targetTask.Target);
                    var mapID = 0;
                    if (npcDef != null) mapID = npcDef.m_mapId;

                    // The target position comes from the current scene, so the distance check
                    // compares it with the character's position in that scene.
                    var targetPos = SingleInstance<SceneManager>.instance.CurScene.GetNpcPos(targetTask.Target);

                    if (Vector3.Distance(targetPos, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position) > 10)
                    {
                        BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone(0);
                        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.RequestSynPosition(targetPos, mapID);
                        // Runs after the position sync request; the NPC is looked up only when the
                        // delay fires, and no entry is requested if it is not found then.
                        Helper.AddDelayAction(0.5f, () =>
                        {
                            var npcId = targetTask.Target;
                            BaseManager<TeamInfoManager>.instance.RequestTeamPlayerTransmit();
                            if (targetTask.ConditionsTargetType == TaskTargetType.EnterMapinstance)
                            {
                                var npc = BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcId);
                                if (npc != null) BaseManager<MapInstanceData>.instance.ReqNpcEnterMap(npc.GetNpcMapid(), npc.mInfoBase.ID);
                            }
                        });
                    }
                }

                // Unlike the cultivation case, this triggers only when already on the juling
                // task's map. The target map, NPC and position come from
                // MapInstanceData.julingTask and are read before the delay.
                if (targetTask.SubType == Sub_Task_Type.JULING
                    && SingleInstance<Vip_rechargeDefManager>.instance.IsVipJulingFast)
                {
                    var targetMapID = BaseManager<MapInstanceData>.instance.julingTask.mapid;
                    var npcId = BaseManager<MapInstanceData>.instance.julingTask.npcid;
                    var targetPos = Helper.NetV3ToV3NoSample(BaseManager<MapInstanceData>.instance.julingTask.pos);
                    if (SingleInstance<SceneManager>.instance.CurSceneMapId == BaseManager<MapInstanceData>.instance.julingTask.mapid
                        && Vector3.Distance(targetPos, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position) >
                        10f)
                    {
                        BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone(0);
                        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.RequestSynPosition(targetPos, targetMapID);
                        Helper.AddDelayAction(0.5f, () =>
                        {
                            BaseManager<TeamInfoManager>.instance.RequestTeamPlayerTransmit();
                            if (targetTask.ConditionsTargetType == TaskTargetType.EnterMapinstance)
                            {
                                var npc = BaseManager<CharacterManager>.instance.GetNPCByConfigID(npcId);
                                if (npc != null)
                                    BaseManager<MapInstanceData>.instance.ReqNpcEnterMap(npc.GetNpcMapid(), npc.mInfoBase.ID);
                            }
                        });
                    }
                }
            }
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
