/*
 * Holds an automatic move request and the state that carries the main character to it. Enter first
 * checks that the character is near the navmesh; if it is not, it snaps the character onto the
 * navmesh, resets AI, shows a tip and returns. Otherwise it passes the target to the character's
 * path finder with a completion callback and may start fast running; Update is empty, so the
 * finder does the moving. Release stops the finder, sends a stop message, fires any pending cancel
 * callback and ends fast running.
 */
using Game;
using UnityEngine.AI;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
namespace Game
{
    /// <summary>
    /// One auto-move request: start and target positions, a stop distance, whether to skip
    /// mounting, and callbacks for completion and cancellation. The states in this document set
    /// each callback to null right after calling it.
    /// </summary>
    public class AutoMoveActionData
    {
        public bool withoutMount = false; //不上坐骑
        public Vector3 startPos;
        public Vector3 targetPos;
        private float m_targetDist;

        public float targetDist
        {
            // Reads never return less than 0.3, so a zero or negative distance reads as 0.3, while
            // the stored value stays as it was set.
            get { return Mathf.Max(0.3f, m_targetDist); }
            set { m_targetDist = value; }
        }

        public Action onCompleted;
        public Action onCancel;
        public bool isPossive;
        private List<NavPathFixedObject> fixedList = new List<NavPathFixedObject>();
    }

    class AutoMoveState : MoveControlStateBase
    {
        private Tweener tweenerFastRunning;
        private int checkTimes = 0;
        private List<Vector3> curPaths = new List<Vector3>();
        public AutoMoveActionData curData = new AutoMoveActionData();
        private float _deltaTimeFindingPathCrash = 0;
        private Vector3 lastPos;

        public AutoMoveState()
        {
        }

        public override void Enter(CharacterUnitBase data, params object[] args)
        {
            
            // The on-navmesh check uses a radius of 3 and is skipped during a scene change; the
            // snap then searches up to 50 units.
            if(!NavPathControl.IsOnNavMesh(Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, 3)
                 && !Util.SingleInstance.SingleInstance<SceneManager>.Instance.isChangeScene )
            {
                Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position = NavPathControl.GetSamplePosition(Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position,50);
                Util.BaseManager<AI.MainCharacterAIHelper>.instance.AIRecoverNone(1);
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Util.Helper.GetLanguage(42));
                return;
            }
            
            // Reached only when the character is near the navmesh; curData then serves the
            // completion callback and the later release.
            curData = args[0] as AutoMoveActionData;
            {
                Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.NavmeshFind.GetPath(curData.targetPos,
                    GameDefine.CLOSE_TO_TARGET_DIST,curData.withoutMount, () =>
                    {
                        // Clearing onCancel first means a later OnRelease for this request finds
                        // no cancel callback to report after the move has completed.
                        curData.onCancel = null; 
                        RecoverState();
                        if (curData.onCompleted != null)
                        { 
                            // A mounted character is dismounted before the completion callback
                            // runs, unless NeedMountDown is set.
                            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.meshControl != null &&
                                Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.meshControl.IsMountNow &&
                                !Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.NeedMountDown)
                            {
                                Util.BaseManager<MainCharacterMountHelper>.instance.RequestMountStatus(false, false, false);
                            }
                            curData.onCompleted();
                            // Cleared after the call so that the callback runs once even if
                            // completion is reported again.
                            curData.onCompleted = null;
                        }
                    });
            }
            EnterFastRunning();
        }

        public override bool KindOf(MoveStateEnum e)
        {
            return e == MoveStateEnum.AutoMove;
        }

        public override void OnRelease(CharacterUnitBase data, params object[] args)
        {
            // The finder is stopped before the final position goes out, so no further path step
            // follows the stop message.
            Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.NavmeshFind.Stop();
            SendMessage(data, data.m_transform.position, Vector3.zero, data.m_transform.position);
            sendTime = GameDefine.MOVE_SENDMESSAGE_INTERVAL * 0.8f; 
            if (Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.GetInstance() != null)
            {
                Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.instance.SetAutoRotateEnable(false);
            }
            if (curData.onCancel != null)
            {
                curData.onCancel();
                curData.onCancel = null;
            }

            curPaths.Clear();
            ExitFastRunning();
        }

        public override void Update(CharacterUnitBase data)
        {
        }


        /// <summary>
        /// Moves the main character one frame along dir at its speed while keeping it on the
        /// navmesh, and sends a position message once per send interval. Input is ignored while the
        /// character cannot move, unless possive is true.
        /// </summary>
        private void AutoMove(Vector3 dir, bool possive)
        {
            if (!Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.IsMoveAble &&
                !possive)
            {
                return;
            }

            var mc = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance;
            mc.mInfoBase.Dir = dir;
            Vector3 currPos = mc.transform.position;
            Vector3 newPos = mc.transform.position + mc.mInfoBase.Dir * mc.mInfoBase.Speed * Time.deltaTime;

            // If the step crosses a navmesh edge, the new position is pulled back to the hit point
            // and pushed 0.033 along the edge normal, or along world right when the normal is
            // zero.
            if(NavMesh.Raycast(currPos, newPos, out var n, NavMesh.AllAreas))
            {
                if(!n.normal.Equals(Vector3.zero))
                    newPos = n.position + n.normal * 0.033f;
                else
                    newPos = n.position + Vector3.right * 0.033f;
            }
            Vector3 oldPos = mc.transform.position;

            //récupère la position du sol grâce au navmesh
            if (NavMesh.SamplePosition(newPos, out n, 1, NavMesh.AllAreas))
            {
                newPos.y = n.position.y;
                mc.transform.position = newPos;
            }
            else if (mc.GetCharacterType() == CharacterType.MainCharacter &&
                     mc.meshControl != null &&
                     mc.meshControl.IsMountNow &&
                     Util.BaseManager<MainCharacterMountHelper>.instance.CurrentFlyState == 0)
            {
                CollisionFlags colls = mc.GetComponentInChildren<CharacterController>()
                    .Move(newPos - oldPos);
                
                //CharacterController.Move拒绝对两个相同方向及长度的向量执行两次Move，所以要模拟竖直下降
                colls = mc.GetComponentInChildren<CharacterController>().Move(Vector3.down * 10f * Time.deltaTime);
                
                // No collision on the downward move means nothing was hit below, and wings status
                // 2 is requested.
                if (colls == CollisionFlags.None)
                {
                    Util.BaseManager<MainCharacterMountHelper>.instance.RequestWingsStatus(2);
                }
            }

            {
                // The timer adds frame time and resets to 0 on each send, so messages go out once
                // per interval rather than every frame, each carrying the old and new positions.
                sendTime += Time.deltaTime;
                if (sendTime > GameDefine.MOVE_SENDMESSAGE_INTERVAL)
                {
                    sendTime = 0;
                    SendMessage(mc, oldPos, dir, newPos);
                }
            }
        }

        private void EnterFastRunning()
        {
            // During an auto task, while the mount function is not open at the character's level,
            // fast running starts after the startup delay; the delayed action checks the state
            // again before sending.
            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.aiControl.GetState()
                .KindOf(AI.MainCharacterAIStateType.AutoTask) &&
                !Util.SingleInstance.SingleInstance<OpenFunctionDefManager>.instance.CheckFunctionOpen(
                    GameDefine.FunctionOpen.ZUOQI,
                    Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
            {
                if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ActionState !=
                    CharacterMountStateType.Fast_Running)
                {
                    tweenerFastRunning = Util.Helper.AddDelayAction(GameDefine.TASK_RUNNING_STARTUP_DURATION, () =>
                    {
                        if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo
                            .ActionState != CharacterMountStateType.Fast_Running)
                        {
                            Util.BaseManager<MainCharacterMountHelper>.instance.SendMountState(
                                CharacterMountStateType.Fast_Running);
                        }
                    });
                }
            }

            // On maps where IsFast is true, fast running is requested at once.
            if (Util.BaseManager<MapInstanceData>.instance.IsFast() &&
                Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ActionState !=
                CharacterMountStateType.Fast_Running &&
                Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ActionState !=
                CharacterMountStateType.Fast_Running)
            {
                Util.BaseManager<MainCharacterMountHelper>.instance.SendMountState(CharacterMountStateType.Fast_Running);
            }
        }

        /// <summary>
        /// Kills any pending delayed start and, if fast running is active, sets the mount state
        /// back to None.
        /// </summary>
        private void ExitFastRunning()
        {
            if (tweenerFastRunning != null)
            {
                tweenerFastRunning.Kill();
            }

            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ActionState ==
                CharacterMountStateType.Fast_Running)
            {
                Util.BaseManager<MainCharacterMountHelper>.instance.SendMountState(CharacterMountStateType.None);
            }
        }

        private void RecoverState()
        {
            // Sets the move state to None, then turns a character still in the move state into
            // fight idle or idle depending on FightState.
            Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.moveControl.ChangeState(
                MoveStateEnum.None);
            if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.GetState() ==
                CharacterStateType.MOVE_STATE)
            {
                if (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.FightState)
                {
                    Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(
                        CharacterStateType.FIGHTIDLE_STATE);
                }
                else
                {
                    Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(
                        CharacterStateType.IDLE_STATE);
                }
            }
        }

        private void RandomMove()
        {
        }

        private void FindPathByStartPos(Vector3 startPos, float radius)
        {
            curPaths.Clear();

            NavMeshHit hit;
            // The target is snapped to the navmesh within 100 units when possible, and the snapped
            // point is written back into the request.
            if (NavMesh.SamplePosition(curData.targetPos, out hit, 100, NavMesh.AllAreas))
            {
                curData.targetPos = hit.position;
            }

            // A null path leaves curPaths empty, and the global path is updated only when a path
            // is returned.
            var p = NavPathControl.FindPath(startPos, curData.targetPos, radius);
            if (p != null)
            {
                curPaths.AddRange(p);
                GameGlobalData.curAutoMovePath = curPaths;
            }
        }
    }
}
