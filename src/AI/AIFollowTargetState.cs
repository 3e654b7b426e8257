/*
 * Makes the main character follow its team captain while the team manager reports a following
 * state. Each think tick checks for blockers and asks the team manager whether the captain can be
 * followed. It then attacks nearby monsters, paths toward the captain on the same map, requests a
 * transfer to the captain's map, or hands off to the follow-fight state. The movement callbacks
 * share the isFollowing and isCooling flags with the think loop; arrival starts a short random
 * cooldown that suspends the state. OnUpdate resumes a cross-map follow when the shared
 * waitTeamUpdate value, set to 1 here before a transfer, reads 2.
 */
using DG.Tweening;
using System;
using System.Collections;

namespace AI
{
    public class AIFollowTargetState : MainCharacterAIStatesBase
    {
        /// <summary>
        /// Callbacks passed to MoveToTargetPos. They are bound in Enter, which skips binding while
        /// cooling, so the fields keep any earlier binding.
        /// </summary>
        private System.Action arrived;
        private System.Action cancelMove;
        /// <summary>
        /// True while a path move toward the captain is running; arrival or cancel clears it. While
        /// it is true, the think loop never hands off to follow-fight.
        /// </summary>
        private bool isFollowing = false;
         /// <summary>
         /// Last captain record returned by FindCaptain, kept between think ticks and OnUpdate.
         /// </summary>
         private ProtoMessage.RelationObject captain;
        private UnityEngine.Vector3 targetPos;
        /// <summary>
        /// Passed to the follow-fight state on handoff; its findDistance also bounds the
        /// nearby-monster search.
        /// </summary>
        private AutoAttackSkill autoAttack = new AutoAttackSkill();

        /// <summary>
        /// Set on arrival. While true, Enter, OnThinking and OnUpdate all return at once.
        /// </summary>
        private bool isCooling = false;
        /// <summary>
        /// Upper bound in seconds of the random cooldown; the wait is drawn between 0.05 and this
        /// value.
        /// </summary>
        private float coolingTime = 0.3f;

        public AIFollowTargetState()
        {
        }

        public override void Enter(Game.MainCharacterBase character, params object[] args)
        {
            // While cooling, the callbacks are not rebound and NeedMountDown is not set.
            if (isCooling)
                return;
            // Arrival and cancel both clear this flag again.
            Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.NeedMountDown = true;
            arrived = OnFollowTargetArrived;
            cancelMove = OnCancelMove;
        }

        public override bool KindOf(MainCharacterAIStateType e)
        {
            return e == MainCharacterAIStateType.AutoFollowTarget;
        }

        protected override void OnThinking()
        {
            if (isCooling)
                return;

            // Any manual joystick input skips this tick without leaving the state, so the player's
            // control wins.
            if (Game.GameGlobalData.moveControlDir != UnityEngine.Vector3.zero)
                return;

            // No following while the loading panel is shown or the character is dead.
            if (UIFrameWork.UIManager.Instance.IsShowPanel("ui_loading_panel"))
                return;
            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.GetState() == CharacterStateType.DEAD_STATE)
                return;

            if (Util.BaseManager<Game.TeamInfoManager>.Instance.GetFollowingState()) //有队伍
            {
                int abort = -1;
                MapDef mapLimit;
                // When IsCaptainFollowAble fails, abort 1 may show a tip first; every abort value
                // then ends in AIRecoverNone and returns.
                if (!Util.BaseManager<Game.TeamInfoManager>.Instance.IsCaptainFollowAble(out abort, out mapLimit))
                {
                    switch (abort)
                    {
                        case 1:
                            // CanFollow.mapID remembers the last map tipped about, so the tip
                            // isn't repeated every tick. For example, with mapID 0 and limit map
                            // 7, the tip shows and mapID becomes 7; later ticks with map 7 stay
                            // silent.
                            if(Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.CanFollow.mapID != mapLimit.m_id)
                            {
                                Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.CanFollow.mapID = mapLimit.m_id;
                                Util.SingleInstance.SingleInstance<Game.GameEventManager>.Instance.OnEvent(Game.GameEventEnum.MoveTips, string.Format(Util.Helper.GetLanguage(1392005), mapLimit.m_limitlevel, mapLimit.m_name));//队长去不了
                            }
                            // Falls through to the shared exit once the tip is handled.
                            goto default;
                        case -1://我去不了
                        default:
                            Util.BaseManager<MainCharacterAIHelper>.Instance.AIRecoverNone();
                            return;
                    }
                }

                // If no captain is found, nothing more happens this tick.
                if (Util.BaseManager<Game.TeamInfoManager>.Instance.FindCaptain(out captain))
                {
                    // Converts the network position to a Unity vector for both distance checks and
                    // pathing.
                    targetPos = Util.Helper.NetV3ToV3(captain.position);
                    var dis = UnityEngine.Vector3.Distance(Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position, targetPos);
                    Game.MessageCharacter monster = Util.BaseManager<Game.CharacterManager>.instance.GetCharacter(captain.id);
                    // Fighting is tested before catching up. It needs the captain's character to
                    // exist, auto mode to be on, a monster within autoAttack.findDistance, the
                    // same map as the captain, and the captain within FOLLOW_FIGHT_RANGE.
                    if (monster != null && MainCharacterAIHelper.isAutoRunning && Util.BaseManager<Game.CharacterManager>.instance.GetMonsterByDis(pos: Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position, dis: autoAttack.findDistance) != null
                        && Util.SingleInstance.SingleInstance<Game.SceneManager>.Instance.CurScene.MapID == captain.mapModelId
                        && dis < GameDefine.FOLLOW_FIGHT_RANGE)
                    {
                        autoAttack.Attack();
                    }
                    else if (Util.SingleInstance.SingleInstance<Game.SceneManager>.Instance.CurScene.MapID == captain.mapModelId && dis > GameDefine.FOLLOW_RANGE)
                    {
                        // Marked before the move so later ticks don't hand off to follow-fight
                        // while walking.
                        isFollowing = true;
                        // Paths to the captain on the current map with the arrival and cancel
                        // callbacks bound in Enter.
                        Util.BaseManager<MainCharacterAIHelper>.Instance.MoveToTargetPos(captain.mapModelId, targetPos, 2f, arrived, cancelMove,isFollow:false);
                    }
                    else if (Util.SingleInstance.SingleInstance<Game.SceneManager>.Instance.CurScene.MapID != captain.mapModelId )
                    {
                        MapDef mapDef = Util.SingleInstance.SingleInstance<MapDefManager>.Instance.GetDataByID(Util.SingleInstance.SingleInstance<Game.SceneManager>.Instance.CurScene.MapID);
                        MapDef captainMapDef = Util.SingleInstance.SingleInstance<MapDefManager>.Instance.GetDataByID(captain.mapModelId);
                        // When the captain is in a Copy_Map, no transfer is attempted.
                        if (captainMapDef.m_type == (int)ProtoMessage.Map_Type.Copy_Map)
                        {
                            return;
                        }
                        // A transfer is requested only when the block ids differ; the same block
                        // on a different map does nothing this tick.
                        if(mapDef.m_blockid != captainMapDef.m_blockid)
                        {
                            // A value of 1 marks a pending transfer; OnUpdate restarts pathing
                            // once the value reads 2.
                            Util.BaseManager<MainCharacterAIHelper>.Instance.waitTeamUpdate = 1;
                            Util.BaseManager<Game.TeamInfoManager>.Instance.RequestTeamStateUpdate();
                            Util.SingleInstance.SingleInstance<Game.SceneManager>.instance.RequestTransfertoMap(captain.mapModelId);
                        }

                        //不同场景需要queryAll更新再走
                    }
                    else if (!isFollowing)
                        Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.aiControl.ChangeState(MainCharacterAIStateType.AutoFollowFight, monster, autoAttack);
                }
            }
            else //没队伍
            {
                // This is the no-team path: the state recovers to none.
                Util.BaseManager<MainCharacterAIHelper>.Instance.AIRecoverNone();
            }

        }

        protected override void OnUpdate()
        {

            if (isCooling)
                return;

            // A value of 2 means the transfer wait is over. It is reset to 0 first so this block
            // runs once.
            if ( Util.BaseManager<MainCharacterAIHelper>.Instance.waitTeamUpdate == 2)
            {
                Util.BaseManager<MainCharacterAIHelper>.Instance.waitTeamUpdate = 0;
                // Stops any current movement before the new path starts.
                Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.moveControl.ChangeState(MoveStateEnum.None);
                // The result is not used. captain still holds the one found on the earlier think
                // tick.
                MapDef mapDef = Util.SingleInstance.SingleInstance<MapDefManager>.Instance.GetDataByID(captain.mapModelId);
                
                // Set before the lookup, so it stays true even if no captain is found.
                isFollowing = true;
                if(Util.BaseManager<Game.TeamInfoManager>.Instance.FindCaptain(out captain))
                {
                    // Uses the freshly found captain position, not the one from before the
                    // transfer.
                    targetPos = Util.Helper.NetV3ToV3(captain.position);
                    Util.BaseManager<MainCharacterAIHelper>.Instance.MoveToTargetPos(captain.mapModelId, targetPos, 2f, arrived, cancelMove, isFollow: false);
                }
            }
        }

        /// <summary>
        /// Arrival clears the mount-down and following flags, then starts the cooldown.
        /// </summary>
        private void OnFollowTargetArrived()
        {
            Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.NeedMountDown = false;
            isCooling = true;
            isFollowing = false;
            // The coroutine runs on the EffectQueuePlay MonoBehaviour, because this state class is
            // not one.
            UnityEngine.MonoBehaviour effectQueuePlayScript = EffectQueuePlay.Instance;
            effectQueuePlayScript.StartCoroutine(Cooling());
        }

        private IEnumerator Cooling()
        {
            // Waits a random time between 0.05 and coolingTime seconds, then lets the state act
            // again.
            yield return new UnityEngine.WaitForSeconds(UnityEngine.Random.Range(0.05f, coolingTime));
            isCooling = false;
        }

        /// <summary>
        /// Cancel clears the same two flags as arrival but starts no cooldown.
        /// </summary>
        private void OnCancelMove()
        {
            Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.NeedMountDown = false;
            isFollowing = false;
        }
    }
}
