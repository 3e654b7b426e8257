/*
 * Riding movement state. Enter redirects to death if the character is dead; otherwise it reports
 * Land_Move when needed, sets the riding-move pose and starts the footstep loop and the mount's
 * own move sound. Each Update advances moveControl, keeps it in ControlMove while there is move
 * input, and returns to MOUNT_IDLE_STATE once input stops and no path or auto move is running.
 * Pet_MoveFollow is raised every frame. Release stops movement unless the next state is another
 * moving state, and stops the sound loop.
 */
using UnityEngine;
using Util;
using Util.SingleInstance;

namespace Game
{
    public class MainCharacterMountMoveState : MainCharacterStatesBase
    {
        public MainCharacterMountMoveState()
        {
        }

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            base.Enter(character, args);
            if(MainCharacterBase.instance.mInfo.isDead)
            {
                character.ChangeState(CharacterStateType.DEAD_STATE);
                return;
            }
            if(character.mInfo.ActionState!=CharacterMountStateType.Land_Move)
            {
                MainCharacterMountHelper.instance.SendMountState(CharacterMountStateType.Land_Move);
            }
            if (null != character.meshControl)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_RidingMove);
                character.meshControl.SetSkill(MainCharacterMountHelper.instance.GetMountAnimationIndex());
            }

            AudioHelper.PlaySFXLoop(AudioLoopEvent.坐骑脚步声);
            var fashionDef = SingleInstance<FashionDefManager>.Instance.GetDataByID(MainCharacterBase.instance.mInfo.Mount);
            if (null != fashionDef)
            {
                AudioHelper.PlaySFXLoop(fashionDef.m_moveSound);
            }
        }

        public override CharacterStateType GetType()
        {
            return CharacterStateType.MOUNT_MOVE_STATE;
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
            if (!GameGlobalData.moveControlDir.Equals(Vector3.zero))
            {
                character.moveControl.ChangeState(MoveStateEnum.ControlMove);
            }
            else if (!character.moveControl.GetState().KindOf(MoveStateEnum.ShortPathMove) && !character.moveControl.GetState().KindOf(MoveStateEnum.AutoMove))
            {
                RecoverState();
            }
            // Raised every frame, whether or not the character moved.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Pet_MoveFollow);
        }

        public override void Release(MainCharacterBase character, params object[] args)
        {
            // Movement carries on into MOVE_STATE, MOUNT_MOVE_STATE or WING_MOVE_STATE, so a path
            // is not cut when switching between moving states; any other next state clears it.
            if(character.GetFSM().GetNextState().GetType()!=CharacterStateType.MOVE_STATE&&
                character.GetFSM().GetNextState().GetType()!=CharacterStateType.MOUNT_MOVE_STATE&&
                character.GetFSM().GetNextState().GetType()!=CharacterStateType.WING_MOVE_STATE)
            {
                character.moveControl.ChangeState(MoveStateEnum.None);
            }
            AudioHelper.StopSFXLoop();
        }

        /// <summary>
        /// 恢复状态(因有技能、闲聊等状态，不能使用标准状态设置)
        /// </summary>
        private void RecoverState()
        {
            // Checks the machine's current state again instead of assuming this one is active, so
            // a state set earlier is not overwritten.
            if (MainCharacterBase.instance.GetState() == CharacterStateType.MOUNT_MOVE_STATE)
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.MOUNT_IDLE_STATE);
            }
        }
    }
}
