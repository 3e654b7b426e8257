/*
 * Applies a task change from the server, which can carry one deleted task id, a list of added
 * tasks and a list of changed task records. The process method logs each part, then removes, adds
 * and updates tasks through the task manager, and may hand one newly added task to the main
 * character's auto-run AI. A flag records whether the message was only a progress count change,
 * and it chooses between a narrow count event and a full task update event. Before removal,
 * CheckVipTaskLoop may queue an automatic re-accept of a repeat task for a team captain.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Game;
using AI;
using System.Collections.Generic;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    public class ProcesserResTaskChangeMessage : ProcesserBase<ResTaskChangeMessage, ProcesserResTaskChangeMessage>
    {
        public const int ID = 216102;

        public ProcesserResTaskChangeMessage() { }
		public override void process()
		{
            // This stays true only while nothing is removed, nothing is added and UpdateByMessage
            // returns false. For example, a message with only taskRecord entries whose update
            // returns false fires Task_OnlyNumber_Update.
            bool isOnlyNumberUpdate = true;
            try
            {
                // Zero means no task was deleted. The loop check runs here, before
                // RemoveTaskByMessage is called with the same id.
                if (m_ProtoObj.delTaskIDs != 0)
                {                    
                    CheckVipTaskLoop(m_ProtoObj.delTaskIDs);
                    Debug.Log(string.Format("<color=#7f0000>删除任务，id = {0}</color>", m_ProtoObj.delTaskIDs));
                }
                foreach (var record in m_ProtoObj.addTaskInfos)
                {
                    Debug.Log(string.Format("<color=#7f0000>新添任务，id = {0}</color>", record.modelID));
                }
                foreach (var record in m_ProtoObj.taskRecord)
                {
                    Debug.Log(string.Format("<color=#7f0000>任务状态变化, id = {0}, count = {1}, curValue = {2}, refreshCount = {3}</color>", record.modelID, record.count, record.curValue, record.refreshCount));
                }
                //  存在删除任务
                if (m_ProtoObj.delTaskIDs != 0)
                {
                    BaseManager<TasksManager>.instance.RemoveTaskByMessage(m_ProtoObj.delTaskIDs);
                    isOnlyNumberUpdate = false;
                }

                // 新添任务
                if (m_ProtoObj.addTaskInfos.Count > 0)
                {
                    BaseManager<TasksManager>.instance.AddTaskByMessage(m_ProtoObj.addTaskInfos);
                    isOnlyNumberUpdate = false;

                    // Auto-run is chosen only after the new tasks have been passed to the manager,
                    // and at most one of them is started.
                    AutoNextTask(m_ProtoObj.addTaskInfos);
                }            

                // 任务属性改变
                if (m_ProtoObj.taskRecord.Count > 0)
                {
                    // Record changes count as more than a number update only when the manager
                    // returns true.
                    if (BaseManager<TasksManager>.instance.UpdateByMessage(m_ProtoObj.taskRecord))
                    {
                        isOnlyNumberUpdate = false;
                    }
                }

            }
            catch (System.Exception ex)
            {
                DebugHelper.LogError(ex.ToString(), DebugTypeEnum.Base);
            }

            // The added list is raised as its own event regardless of the flag, so a message that
            // adds tasks raises both Task_Add and Task_Update.
            if (m_ProtoObj.addTaskInfos.Count > 0)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Task_Add, m_ProtoObj.addTaskInfos);
            }

            if (isOnlyNumberUpdate)
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Task_OnlyNumber_Update, m_ProtoObj.taskRecord);
            }                
            else
            {
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Task_Update);
            }                
        }

        /// <summary>
        /// 新添任务中第一个符合条件的任务自动开始执行
        /// </summary>
        private void AutoNextTask(List<TaskRecord> addList)
        {
            // Added tasks are checked in list order and the first one that qualifies is started.
            // The ifs run in sequence on one flag, so each later check can overwrite an earlier
            // result.
            foreach (TaskRecord task in addList)
            {
                bool isAutoTask = false;
                TaskDef def = SingleInstance<TaskDefManager>.instance.GetDataByID(task.modelID);
                // A type 1 task qualifies when it is marked auto-completed and the wizard manager
                // is not playing.
                if (def.m_type == 1 && def.m_isAutoCompleted == 1 && !BaseManager<WizardInfoManager>.instance.isPlaying)
                {
                    isAutoTask = true;
                }
                // Subtype 3 of type 3 qualifies only when the player is team captain.
                if (def.m_type == 3 && def.m_subType == 3 && BaseManager<TeamInfoManager>.instance.IsCaptain())
                {
                    isAutoTask = true;
                }
                if (def.m_type == 3 && def.m_subType == 6 && BaseManager<TeamInfoManager>.instance.IsCaptain())
                {
                    isAutoTask = false;
                }
                // Subtypes 1, 4 and 5 of type 3 qualify whatever the team role, as do subtype 7 of
                // type 3 and subtype 2 of type 4 below.
                if (def.m_type == 3)
                {
                    if (def.m_subType == 1 || def.m_subType == 4 || def.m_subType == 5)
                    {
                        isAutoTask = true;
                    }
                }
                if (def.m_type == 4 && def.m_subType == 2)
                {
                    isAutoTask = true;
                }
                if (def.m_type == 3 && def.m_subType == 7)
                {
                    isAutoTask = true;
                }

                if (isAutoTask)
                {
                    // The chosen id is stored as circleTaskId and the AI is reset before auto-run
                    // is scheduled.
                    BaseManager<TasksManager>.instance.circleTaskId = task.modelID;
                    BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone(1);
                    // Auto-run starts after a 0.3 second delay. The closure captures def and task
                    // from this iteration.
                    Helper.AddDelayAction(0.3f, () =>
                    {
                        // A subtype 3 task starts only if the scene at that later moment is a
                        // normal map. Otherwise nothing starts, though circleTaskId stays set.
                        if (def.m_subType == 3)
                        {
                            if (SingleInstance<SceneManager>.instance.CurSceneType == (int)Map_Type.Normal_Map)
                            {
                                BaseManager<MainCharacterAIHelper>.instance.AutoTaskOn(task.modelID);
                            }
                        }
                        else
                        {
                            BaseManager<MainCharacterAIHelper>.instance.AutoTaskOn(task.modelID);
                        }
                    });
                    // The loop stops after the first qualifying task, so with two qualifying
                    // additions only the earlier one is started.
                    break;
                }
            }
        }

        /// <summary>
        /// Runs only for a captain in a team. When the deleted task has reached its run count, VIP
        /// settings decide whether to queue a re-accept or to set a task manager flag.
        /// </summary>
        private void CheckVipTaskLoop(int taskId)
        {
            // A player who is not captain, or not in a team, returns at once.
            if (!BaseManager<TeamInfoManager>.instance.IsCaptain() || !BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
            {
                return;
            }
            // An id the task manager does not return ends the check.
            Task task = Util.BaseManager<TasksManager>.instance.GetTask(taskId);
            if (task == null)
            {
                return;
            }

            // This is reached when CircleCount is at or above the definition's m_run_num, for
            // example 10 of 10 or 11 of 10.
            if (task.SubType == Sub_Task_Type.JULING && task.CircleCount >= task.Info.m_run_num)
            {
                if (SingleInstance<Vip_rechargeDefManager>.instance.IsVipJulingLoop)
                {
                    // Three callbacks are passed. The first runs the re-accept chain and the
                    // second only logs. The third is the condition, true only on a normal map that
                    // is not loading.
                    Helper.WaitForCondition(WaitForConditionType.等待回到普通地图, () =>
                    {
                        Helper.AddDelayAction(0.5f, () =>
                        {
                            // After a further 0.5 second delay the AI goes to the task NPC, and
                            // its callback requests the activity task again.
                            BaseManager<MainCharacterAIHelper>.instance.FindNpc(GameDefine.JULING_TASK_NPC_ID, 3, () =>
                            {
                                BaseManager<TasksManager>.instance.ReqAccpetActivityTask(Sub_Task_Type.JULING);
                            }, null, false);
                        });
                    }, () => { Debug.Log("没有退出副本！"); }, () => {
                        return SingleInstance<SceneManager>.instance.CurSceneType == (int)Map_Type.Normal_Map && !SingleInstance<SceneManager>.instance.IsLoading;
                    }, 100);
                }               
            }

            // This check is independent of the one above and only sets isXianMoJieVipLoop; it
            // schedules nothing.
            if (task.SubType == Sub_Task_Type.CULTIVATION && task.CircleCount >= task.Info.m_run_num)
            {
                if (SingleInstance<Vip_rechargeDefManager>.instance.IsVipXianmojieLoop)
                {
                    BaseManager<TasksManager>.instance.isXianMoJieVipLoop = true;
                }
            }
        }
    }
}
