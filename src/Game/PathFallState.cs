/*
 * Tweens a character toward a position from a map object sync message, then drops it back to an
 * idle state when it arrives. Enter picks the destination in one of three ways. With path points
 * it uses the last one. With an empty path list it uses the absolute target position. With
 * neither, it places the character at the absolute position and yaw directly. Only one tweener is
 * stored, and it is killed before a new move starts so a fresh sync replaces the running slide.
 */
using Game;
using System;
using UnityEngine;
using DG.Tweening;
using Util;

namespace Game
{
    class PathFallState : MoveControlStateBase
    {
        /// <summary>
        /// The move tween now driving the character, kept so a later Enter or OnRelease can stop it
        /// before it completes.
        /// </summary>
        private Tweener tweener;

        public override void Enter(CharacterUnitBase character, params object[] args)
        {
            // The first argument has to be the sync response; if it is another type, the cast
            // yields null and Enter just logs the character's ID and returns.
            ProtoMessage.MapObjectSyncResponse info = args[0] as ProtoMessage.MapObjectSyncResponse;
            if (info == null)
            {
                Debug.Log(string.Format("id = {0}的对象，切换到MoveState没有传入对应的数据", character.mInfoBase.ID));
                return;
            }
            if (info.paths.Count == 0)
            {
                if (info.absInfos.targetPosition != null)
                {
                    Vector3 target = Util.Helper.NetV3ToV3(info.absInfos.targetPosition);
                    // The start point borrows the target's height, so dis measures only the
                    // horizontal gap: from (0, 5, 0) to (3, 1, 4) it is 5.
                    Vector3 originalPos = new Vector3(character.transform.position.x, target.y, character.transform.position.z);

                    float dis = Vector3.Distance(target, originalPos);
                    // Travel time at the character's speed plus a fixed margin; for example, dis 5
                    // at speed 10 gives 0.5 plus GameDefine.MESSAGE_CHARACTER_PATH_MOVE_FIXED.
                    float t = dis / character.mInfoBase.Speed + GameDefine.MESSAGE_CHARACTER_PATH_MOVE_FIXED;
                    // A gap of 0.1 or less is not tweened; the character counts as arrived and
                    // recovers immediately.
                    if (dis > 0.1f)
                    {
                        if (tweener != null)
                        {
                            tweener.Kill();
                        }
                        // A linear ease keeps the speed constant, and completion hands control to
                        // RecoverState.
                        tweener = character.transform.DOMove(target, t).OnComplete(() =>
                        {
                            RecoverState(character);
                        }).SetEase(Ease.Linear);
                    }
                    else
                    {
                        RecoverState(character);
                    }

                    if (!character.transform.position.Equals(target))
                    {
                        // The turn lasts the shorter of the standard rotate time and the move time
                        // minus 0.03, so on short moves the facing settles just before arrival.
                        character.transform.DOLookAt(target, Mathf.Min(GameDefine.COMMON_CHARACTER_ROTATE_DURATION, t - 0.03f)).SetEase(Ease.Linear);
                    }
                    else
                    {
                        // Already exactly on the target, so the synced yaw from the message is
                        // used instead of a look-at.
                        character.GetTransform().localEulerAngles = new Vector3(0f, info.absInfos.direction.y, 0f);
                    }
                }
                else
                {
                    // No target and no path means the message only reports where the character
                    // stands and which way it faces, so both are applied directly.
                    character.GetTransform().localEulerAngles = new Vector3(0f, info.absInfos.direction.y, 0f);
                    character.GetTransform().position = Util.Helper.NetV3ToV3(info.absInfos.position);
                }
            }
            else
            {
                // Only the final path point is used; the character slides straight to it and skips
                // any points before it.
                ProtoMessage.Vector3 target = info.paths[info.paths.Count - 1];
                Vector3 targetPos = Util.Helper.NetV3ToV3(target);
                Vector3 originalPos = new Vector3(character.transform.position.x, targetPos.y, character.transform.position.z);
                float dis = Vector3.Distance(targetPos, originalPos);
                // No fixed margin here, so dis 6 at speed 3 takes exactly 2 seconds.
                float t = dis / character.mInfoBase.Speed;

                if (tweener != null)
                {
                    tweener.Kill();
                }
                tweener = character.transform.DOMove(targetPos, t).OnComplete(() =>
                {
                    RecoverState(character);
                }).SetEase(Ease.Linear);

                if (!character.transform.position.Equals(targetPos))
                {
                    character.transform.DOLookAt(targetPos, Mathf.Min(GameDefine.COMMON_CHARACTER_ROTATE_DURATION,t - 0.03f)).SetEase(Ease.Linear);
                }
            }
        }

        public override bool KindOf(MoveStateEnum e)
        {
            // Answers true only for the PathMove kind.
            return e == MoveStateEnum.PathMove;
        }

        public override void OnRelease(CharacterUnitBase character, params object[] args)
        {
            // A character already back in IDLE or FIGHTIDLE keeps its tween running.
            if (character.GetState() == CharacterStateType.IDLE_STATE || character.GetState() == CharacterStateType.FIGHTIDLE_STATE)
                return;

            if (tweener != null)
            {
                tweener.Kill();
            }
        }

        /// <summary>
        /// Nothing to do per frame, because the tween advances the movement itself.
        /// </summary>
        public override void Update(CharacterUnitBase character)
        {
        }

        /// <summary>
        /// Moves a character out of MOVE_STATE once the tween is done. Another player goes to
        /// FIGHTIDLE_STATE when its info is flagged as fighting, otherwise to IDLE_STATE. A monster
        /// goes to IDLE_STATE. Any other state or character type is left as it is.
        /// </summary>
        private void RecoverState(CharacterUnitBase unit)
        {
            if (unit.GetCharacterType() == CharacterType.OtherPlayer)
            {
                OtherPlayer other = unit as OtherPlayer;
                if (other.GetState() == CharacterStateType.MOVE_STATE)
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
