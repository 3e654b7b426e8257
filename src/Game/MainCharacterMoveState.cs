/*
 * Runs the player character's walking state in its state machine. On entry it hands off to the
 * dead or mounted-move state when those apply; otherwise it starts the move animation and a
 * looping footstep sound. Each frame it drives the movement controller and fires a pet-follow
 * event. It switches the controller to joystick movement while there is input, and falls back to
 * idle or fight idle once input stops, unless a path or auto move is running. On exit it stops the
 * loop and resets the controller unless another moving state follows.
 */
using ProtoMessage;
using UnityEngine;
using Util;
using Util.SingleInstance;
using Vector3 = UnityEngine.Vector3;

namespace Game
{
    internal class MainCharacterMoveState : MainCharacterStatesBase
    {
        public MainCharacterMoveState()
        {
            m_type = CharacterStateType.MOVE_STATE;
        }

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            // Death is checked first, so a dead character never starts the move animation or
            // footsteps; the return skips the rest of Enter after the switch.
            if (MainCharacterBase.instance.mInfo.isDead)
            {
                character.ChangeState(CharacterStateType.DEAD_STATE);
                return;
            }
            // A mounted character is moved into the mounted variant instead, with the same early
            // return.
            if (character.meshControl != null && character.meshControl.IsMountNow)
            {
                character.ChangeState(CharacterStateType.MOUNT_MOVE_STATE);
                return;
            }
            if (character.meshControl != null)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_MOVE);
            }
            // This loop keeps playing across frames until Release stops it.
            AudioHelper.PlaySFXLoop(AudioLoopEvent.步行脚步);
        }
        public override bool IsCanMove()
        {
            return true;
        }
        public override bool IsCanSkill()
        {
            return true;
        }
        public override void Update(MainCharacterBase character)
        {
            character.moveControl.Update();
            // Non-zero joystick input always wins; with no input, shortest-path and auto movement
            // keep this state active, and any other controller state ends it through RecoverState.
            if (!GameGlobalData.moveControlDir.Equals(Vector3.zero))
            {
                character.moveControl.ChangeState(MoveStateEnum.ControlMove);
            }
            else if(!(character.moveControl.GetState().KindOf(MoveStateEnum.ShortPathMove) 
                || character.moveControl.GetState().KindOf(MoveStateEnum.AutoMove) ) ) {
                RecoverState();
            }
            // Raised every frame so a pet keeps following while the character walks.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Pet_MoveFollow);
        }
        public override void Release(MainCharacterBase character, params object[] args)
        {
            // When the next state is MOVE, MOUNT_MOVE or WING_MOVE, the movement controller is
            // left running so the move carries over without a reset. Any other next state resets
            // it to None. The FSM's next state must already be set here, because GetType is called
            // on it.
            if (character.GetFSM().GetNextState().GetType() != CharacterStateType.MOVE_STATE
                && character.GetFSM().GetNextState().GetType() != CharacterStateType.MOUNT_MOVE_STATE
                && character.GetFSM().GetNextState().GetType() != CharacterStateType.WING_MOVE_STATE)
            {
                character.moveControl.ChangeState(MoveStateEnum.None);
            }
            AudioHelper.StopSFXLoop();
        }

        /// <summary>
        /// 根据状态来 更改为对应的状态
        /// </summary>
        private void RecoverState()
        {
            // The guard only recovers while the character is still in MOVE_STATE, so a state
            // entered during this frame's controller update is not overwritten. FightState then
            // picks fight idle over plain idle.
            if (MainCharacterBase.instance.GetState() == CharacterStateType.MOVE_STATE)
            {
                if (MainCharacterBase.instance.mInfo.FightState)
                {
                    MainCharacterBase.instance.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
                }
                else
                {
                    MainCharacterBase.instance.ChangeState(CharacterStateType.IDLE_STATE);
                }
            }
        }
    }
}
