/*
 * Moves the player straight to the place a task points at by teleporting with the fly shoes, after
 * a chain of checks. FlyAnywhere is the entry point: it checks VIP free use or the cost, the
 * follow state and combat state, then asks GetPostionByTask for a map and position. It rejects
 * targets that are already close, then asks MainCharacterAIHelper to teleport, and resumes
 * auto-tasking when the reply allows it. GetPostionByTask picks an NPC, monster or collect point
 * from the mini task type, task state and target type, using GetNpcPos for completion NPCs.
 * IsAllowUsedFlyBoot is a separate gate on function unlock and task type that FlyAnywhere does not
 * call.
 */
using System.Collections.Generic;
using DG.Tweening;
using ProtoMessage;
using System.Linq;
using Game;
using UnityEngine;
using Util;
using Util.SingleInstance;
using System;
using Vector3 = UnityEngine.Vector3;

namespace AI
{
    /// <summary>
    /// A map id and world position pair. FlyAnywhere treats a mapId of 0 or a zero position as no
    /// usable target.
    /// </summary>
    public class FlyInfo
    {
        public int mapId = 0;
        public Vector3 pos = Vector3.zero;
    }

    public class FlyBootUtils : SingleInstance<FlyBootUtils>
    {   
        /// <summary>
        /// Cost string passed unchanged to GameDefine.CheckCost; it is read from global definition
        /// 177 once, when the singleton is constructed.
        /// </summary>
        private string flyConsume;

        public FlyBootUtils()
        {
            flyConsume = SingleInstance<GlobalDefManager>.instance.GetDataByID(177).m_value;
        }

        /// <summary>
        /// 使用小飞鞋去到目标NPC
        /// </summary>
        public void FlyAnywhere(TaskDef def, Task task , Action action)
        {
            // The VIP definition for the player's current level; an m_isFlyShoesFree of 0 means
            // this level gets no free use, so the cost must be affordable.
            Vip_rechargeDef vipDef = BaseManager<VipManager>.instance.GetVipDef(MainCharacterBase.instance.mInfo.VipLevel);

            // 如果VIP不能免费使用小飞鞋 则判断角色自身是否有足够的金钱使用小飞鞋
            if (vipDef.m_isFlyShoesFree == 0 && !GameDefine.CheckCost(flyConsume))
            {
                // Only reached when use is not free and the cost cannot be paid. The tip names the
                // lowest VIP level with free use, or gives a generic message when GetVIPFreeLevel
                // finds none (-1).
                int vipLv = GetVIPFreeLevel();
                if (vipLv == -1)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010115));
                }
                else
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, string.Format(Helper.GetLanguage(60001256), vipLv));
                }
                return;
            }

            //是否在跟随中
            if (BaseManager<TeamInfoManager>.instance.GetFollowingState() && !BaseManager<TeamInfoManager>.instance.IsCaptain())
            {
                // A team member who is following but is not the captain cannot teleport alone.
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1393009));
                return;
            }
            //角色是否在战斗
            if (MainCharacterBase.instance.mInfo.FightState)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1370078));
                return;
            }
            // A null result means NPC or monster data was missing. A zero map or position comes
            // from the default target-type branch, or from a mini task whose fixed NPC has no
            // definition.
            FlyInfo info = GetPostionByTask(def, task);
            if (info == null || info.mapId == 0 || info.pos == Vector3.zero)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001259));
                return;
            }

            //目标是否在飞鞋距离内
            if ((info.pos - MainCharacterBase.instance.transform.position).magnitude <= GameDefine.FLY_BOOT_DISTANCE)
            {
                // Targets within FLY_BOOT_DISTANCE are refused. The distance is measured in 3D, so
                // height differences count.
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1370079));
                return;
            }
            // The circle task and the character AI are reset before the request is sent, so auto
            // behaviour is stopped whatever the server replies.
            BaseManager<TasksManager>.instance.circleTaskId = 0;
            BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone(1);
            //尝试直接使用小飞鞋传送
            ProtoMessage.Vector3 pos = Helper.V3ToNet3(info.pos);
            //向服务器请求传送
            BaseManager<MainCharacterAIHelper>.instance.TransmitToTargetPos(info.mapId, pos, null, null, false, true, (result) =>
            {
                //返回1代表可以立即小飞鞋　和正常传送
                if (result == 1)
                {
                    // Result 1 allows the teleport. Auto-tasking resumes for this task's config
                    // id, and the optional action runs, only when task.Info is not null. Result 2
                    // shows a tip, and any other result does nothing.
                    if (task.Info != null)
                    {
                        BaseManager<MainCharacterAIHelper>.instance.AutoTaskOn(task.ConfigID);
                        if (action != null)
                            action();
                    }
                }
                else if (result == 2)
                {
                    SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(1370080));
                }
            });
        }

        //获得vip小飞鞋免费等级
        public int GetVIPFreeLevel()
        {
            // Sorts every VIP recharge definition by level, ascending, and returns the lowest
            // level with m_isFlyShoesFree equal to 1, skipping the entry whose m_id is 1. For
            // example, if levels 0 to 5 have the flag set only at 3 and 5, the result is 3. The
            // result is -1 when no level qualifies.
            List<Vip_rechargeDef> listVipDef = SingleInstance<Vip_rechargeDefManager>.Instance.data.Values.OrderBy(v => v.m_vipLevel).ToList();
            foreach (var vip in listVipDef)
            {
                if (vip.m_id == 1)
                    continue;

                if (vip.m_isFlyShoesFree == 1)
                {
                    return vip.m_vipLevel;
                }
            }
            return -1;
        }

        //从任务数据中拿到MAPID和POS
        public FlyInfo GetPostionByTask(TaskDef def, Task task)
        {
            // Starts at map 0 and a zero position. The mini-task branches leave it that way when
            // their fixed NPC has no definition, and FlyAnywhere then reports that no target was
            // found.
            FlyInfo flyInfo = new FlyInfo();
            // HUANGBANG and SHIMEN tasks always fly to their fixed NPC, whatever the task state or
            // target type.
            if (task.miniTaskType == (int)MiniTaskType.HUANGBANG)  //黄榜
            {
                int id = GameDefine.HUANGBANG_TASK_NPC_ID;
                NpcDef npcDef = SingleInstance<NpcDefManager>.instance.GetDataByID(id);
                if (npcDef != null)
                {
                    flyInfo.mapId = npcDef.m_mapId;
                    flyInfo.pos = BaseManager<CharacterManager>.instance.GetNPCPosByConfigID(npcDef.m_mapId, id);
                }
            }
            else if (task.miniTaskType == (int)MiniTaskType.SHIMEN) //师门任务
            {
                int id = GameDefine.SHIMEN_TASK_NPC_ID;
                NpcDef npcDef = SingleInstance<NpcDefManager>.instance.GetDataByID(id);
                if (npcDef != null)
                {
                    flyInfo.mapId = npcDef.m_mapId;
                    flyInfo.pos = BaseManager<CharacterManager>.instance.GetNPCPosByConfigID(npcDef.m_mapId, id);
                }
            }
            else
            {
                // The id starts as the task target and is later read as an NPC, monster or collect
                // id, depending on ConditionsTargetType.
                int id = task.Target;
                bool willComplete = false;
                if (task != null && task.TargetType == Task_Detai_Type.PLAYER_ITEM_HAND_IN)
                {
                    // For hand-in tasks, holding at least MaxNumber of the target item in the bag
                    // counts as done. For example, with MaxNumber 5 and 5 in the bag, willComplete
                    // is true and the flight goes to the completion NPC.
                    if (BaseManager<ItemBagPack>.instance.GetItemNumber(task.Target, Bag_Type.Bag) >= task.MaxNumber)
                    {
                        willComplete = true;
                    }
                }
                if ((task.State == Task_State.Completed) || willComplete)
                {
                    // A completed or about-to-complete task targets the completion NPC. Kill and
                    // Collect use the plain completed state instead and look that NPC up again
                    // through GetNpcPos.
                    id = task.Info.m_completenpc;
                }
                switch (task.ConditionsTargetType)
                {
                    case TaskTargetType.Talk:
                    case TaskTargetType.OpenNpc:
                    case TaskTargetType.OpenFunction:
                    case TaskTargetType.Others:
                    case TaskTargetType.UseItem:
                    case TaskTargetType.OpenFunctionImmediaty:
                    case TaskTargetType.EnterMapinstance:
                        // For a completed UseItem task, GetNpcPos fills flyInfo first. The shared
                        // lookup below then resolves the same completion NPC id again and
                        // overwrites the fields.
                        if (task.ConditionsTargetType == TaskTargetType.UseItem)
                        {
                            if (task.State == Task_State.Completed)
                            {
                                flyInfo = GetNpcPos(task.Info.m_completenpc);
                            }
                        }
                        else if(task.ConditionsTargetType == TaskTargetType.OpenFunctionImmediaty)
                        {
                            // OpenFunctionImmediaty flies to task.NpcID, replacing even the
                            // completion NPC chosen above.
                            id = task.NpcID;
                        }
                        else if(task.ConditionsTargetType == TaskTargetType.OpenNpc
                            || task.ConditionsTargetType == TaskTargetType.OpenFunction)
                        {
                            // OpenNpc and OpenFunction always fly to the completion NPC, whatever
                            // the task state. Talk, Others and EnterMapinstance keep the id chosen
                            // above.
                            id = task.Info.m_completenpc;
                        }
                        NpcDef npcDef = SingleInstance<NpcDefManager>.instance.GetDataByID(id);
                        if (npcDef == null)
                        {
                            Debug.Log("没有id = " + id + "的NPC");
                            // A missing NPC definition yields null, which FlyAnywhere reports as
                            // no target.
                            return null;
                        }
                        flyInfo.mapId = npcDef.m_mapId;
                        flyInfo.pos = BaseManager<CharacterManager>.instance.GetNPCPosByConfigID(npcDef.m_mapId, id);
                        break;
                    case TaskTargetType.Kill:
                        if (task.State == Task_State.Completed)
                        {
                            flyInfo = GetNpcPos(task.Info.m_completenpc);
                        }
                        else
                        {
                            // The map and position come from the monster's spawn info. A map id of
                            // 0 is treated as unknown and yields null; def is used only in the log
                            // line.
                            var monsterInfo = SingleInstance<MonsterDefManager>.Instance.GetMonsterInfoByMonsterID(id);
                            var monsterDef = SingleInstance<MonsterDefManager>.instance.GetDataByID(id);
                            if (monsterInfo == null || monsterDef == null || monsterInfo.mapId == 0)
                            {
                                Debug.Log($"monsterid = {id}, mapId={monsterInfo?.mapId} ,def ={def}");
                                return null;
                            }
                            flyInfo.mapId = monsterInfo.mapId;
                            flyInfo.pos = monsterInfo.position;
                        }
                        break;
                    case TaskTargetType.Collect:
                        if (task.State == Task_State.Completed)
                        {
                            flyInfo = GetNpcPos(task.Info.m_completenpc);
                        }
                        else
                        {
                            // The map comes from task.Info when it exists, otherwise from the
                            // collect definition. The position is read from the collect point in
                            // the XML config loaded by that map id.
                            CollectDef collectDef = SingleInstance<CollectDefManager>.instance.GetDataByID(id);
                            if (task.Info != null)
                            {
                                flyInfo.mapId = task.Info.m_targetmapId;
                            }
                            else
                            {
                                flyInfo.mapId = collectDef.m_mapID;
                            }
                            XmlConfigMap cm = new XmlConfigMap();
                            cm.LoadFile(flyInfo.mapId.ToString());
                            CollectXmlConfig xmlc = cm.Get<CollectXmlConfig>();
                            CollectInfo collectInfo = xmlc.Get(id);
                            flyInfo.pos = collectInfo.position;
                        }
                        break;
                    default:
                        // Unhandled target types keep a zero position, so FlyAnywhere refuses them
                        // even though a map id is set.
                        flyInfo.mapId = def.m_targetmapId;
                        flyInfo.pos = Vector3.zero;
                        Debug.LogError(string.Format("小飞鞋查找坐标错误,错误类型:{0}", task.ConditionsTargetType));
                        break;
                }
            }
            return flyInfo;
        }

        /// <summary>
        /// Resolves an NPC's map and its placed position on that map; returns null when the NPC has
        /// no definition.
        /// </summary>
        private FlyInfo GetNpcPos(int npcId)
        {
            FlyInfo flyInfo = new FlyInfo();
            NpcDef npcDef = SingleInstance<NpcDefManager>.instance.GetDataByID(npcId);
            if (npcDef == null)
            {
                UnityEngine.Debug.Log("没有id = " + npcId + "的NPC");
                return null;
            }
            flyInfo.mapId = npcDef.m_mapId;
            flyInfo.pos = BaseManager<CharacterManager>.instance.GetNPCPosByConfigID(npcDef.m_mapId, npcId);
            return flyInfo;
        }

        /// <summary>
        /// 判断任务是否允许使用飞鞋
        /// </summary>
        /// <returns><c>true</c>, if fly boot is allowed, <c>false</c> otherwise.</returns>
        /// <param name="task">Task.</param>
        public bool IsAllowUsedFlyBoot(TaskDef def, Task task)
        {
            // 1.对应功能是否开启
            bool isOpen = SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.FlyBoot, MainCharacterBase.instance.mInfo.Level, false);
            // If the fly-shoe function is still locked for the player's level, the result is false
            // before any task check.
            if (!isOpen)
                return false;
            // 2.是否在可以飞鞋类型内
            bool isAllow = false;
            if (task.miniTaskType == (int)MiniTaskType.HUANGBANG || task.miniTaskType == (int)MiniTaskType.SHIMEN) //师门皇榜所有任务都可飞鞋
            {
                isAllow = true;
            }
            else
            {
                switch (task.ConditionsTargetType)
                {
                    case TaskTargetType.Talk:
                   case TaskTargetType.OpenNpc:
                   case TaskTargetType.OpenFunction:
                   case TaskTargetType.Others:
                   case TaskTargetType.UseItem:
                   case TaskTargetType.OpenFunctionImmediaty:
                   case TaskTargetType.EnterMapinstance:
                        // UseItem and OpenFunctionImmediaty allow flying only once the task is
                        // completed. EnterMapinstance allows it in any state except Received.
                        // Talk, OpenNpc, OpenFunction and Others always allow it.
                        if (task.ConditionsTargetType == TaskTargetType.UseItem || task.ConditionsTargetType == TaskTargetType.OpenFunctionImmediaty)
                        {
                            if (task.State == Task_State.Completed)
                            {
                                isAllow = true;
                            }
                        }
                        else if(task.ConditionsTargetType == TaskTargetType.EnterMapinstance)
                        {
                            if(task.State != Task_State.Received)
                            {
                                isAllow = true;
                            }
                        }
                        else
                        {
                            isAllow = true;
                        }
                        break;
                    case TaskTargetType.Kill:
                    case TaskTargetType.Collect:
                        // Kill and Collect allow flying in any task state.
                        isAllow = true;
                        break;
                    default:
                        // Every other target type refuses flying.
                        isAllow = false;
                        break;
                }
            }
            return isAllow;
        }
    }
}
