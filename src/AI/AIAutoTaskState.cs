/*
 * Auto-runs a quest. Enter inspects the task state and sub-type, handles some cases at once (a
 * guild gate, a completion with no NPC, and sub-types 3 and 6), and otherwise picks a destination
 * delegate and an AutoTaskType step before starting a path. On arrival, OnPathCompleted acts on
 * that step: it talks to the hand-in NPC, opens a panel or function, or arms the collect or attack
 * helper. OnThinking drives collecting and killing each tick. Once the task completes, it resets
 * the AI and restarts auto-task after a delay, so Enter runs again.
 */
using Game;
using ProtoMessage;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.SingleInstance;
using SingleInstance = Util.SingleInstance;
using DG.Tweening;
using UI;
using Vector3 = UnityEngine.Vector3;

namespace AI
{
    public class AIAutoTaskState : MainCharacterAIStatesBase
    {
        Tweener tweenerTaskRunning;
        /// <summary>
        /// The step chosen in Enter. OnPathCompleted and OnThinking both branch on it, and
        /// OnThinking may switch it to Goto_Task_Talk.
        /// </summary>
        AutoTaskType curType;
        /// <summary>
        /// 使用到的技能释放器
        /// </summary>
        AutoAttackSkill autoAttackSkill = new AutoAttackSkill();
        AutoCollectAction autoCollectAction = new AutoCollectAction();
        /// <summary>
        /// Set from args[0] in Enter. Path, dialogue and delay callbacks read this field when they
        /// fire, so they see whatever task is current then, not the one that was current when they
        /// were scheduled.
        /// </summary>
        public Task targetTask;
        /// <summary>
        /// Holds the coroutine that waits for the hand-in NPC to load; it is cleared inside that
        /// coroutine's callback.
        /// </summary>
        Coroutine npcLoadWait;
        public AIAutoTaskState() : base()
        {

        }

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            // When cleared, the destination is the character's own position and OnPathCompleted
            // runs at once without pathing.
            var checkPath = true;
            MainCharacterAIHelper.FindPositionDelegate dele = null;
            // Starts as the task's target map; completed or ready-to-hand-in tasks switch it to
            // the completing NPC's map below.
            int mapid = 0;
            // args[0] must be a Task; anything else leaves targetTask null, and the next line
            // throws.
            this.targetTask = args[0] as Task;
            mapid = targetTask.Info.m_targetmapId;

            // A completed sub-type 4 task while not in a guild stops auto-run, shows a tip and
            // opens the guild panel with argument "1" instead of walking anywhere.
            if (targetTask.State == Task_State.Completed && this.targetTask.Info.m_subType == 4 && !BaseManager<GuildInfoManager>.instance.HasJoinedGuild())
            {
                BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(462));
                UIFrameWork.UIManager.Instance.ShowUI("ui_guild_panel", 1 + "");
                return;
            }

            // A completed task whose completing NPC id is 0 has no NPC to walk to, so completion
            // is requested directly through TasksManager.
            if (targetTask.State == Task_State.Completed && targetTask.Info.m_completenpc == 0)
            {
                BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                BaseManager<TasksManager>.instance.RequestTaskFinish(targetTask.Info.m_id);
                return;
            }

            if (targetTask.State == Task_State.Received)
            {
                
                    // Sub-type 3 goes to the task's Target NPC rather than the completing NPC. It
                    // also marks this task as TasksManager's current task, which the later
                    // callbacks check before acting.
                    if (targetTask.Info.m_subType == 3)
                {
                    int npcID = targetTask.Target;
                    NpcDef npcDef = SingleInstance.SingleInstance<NpcDefManager>.instance.GetDataByID(npcID);
                    BaseManager<TasksManager>.instance.m_curTask = targetTask;
                    // With the VIP fast flag, the character is transmitted to the NPC; otherwise
                    // it paths there with FindNpc. Both routes end with the same dialogue request,
                    // an optional NPC talk and an optional map-instance entry.
                    if (SingleInstance.SingleInstance<Vip_rechargeDefManager>.instance.IsVipXianmojieFast)
                    {
                        BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                        Vector3 pos = SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetNpcPos(npcID);
                        BaseManager<MainCharacterAIHelper>.instance.TransmitToNpcPos(npcDef.m_mapId, BaseManager<CharacterManager>.Instance.GetNPCPosByConfigID(npcDef.m_mapId,npcID), npcID, () =>
                           {
                               if (targetTask.CompletedTalkID > 0)
                               {
                                   // The 2-second delay starts after the transmit completes; if
                                   // m_curTask has been cleared by then, nothing is sent.
                                   Helper.AddDelayAction(2f, () => {
                                       if (Util.BaseManager<TasksManager>.instance.m_curTask != null)
                                       {
                                          
                                           BaseManager<MapInstanceData>.instance.ReqXianMoJieDialogue(targetTask.CompletedTalkID, npcID);

                                           // The map-instance request waits until the NPC talk
                                           // closes, so entry happens after the dialogue.
                                           SingleInstance.SingleInstance<GameGlobalData>.instance.ShowNpcTalk(targetTask.CompletedTalkID, npcID, () => { 
                                               if (targetTask.ConditionsTargetType == TaskTargetType.EnterMapinstance)
                                               {
                                                   BaseManager<MapInstanceData>.instance.ReqEnterMapInstance(targetTask.ConditionsTarget);
                                               }
                                           });
                                       }
                                   });
                                  
                               }
                               else
                               {
                                   
                                   // Without a positive talk id, no talk is shown, but the
                                   // dialogue request is still sent with the id as it stands
                                   // before the optional map entry.
                                   Helper.AddDelayAction(2f, () => {
                                       if (Util.BaseManager<TasksManager>.instance.m_curTask != null)
                                       {
                                           BaseManager<MapInstanceData>.instance.ReqXianMoJieDialogue(targetTask.CompletedTalkID, npcID);
                                           if (targetTask.ConditionsTargetType == TaskTargetType.EnterMapinstance)
                                           {
                                               BaseManager<MapInstanceData>.instance.ReqEnterMapInstance(targetTask.ConditionsTarget);
                                           }
                                       }
                                   });
                               }
                           }, null);
                    }
                    else
                    {
                        Util.BaseManager<MainCharacterAIHelper>.instance.FindNpc(npcID, 3f, () =>
                        {
                            // The walk may end after the task has stopped being current; in that
                            // case nothing else happens.
                            if (Util.BaseManager<TasksManager>.instance.m_curTask == null)
                            {
                                return;
                            }
                            if (targetTask.CompletedTalkID > 0)
                            {

                                BaseManager<MapInstanceData>.instance.ReqXianMoJieDialogue(targetTask.CompletedTalkID, npcID);
                                SingleInstance.SingleInstance<GameGlobalData>.instance.ShowNpcTalk(targetTask.CompletedTalkID, npcID, () =>
                                {
                                    if (targetTask.ConditionsTargetType == TaskTargetType.EnterMapinstance)
                                    {
                                        BaseManager<MapInstanceData>.instance.ReqEnterMapInstance(targetTask.ConditionsTarget);
                                    }
                                });
                            }
                            else
                            {
                                if (targetTask.ConditionsTargetType == TaskTargetType.EnterMapinstance)
                                {
                                    BaseManager<MapInstanceData>.instance.ReqEnterMapInstance(targetTask.ConditionsTarget);
                                }
                            }
                        }, null);
                    }
                    // Sub-type 3 never reaches the generic path logic below.
                    return;
                }

                // Sub-type 6 travels to a map and position held in MapInstanceData.julingTask
                // rather than to an NPC. If that data is missing, Enter returns without resetting
                // the AI.
                if (targetTask.Info.m_subType == 6)
                {

                    var dunjuTask = Util.BaseManager<MapInstanceData>.instance.julingTask;

                    if (dunjuTask == null)
                        return;

                    int mapId = dunjuTask.mapid;
                    ProtoMessage.Vector3 pos = dunjuTask.pos;
                    if (SingleInstance.SingleInstance<Vip_rechargeDefManager>.instance.IsVipJulingFast)
                    {
                        BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                        BaseManager<MainCharacterAIHelper>.instance.TransmitToTargetPos(mapId, pos, () =>
                        {
                            BaseManager<MainCharacterMountHelper>.Instance.RequestMountStatus(false);
                            BaseManager<TasksManager>.instance.m_curTask = targetTask;
                            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position = Helper.NetV3ToV3NoSample(pos);
                            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
                            UnityEngine.AI.NavMeshHit hit;
                            // If NavPathControl.IsOnNavMesh with 3 reports false,
                            // NavMesh.SamplePosition looks for the closest mesh point within 10
                            // units in any area. For example, a spot 6 units from the mesh moves
                            // onto it, while a spot 12 units away keeps its position.
                            if (!NavPathControl.IsOnNavMesh(Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, 3) &&  UnityEngine.AI.NavMesh.SamplePosition(Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, out hit, 10, UnityEngine.AI.NavMesh.AllAreas))
                            {
                                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position = hit.position;
                            }
                            // After 2 seconds, the refresh is requested only if the task is still
                            // current and of the EnterMapinstance kind.
                            Helper.AddDelayAction(2f, () =>
                            {
                                if (BaseManager<TasksManager>.instance.m_curTask != null)
                                {
                                    if (targetTask.ConditionsTargetType == TaskTargetType.EnterMapinstance)
                                    {
                                        BaseManager<MapInstanceData>.instance.ReqJuLingNpcRefresh();
                                    }
                                }
                            });
                        }, null, false);

                    }
                    else
                    {
                        // Slow route: walk to the point on the given map, then dismount, request
                        // the team transmit and the refresh, and stop the AI. Unlike the fast
                        // route, it neither sets m_curTask nor checks the target type.
                        BaseManager<MainCharacterAIHelper>.instance.MoveToTargetPos(mapId, Helper.NetV3ToV3(pos), 2f, () =>
                        {
                            BaseManager<MainCharacterMountHelper>.Instance.RequestMountStatus(false);
                            BaseManager<TeamInfoManager>.instance.RequestTeamPlayerTransmit();
                            BaseManager<MapInstanceData>.instance.ReqJuLingNpcRefresh();
                            BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                        });
                    }
                    return;
                }
            }

            // A hand-in task counts as ready once the bag holds at least MaxNumber of the target
            // item, e.g. 5 of 5, even while its state is not yet Completed.
            bool isHandleInTask = false;
            if (targetTask != null && targetTask.TargetType == Task_Detai_Type.PLAYER_ITEM_HAND_IN && BaseManager<ItemBagPack>.instance.GetItemNumber(targetTask.Target, Bag_Type.Bag) >= targetTask.MaxNumber)
                isHandleInTask = true;
            // Ready tasks go back to the completing NPC on that NPC's own map; if the NPC config
            // is missing, the task's target map is kept and a log line is written.
            if (targetTask.State == Task_State.Completed || isHandleInTask)
            {
                NpcDef def = SingleInstance.SingleInstance<NpcDefManager>.Instance.GetDataByID(targetTask.Info.m_completenpc);
                if (def != null)
                {
                    mapid = def.m_mapId;
                }
                else
                {
                    Debug.Log(string.Format("检查id = {0}的NPC配置", targetTask.Info.m_completenpc));
                }
                // Passed as a delegate, so the position is read from the scene each time it is
                // called rather than captured here.
                dele = () => { return SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetNpcPos(targetTask.Info.m_completenpc); };
                curType = AutoTaskType.Goto_Task_Talk;
            }
            else if (targetTask.ConditionsTargetType == TaskTargetType.Kill)
            {
                // Recover is called on the attack helper before the walk. Its target id is set
                // only on arrival in OnPathCompleted, and OnThinking attacks only when that id
                // matches the task target.
                autoAttackSkill.Recover();
                dele = () => { return SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetMonsterPos(targetTask.ConditionsTarget); };
                curType = AutoTaskType.Goto_TaskKill;
            }
            else if (targetTask.ConditionsTargetType == TaskTargetType.OpenNpc)
            {
                dele = () => { return SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetNpcPos(targetTask.Info.m_completenpc); };
                curType = AutoTaskType.Goto_OpenNpcPanel;
            }
            else if (targetTask.ConditionsTargetType == TaskTargetType.OpenFunction)
            {
                dele = () => { return SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetNpcPos(targetTask.Info.m_completenpc); };
                curType = AutoTaskType.Goto_OpenFunction;
            }
            else if (targetTask.ConditionsTargetType == TaskTargetType.Collect)
            {
                // A spawned collect object is preferred; otherwise the scene's configured collect
                // position is used.
                dele = () => {
                    Collect c = BaseManager<CharacterManager>.instance.FindCollect(targetTask.ConditionsTarget);
                    if (c != null)
                        return c.transform.position;
                     return SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetCollcetPos(targetTask.ConditionsTarget);
                };
                curType = AutoTaskType.Goto_Task_Collect;
            }
            else if (targetTask.ConditionsTargetType == TaskTargetType.Others)
            {
                dele = () => { return SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetNpcPos(targetTask.Info.m_completenpc); };
                curType = AutoTaskType.Goto_Task_Talk_Check;
            }
            else if (targetTask.ConditionsTargetType == TaskTargetType.UseItem)
            {
                if (targetTask.State == Task_State.Completed)
                {
                    curType = AutoTaskType.Goto_Task_Talk;
                    dele = () => { return SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetNpcPos(targetTask.Info.m_completenpc); };
                }
                else
                {
                    // UseItem and OpenFunctionImmediaty targets need no walk: the destination is
                    // the character itself and checkPath is cleared. UseItem also sends the
                    // request to use the item from the bag right away.
                    dele = () => { return MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position; };
                    curType = AutoTaskType.Goto_UseItem;
                    checkPath = false;
                    BaseManager<ItemBagPack>.Instance.RequestUseBackpackItemByConfigId(targetTask.ConditionsTarget);
                }              
            }
            else  if (targetTask.ConditionsTargetType == TaskTargetType.OpenFunctionImmediaty)
            {
                if (targetTask.State == Task_State.Completed)
                {
                    curType = AutoTaskType.Goto_Task_Talk;
                    dele = () => { return SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetNpcPos(targetTask.Info.m_completenpc); };
                }
                else
                {
                    dele = () => { return MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position; };
                    curType = AutoTaskType.Goto_OpenFunction;
                    checkPath = false;
                }
            }
            else
            {
                // Every other target type walks to the completing NPC and talks.
                dele = () => { return SingleInstance.SingleInstance<SceneManager>.instance.CurScene.GetNpcPos(targetTask.Info.m_completenpc); };
                curType = AutoTaskType.Goto_Task_Talk;
            }
            if (checkPath)
            {
                // Uses an arrival radius of 2, with OnPathCompleted as the completion callback and
                // no cancel callback.
                BaseManager<MainCharacterAIHelper>.instance.MoveToTargetPos(mapid, dele, 2f, OnPathCompleted, null);
            }
            else
            {
                OnPathCompleted();
            }
        }

        /// <summary>
        /// Acts on the step chosen in Enter once the character arrives, or at once when no path was
        /// needed. Collect and kill steps only arm a helper and leave the work to OnThinking. Talk,
        /// panel and function steps end by resetting the AI themselves.
        /// </summary>
        void OnPathCompleted()
        {
            switch (curType)
            {
                case AutoTaskType.None:
                    break;
                    
                case AutoTaskType.Goto_Task_Talk:
                    {
                        TalkWithNPC();
                    }
                    break;
                case AutoTaskType.Goto_MapInstance:
                    {
                        BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                        NPC npc = BaseManager<CharacterManager>.instance.GetNPCByConfigID(targetTask.Info.m_completenpc);
                        BaseManager<MapInstanceData>.instance.ReqNpcEnterMap(npc.GetNpcMapid(), npc.mInfoBase.ID);
                        break;
                    }
                case AutoTaskType.Goto_OpenNpcPanel:
                    {
                        //应该有两种情况，一种是触发对白，一种是打开界面，此处打开界面
                        if (targetTask != null && targetTask.State == Task_State.Completed)
                        {
                            TalkWithNPC();
                        }
                        else
                        {
                            BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                            NPC npc = BaseManager<CharacterManager>.instance.GetNPCByConfigID(targetTask.Info.m_completenpc);
                            if (npc == null)
                            {
                                Debug.Log(string.Format("未找到NPC, taskId = {0}", targetTask.Info.m_id));
                                return;
                            }
                            OpenNpcPanel(npc);
                        }
                        break;
                    }
                case AutoTaskType.Goto_Task_Collect:
                    {
                        // OnThinking collects only while targetCollectId equals the task target,
                        // so setting the id here (after clearing the other fields) is what starts
                        // collecting.
                        this.autoCollectAction.curTarget = null;
                        this.autoCollectAction.targetCollectId = this.targetTask.ConditionsTarget;
                        this.autoCollectAction.isCollecting = false;
                        break;
                    }

                case AutoTaskType.Goto_OpenFunction:
                    {
                        if (targetTask != null && targetTask.State == Task_State.Completed)
                        {
                            TalkWithNPC();
                        }
                        else
                        {
                            BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();

                            // The task's target data is reused as panel arguments:
                            // ConditionsTarget picks the OpenUIEnum panel, followed by the param,
                            // MaxNumber and Target.
                            UIHelper.HelpShowUIPanel((OpenUIEnum)targetTask.ConditionsTarget, targetTask.ConditionsTargetParam, targetTask.MaxNumber, targetTask.Target);
                        }
                        break;
                    }
                case AutoTaskType.Goto_TaskKill:
                    {
                        // Setting the monster id arms OnThinking's kill branch; until then, that
                        // branch does nothing for this step.
                        autoAttackSkill.targetMonsterId = targetTask.ConditionsTarget;
                        break;
                    }
                case AutoTaskType.Goto_Position:
                    break;
                // Goto_Task_Talk_Check and Goto_UseItem talk only if the task is already
                // completed; otherwise OnThinking has nothing to do for them.
                case AutoTaskType.Goto_Task_Talk_Check:
                    {
                        if (targetTask != null && targetTask.State == Task_State.Completed)
                        {
                            TalkWithNPC();
                        }
                        break;
                    }
                case AutoTaskType.Goto_UseItem:
                    {
                        if (targetTask != null && targetTask.State == Task_State.Completed)
                        {
                            TalkWithNPC();
                        }
                        break;
                    }
            }
        }
        //参数为 [目标怪物ID]
        public override bool KindOf(MainCharacterAIStateType e)
        {
            return e == MainCharacterAIStateType.AutoTask;
        }

        /// <summary>
        /// Zeroing targetCollectId stops a later entry from collecting before OnPathCompleted sets
        /// the id again.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            autoCollectAction.targetCollectId = 0;
        }

        /// <summary>
        /// 状态思考
        /// </summary>
        protected override void OnThinking()
        {
            // Only the collect and kill steps do work per tick; every other step waits for its own
            // callbacks.
            switch (curType)
            {

                case AutoTaskType.Goto_Task_Collect:
                    {
                        if (targetTask != null && targetTask.State == Task_State.Completed)
                        {
                            // Once the task completes, the AI is reset and auto-task restarts
                            // after AUTO_FIGHT_NOCONTROL_SEC_LATER plus 0.2 seconds, so Enter runs
                            // again with the completed state.
                            BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                            Helper.AddDelayAction(GameDefine.AUTO_FIGHT_NOCONTROL_SEC_LATER + 0.2f, () =>
                            {
                                if (targetTask != null)
                                {
                                    this.autoCollectAction.targetCollectId = 0;
                                    BaseManager<MainCharacterAIHelper>.Instance.AutoTaskOn(targetTask.ConfigID);
                                }
                            });
                            return;
                        }
                        else
                        {
                            // Before arrival the id differs (it is 0 at first and after a
                            // release), so nothing happens until OnPathCompleted arms it.
                            if (this.autoCollectAction.targetCollectId == targetTask.ConditionsTarget)
                            {
                                autoCollectAction.Collect();
                            }
                            else
                            {
                                return;
                            }
                        }

                        break;
                    }
                case AutoTaskType.Goto_TaskKill:
                    {
                        if (targetTask != null && targetTask.State == Task_State.Completed)
                        {
                            // Switching the step keeps further ticks from scheduling the restart a
                            // second time.
                            curType = AutoTaskType.Goto_Task_Talk;
                            BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                            Helper.AddDelayAction(GameDefine.AUTO_FIGHT_NOCONTROL_SEC_LATER + 0.2f, () =>
                            {
                                if (targetTask != null)
                                {
                                    BaseManager<MainCharacterAIHelper>.Instance.AutoTaskOn(targetTask.ConfigID);
                                }
                            });
                            return;
                        }
                        else
                        {
                            if (this.autoAttackSkill.targetMonsterId == targetTask.ConditionsTarget)
                            {
                                // Attacks continue only while a monster with the target id is
                                // within findDistance. When none remain, the id is cleared and
                                // auto-task restarts, so Enter paths again to the scene's monster
                                // position.
                                var monsterList = CharacterManager.Instance.GetSpecialMonsterListByDis(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, autoAttackSkill.findDistance, autoAttackSkill.targetMonsterId);
                                if (monsterList != null && monsterList.Count > 0)
                                {
                                    autoAttackSkill.Attack();
                                }
                                else
                                {
                                    autoAttackSkill.targetMonsterId = 0;
                                    BaseManager<MainCharacterAIHelper>.instance.AutoTaskOn(targetTask.ConfigID);
                                }
                            }
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Selects the NPC, turns it on the horizontal plane to face the player, and triggers its
        /// click handling as if the player had tapped it.
        /// </summary>
        private void OpenNpcPanel(NPC npc)
        {
            SingleInstance.SingleInstance<GameGlobalData>.instance.SelectCharacter = npc;
            
            Vector3 toPlayer = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.m_transform.position - npc.m_transform.position;
            toPlayer.y = 0;
            toPlayer.Normalize();
            npc.m_transform.forward = toPlayer;
            npc.OnRayClick();
        }
        /// <summary>
        /// Plays the hand-in dialogue with the completing NPC. Both characters turn to face each
        /// other and the talk is shown. When the talk closes, the AI stops, the dialogue-over
        /// request is sent and the NPC turns back to its original facing. If the NPC is not loaded
        /// yet, it retries once the NPC exists.
        /// </summary>
        private void TalkWithNPC(bool check = true)
        {
            NPC npc = BaseManager<CharacterManager>.instance.GetNPCByConfigID(targetTask.Info.m_completenpc);
            if (npc != null)
            {
                MainCharacterBase mainCharacter = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance();
                // The NPC's facing before the talk, restored when the talk ends unless it is zero.
                Vector3 originDir = npc.transform.forward;
                // dir points from the player to the NPC, flattened. The NPC looks at its position
                // minus dir, toward the player, and the player looks at its position plus dir,
                // toward the NPC. A zero dir, as when both stand on the same spot, skips the
                // turning.
                Vector3 dir = npc.transform.position - mainCharacter.transform.position;
                dir.y = 0;
                Vector3 temp = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position;
                if (!dir.Equals(Vector3.zero))
                {
                    npc.transform.DOLookAt(npc.transform.position - dir, GameDefine.COMMON_CHARACTER_ROTATE_DURATION);
                    mainCharacter.transform.DOLookAt(mainCharacter.transform.position + dir, GameDefine.COMMON_CHARACTER_ROTATE_DURATION);
                }
                mainCharacter.mInfo.Dir = dir;
                SingleInstance.SingleInstance<GameGlobalData>.instance.ShowNpcTalk(targetTask.Info.m_completetalkid, targetTask.Info.m_completenpc, () =>
                    {
                        BaseManager<MainCharacterAIHelper>.instance.AIRecoverNone();
                        BaseManager<TasksManager>.Instance.RequestDialogOver(targetTask.Info.m_id, npc.mInfoBase.ID);
                        if (npc != null && !originDir.Equals(Vector3.zero))
                        {
                            npc.transform.DOLookAt(npc.transform.position + originDir, GameDefine.COMMON_CHARACTER_ROTATE_DURATION);
                        }
                    });
            }
            else
            {
                // If the NPC has not loaded yet, one coroutine waits for it and then retries.
                // npcLoadWait makes sure only one wait runs at a time.
                if (npcLoadWait != null)
                    return;
                npcLoadWait = EffectQueuePlay.Instance.StartCoroutine(WaitingForLoading(() =>
                {
                    TalkWithNPC(false);
                    npcLoadWait = null;
                }));
            }
        }

        /// <summary>
        /// Polls once per frame until the completing NPC exists, then runs the action. It reads
        /// targetTask each frame, so if the task changes mid-wait, the NPC it waits for changes
        /// too.
        /// </summary>
        IEnumerator WaitingForLoading(System.Action action)
        {
            while (BaseManager<CharacterManager>.instance.GetNPCByConfigID(targetTask.Info.m_completenpc) == null)
            {
                yield return null;
            }
            action();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
        }

    }
}
