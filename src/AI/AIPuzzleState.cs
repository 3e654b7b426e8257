/*
 * Keeps the character wandering near the spot where it entered the puzzle state. On each think
 * tick without an active auto move, it picks a random point 2 to 3 units away in a random
 * horizontal direction from that origin. On release it calls EnterPuzzleState again if the
 * character's PUZZLE flag is still set.
 */
using System;

using UnityEngine;


namespace AI
{

    public class AIPuzzleState : MainCharacterAIStatesBase
    {
        private Vector3 originPosition;
        public AIPuzzleState()
        {
        }

        public override void Enter(Game.MainCharacterBase character, params object[] args)
        {
            // The origin anchors every wander target, so successive moves don't drift away.
            originPosition = Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position;
            Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.moveControl.GetState().KindOf(MoveStateEnum.None);
        }

        public override bool KindOf(MainCharacterAIStateType e)
        {
            return e == MainCharacterAIStateType.PuzzleState;
        }

        protected override void OnRelease()
        {
            base.OnRelease();
            // Still flagged PUZZLE after release, so puzzle handling is entered again.
            if(Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.FlagState[ProtoMessage.Person_State.PUZZLE])
            {
                Util.BaseManager<MainCharacterAIHelper>.instance.EnterPuzzleState();
            }
        }

        protected override void OnThinking()
        {
            {
                // A new target is picked only when not already auto moving, so a walk is not
                // interrupted.
                if(!Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.moveControl.GetState().KindOf(MoveStateEnum.AutoMove))
                {
                    float yaw = UnityEngine.Random.Range(0f, 360f);
                    float distance = UnityEngine.Random.Range(2f, 3f);
                    // Rotates forward around the up axis by yaw, then scales it; for example, yaw
                    // 90 and distance 2 give (2, 0, 0).
                    Vector3 direction = Quaternion.AngleAxis(yaw, UnityEngine.Vector3.up) * UnityEngine.Vector3.forward * distance;
                    Util.BaseManager<MainCharacterAIHelper>.instance.PuzzleToTargetPos(originPosition + direction);
                }
            }
        }

        protected override void OnUpdate()
        {
        }
    }

}
