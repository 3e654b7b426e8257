/*
 * Reacts to a refresh of the JuLing task NPC. With a positive NPC id it waits for NPCs to show
 * near the player on a normal map that is not loading, then has a team captain who can find that
 * NPC ask to enter its map. With any other id it stores the task's map and position instead, and
 * restarts the auto task once the player is on a normal map. The VIP fast path waits two seconds
 * before starting the wait and sends nothing while there is no current task.
 */
using ProtoMessage;
using System.Collections.Generic;
using Util;
using Util.SingleInstance;
using Util.Network.NetWorkMessage;
using Util.Network;
using Game;
using SingleMode;
using UIFrameWork;
using UnityEngine;
using Util.DebugTools;

namespace ProtoNetWorkMessage
{
    public class ProcesserJuLingNpcRefreshResponse : ProcesserBase<JuLingNpcRefreshResponse, ProcesserJuLingNpcRefreshResponse>
    {
        public const int ID = 2041163;

        public override void process()
        {
            // npcid is written for every message, zero included, before the branch below reads it.
            BaseManager<MapInstanceData>.instance.julingTask.npcid = m_ProtoObj.npcId;
            if (m_ProtoObj.position != null)
            {
                Debug.Log("聚灵任务数据 ：NpcID:" + m_ProtoObj.npcId +"  MapID:"+ m_ProtoObj.mapId + "  Npc位置：" + m_ProtoObj.position.x
                    + "   " + m_ProtoObj.position.y + "   " + m_ProtoObj.position.z);
            }
            else
            {
                Debug.Log("聚灵任务数据 ：NpcID:" + m_ProtoObj.npcId + "  MapID:" + m_ProtoObj.mapId + "  Npc位置:" + "没有");
            }


            //聚灵发送的NpcID有值，需要进入副本
            if (m_ProtoObj.npcId>0)
            {
                //vip特权 聚灵飞向怪物
                if (SingleInstance<Vip_rechargeDefManager>.instance.IsVipJulingFast)
                {
                    // VIP path: the wait only begins after a two second delay.
                    Helper.AddDelayAction(2f, () =>
                    {
                        Helper.WaitForCondition(WaitForConditionType.WaitNpc, () =>
                        {
                            // Only the VIP path checks for a current task; without one nothing is
                            // sent, even when the NPC exists.
                            if (BaseManager<TasksManager>.instance.m_curTask == null)
                            {
                                return;
                            }
                            // The NPC is looked up again by id at this point, so it may be missing
                            // even though other NPCs were near; then no request is sent.
                            NPC npc = BaseManager<CharacterManager>.instance.GetNPC(m_ProtoObj.npcId);
                            //npc存在 而且是队长
                            if (npc != null && BaseManager<TeamInfoManager>.instance.IsCaptain())
                            {
                                // Only the team captain sends the entry request, with the NPC's
                                // own map id and its info id.
                                BaseManager<MapInstanceData>.instance.ReqNpcEnterMap(npc.GetNpcMapid(), npc.mInfoBase.ID);
                            }
                        }
                        , () =>
                        {
                            Debug.Log("未有npc刷出");
                        }
                        , () =>
                        {
                            // Looks for any NPC within 10 units of the main character, not this
                            // NPC in particular, and logs each one found.
                            List<MessageCharacter> nearNpcs = BaseManager<CharacterManager>.instance.GetNpcsByDis(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position,10);
                            foreach (MessageCharacter mess in nearNpcs)
                            {
                                DebugHelper.Log("附近npc：" + mess.mInfoBase.Name + mess.mInfoBase.ID, DebugTypeEnum.Base);
                            }
                            // True only with at least one NPC near, a normal map as the current
                            // scene type and no load in progress.
                            return nearNpcs.Count > 0 && SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Normal_Map && !SingleInstance<SceneManager>.instance.IsLoading;
                        }
                        , 20);
                    });

                }
                else
                {
                    // Non-VIP path: the same wait and test, without the delay or the current-task
                    // check.
                    Helper.WaitForCondition(WaitForConditionType.WaitNpc, () =>
                    {
                        NPC npc = BaseManager<CharacterManager>.instance.GetNPC(m_ProtoObj.npcId);
                        //npc存在 而且是队长
                        if (npc != null && BaseManager<TeamInfoManager>.instance.IsCaptain())
                        {
                            BaseManager<MapInstanceData>.instance.ReqNpcEnterMap(npc.GetNpcMapid(), npc.mInfoBase.ID);
                        }
                    }
                , () =>
                {
                    Debug.Log("未有npc刷出");
                }
                , () =>
                {
                    List<MessageCharacter> nearNpcs = BaseManager<CharacterManager>.instance.GetNpcsByDis(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, 10);
                    foreach (MessageCharacter mess in nearNpcs)
                    {
                        DebugHelper.Log("附近npc：" + mess.mInfoBase.Name + mess.mInfoBase.ID, DebugTypeEnum.Base);
                    }
                    return nearNpcs.Count > 0 && SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Normal_Map && !SingleInstance<SceneManager>.instance.IsLoading;
                }
                , 20);

                }
            }
            else
            {
                //其他队组长发送聚灵完成 但队员接不到
                BaseManager<MapInstanceData>.instance.julingTask.mapid = m_ProtoObj.mapId;
                // With no NPC id, the task's map and position are kept so the auto task can use
                // them.
                BaseManager<MapInstanceData>.instance.julingTask.pos = m_ProtoObj.position;
                //但组长完成时，还未走到传送点
                if (SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Normal_Map)
                {
                    // Already on a normal map: the auto task restarts after half a second.
                    Helper.AddDelayAction(0.5f, () =>
                    {
                        BaseManager<AI.MainCharacterAIHelper>.instance.AutoTaskOn(m_ProtoObj.taskId);
                    });
                }
                else
                {
                    // Otherwise the restart waits until a normal map is current and not loading,
                    // then runs one second later.
                    Helper.WaitForCondition(WaitForConditionType.WaitInstanceJuLing,()=>
                    {
                        Helper.AddDelayAction(1f, () =>
                        {
                            BaseManager<AI.MainCharacterAIHelper>.instance.AutoTaskOn(m_ProtoObj.taskId);
                        });
                    },()=>
                    {
                        Debug.Log("未等到回到普通地图");
                    }, ()=> 
                    {
                        return SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Normal_Map && !SingleInstance<SceneManager>.instance.IsLoading;
                    }
                    , 20);
                }
            }
        }
    }

}
