/*
 * Replays synced movement for a character by chaining DOTween moves through each path point in
 * order, or by tweening to a single absolute target when no path is given. The received message is
 * kept in curMoveInfo, and each finished leg removes the point it reached and starts the next from
 * MoveByPaths. When the list runs out, RecoverState returns the character to the right idle state.
 * While the state is active, Update pulls the character back onto the nav mesh every half second.
 */
using Game;
using System;
using UnityEngine;
using DG.Tweening;
using Util;

namespace Game
{
    class PathMoveState : MoveControlStateBase
    {

        /// <summary>
        /// Seconds since the last nav mesh correction; reset each time it reaches 0.5.
        /// </summary>
        private float deltaFixedTime = 0;

        private Tweener tweener;

        public override void Enter(CharacterUnitBase character, params object[] args)
        {
            // The message is stored, not just read, because MoveByPaths consumes its paths list
            // one point per finished leg.
            curMoveInfo = args[0] as ProtoMessage.MapObjectSyncResponse;
            if (curMoveInfo == null)
            {
                Debug.Log(string.Format("id = {0}的对象，切换到MoveState没有传入对应的数据", character.mInfoBase.ID));
                return;
            }
            if (curMoveInfo.paths.Count == 0)
            {
                if (curMoveInfo.absInfos == null)
                {
                    Debug.Log("没有收到目标位置：" + character.mInfoBase.ID);
                    return;
                }
                if (curMoveInfo.absInfos.targetPosition != null)
                {
                    Vector3 target = Util.Helper.NetV3ToV3(curMoveInfo.absInfos.targetPosition);
                    // A target with no nav mesh within 3 units is ignored. The character then
                    // keeps its current tween and state.
                    if (!NavPathControl.IsOnNavMesh(target, 3f))
                        return;
                    // Unlike the flattened distance in the other path states, this distance
                    // includes height.
                    Vector3 originalPos = character.transform.position;

                    float dis = Vector3.Distance(target, originalPos);
                    float t = 0;
                    if (character.GetCharacterType()== CharacterType.OtherPlayer)
                    {
                        // Another player's catch-up time is capped at one send interval plus the
                        // fixed margin. A long gap therefore makes it move faster rather than lag
                        // behind the next update. Other characters use plain distance over speed.
                        t = Mathf.Min(dis / character.mInfoBase.Speed + GameDefine.MESSAGE_CHARACTER_PATH_MOVE_FIXED
                            , GameDefine.MOVE_SENDMESSAGE_INTERVAL+ GameDefine.MESSAGE_CHARACTER_PATH_MOVE_FIXED);
                    }
                    else
                    {
                        t = dis / character.mInfoBase.Speed;
                    }

                    if (tweener != null)
                    {
                        tweener.Kill();
                    }
                    // Gaps over 10 units are snapped instead of tweened; between 0.1 and 10 the
                    // move is tweened; 0.1 or less counts as arrived.
                    if (dis > 10f)
                    {
                        character.transform.position = target;
                        RecoverState(character);
                    }
                    else if (dis > 0.1f)
                    {
                        if (tweener != null)
                        {
                            tweener.Kill();
                        }
                        tweener = character.transform.DOMove(target, t).OnComplete(() =>
                        {
                            RecoverState(character);
                        }).SetEase(Ease.Linear);
                    }
                    else
                    {
                        RecoverState(character);
                    }

                    // Levelling the target to the current height limits the look-at to a yaw turn.
                    // After a snap the position already equals it, so the synced direction is
                    // used.
                    target.y = character.transform.position.y;
                    if (!character.transform.position.Equals(target))
                    {
                        character.transform.DOLookAt(target, Mathf.Min(GameDefine.COMMON_CHARACTER_ROTATE_DURATION, t - 0.03f)).SetEase(Ease.Linear);
                    }
                    else
                    {
                        float Y = 0.0f;
                        // A missing direction falls back to a yaw of 0.
                        if (curMoveInfo.absInfos.direction != null)
                            Y= curMoveInfo.absInfos.direction.y;
                        character.transform.localEulerAngles = new Vector3(0f, Y, 0f);
                    }
                }
                else
                {
                    if (tweener != null)
                    {
                        tweener.Kill();
                    }
                    float Y = 0.0f;
                    if (curMoveInfo.absInfos.direction != null)
                        Y = curMoveInfo.absInfos.direction.y;
                    character.GetTransform().localEulerAngles = new Vector3(0f, Y, 0f);
                    // With no path and no target, the message only gives the current pose, which
                    // is applied directly before returning to idle.
                    character.GetTransform().position = Util.Helper.NetV3ToV3(curMoveInfo.absInfos.position);

                    RecoverState(character);
                }
            }
            else
            {
                if (tweener != null)
                {
                    tweener.Kill();
                }
                // Chains moves through the path points starting from the first.
                MoveByPaths(character);
            }
        }

        private void MoveByPaths(CharacterUnitBase character)
        {
            // Also ends the chain once the completion callback has removed the last point.
            if (curMoveInfo.paths.Count == 0)
            {
                RecoverState(character);
                return;
            }
            ProtoMessage.Vector3 target = curMoveInfo.paths[0];
            Vector3 targetPos = Util.Helper.NetV3ToV3(target);
            // An off-mesh waypoint stops the chain here, with no tween and no recovery, leaving
            // the character where it is.
            if (!NavPathControl.IsOnNavMesh(targetPos, 3f))
                return;
            Vector3 originalPos = character.transform.position;

            float dis = Vector3.Distance(targetPos, originalPos);
            // Each leg is trimmed by 0.1 seconds and floored at 0: dis 2 at speed 4 gives 0.4; dis
            // 0.2 at speed 4 gives 0.
            float t = Mathf.Max(0, dis / character.mInfoBase.Speed - 0.1f);

            // On completion the reached point is removed and the next leg starts, so the tweener
            // field always refers to the current leg.
            tweener = character.transform.DOMove(targetPos, t).OnComplete(() =>
            {
                curMoveInfo.paths.RemoveAt(0);
                MoveByPaths(character);
            }).SetEase(Ease.Linear).OnUpdate(() =>
            {});

            targetPos.y = character.transform.position.y;
            if (!character.transform.position.Equals(targetPos))
            {
                character.transform.DOLookAt(targetPos, Mathf.Min(GameDefine.COMMON_CHARACTER_ROTATE_DURATION, t - 0.03f)).SetEase(Ease.Linear);
            }
        }

        public override bool KindOf(MoveStateEnum e)
        {
            // Matches only the PathMove kind.
            return e == MoveStateEnum.PathMove;
        }

        public override void OnRelease(CharacterUnitBase character, params object[] args)
        {
            // A character already in IDLE or FIGHTIDLE keeps its tween running.
            if (character.GetState() == CharacterStateType.IDLE_STATE || character.GetState() == CharacterStateType.FIGHTIDLE_STATE)
                return;

            if (tweener != null)
            {
                tweener.Kill();
            }
        }

        public override void Update(CharacterUnitBase character)
        {
            // Every 0.5 seconds of accumulated time, the position is replaced by the nav mesh
            // sample within 20 units. This keeps tweened movement from drifting off the walkable
            // surface.
            deltaFixedTime += Time.deltaTime;
            if(deltaFixedTime >= 0.5f)
            {
                deltaFixedTime = 0;
                character.transform.position = NavPathControl.GetSamplePosition(character.transform.position, 20.0f);
            }
        }

        /// <summary>
        /// The sync message being replayed, set by Enter and mutated by MoveByPaths.
        /// </summary>
        private ProtoMessage.MapObjectSyncResponse curMoveInfo;

        /// <summary>
        /// Switches a finished mover to its idle state. Another player in MOVE_STATE or
        /// MOUNT_MOVE_STATE goes to FIGHTIDLE_STATE when fighting, else IDLE_STATE. One in
        /// WING_MOVE_STATE or WING_CHARGE_STATE goes to WING_IDLE_STATE. The second check reads the
        /// state after the first may have changed it. A monster in MOVE_STATE goes to IDLE_STATE.
        /// </summary>
        private void RecoverState(CharacterUnitBase unit)
        {
            if (unit.GetCharacterType() == CharacterType.OtherPlayer)
            {
                OtherPlayer other = unit as OtherPlayer;
                if (other.GetState() == CharacterStateType.MOVE_STATE||other.GetState()== CharacterStateType.MOUNT_MOVE_STATE)
                {
                    if (other.m_info.FightState)
                    {
                        other.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
                    }
                    else
                    {
                        other.ChangeState(CharacterStateType.IDLE_STATE);
                    }
                }
                if (other.GetState() == CharacterStateType.WING_MOVE_STATE|| other.GetState() == CharacterStateType.WING_CHARGE_STATE)
                {                              
                    other.ChangeState(CharacterStateType.WING_IDLE_STATE);                
                }
            }
            else if (unit.GetCharacterType() == CharacterType.Monster)
            {
                Monster monster = unit as Monster;
                if (monster.GetState() == CharacterStateType.MOVE_STATE)
                {
                    monster.ChangeState(CharacterStateType.IDLE_STATE);
                }
            }
        }
    }
}
