/*
 * Wing flight movement for the player's own character. Enter reports the Wing_Move action state if
 * it is not already set, plays the wing animation and starts looping flight sounds. Update feeds
 * joystick or fly input into the movement controller and falls back to wing idle once no automatic
 * movement remains. Release stops the controller unless the next state is another movement state,
 * and always stops the sound loop. Moving is allowed in this state and casting skills is not.
 */
namespace Game
{
    using Util;
    using UnityEngine;

    public class MainCharacterWingMoveState : MainCharacterStatesBase
    {
        public MainCharacterWingMoveState()
            : base()
        {

        }

        public override void Enter(MainCharacterBase character, params object[] args)
        {
            base.Enter(character, args);

            // Death is read from the global main character instance rather than the character
            // argument.
            if (MainCharacterBase.instance.mInfo.isDead)
            {
                character.ChangeState(CharacterStateType.DEAD_STATE);
                return;
            }

            // 如果当前角色移动起始状态类型不是 翅膀骑乘移动 则 发送状态信息
            if (character.mInfo.ActionState != CharacterMountStateType.Wing_Move)
            {
                MainCharacterMountHelper.instance.SendMountState(CharacterMountStateType.Wing_Move);
            }

            // 播放翅膀骑乘移动动画
            if (character.meshControl != null)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_WingMove);
            }

            // Two loops may start: the generic flight loop, and the equipped wings' own move sound
            // when its FashionDef is found.
            AudioHelper.PlaySFXLoop(AudioLoopEvent.主角飞行);
            FashionDef fashionDef = FashionDefManager.Instance.GetDataByID(MainCharacterBase.instance.mInfo.Wings);
            if (fashionDef != null)
            {
                AudioHelper.PlaySFXLoop(fashionDef.m_moveSound);
            }
        }

        public override CharacterStateType GetType()
        {
            return CharacterStateType.WING_MOVE_STATE;
        }

        public override bool IsCanMove()
        {
            return true;
        }

        public override bool IsCanSkill()
        {
            return false;
        }

        public override void Update(MainCharacterBase character)
        {
            // 处理自动移动
            character.moveControl.Update();

            // Any non-zero stick or fly direction puts the movement controller into
            // player-controlled flight.
            if (!GameGlobalData.moveControlDir.Equals(Vector3.zero) ||
                !GameGlobalData.flyControlDir.Equals(Vector3.zero))
            {
                character.moveControl.ChangeState(MoveStateEnum.ControlFly);
            }
            else
            {
                // 如果当前移动沒有处于 寻路、摇杆、自动飞行 状态 则返回空闲状态
                if (!character.moveControl.GetState().KindOf(MoveStateEnum.ShortPathMove) &&
                    !character.moveControl.GetState().KindOf(MoveStateEnum.AutoMove) &&
                    !character.moveControl.GetState().KindOf(MoveStateEnum.AutoFly))
                {
                    RecoverState();
                }
            }
        }

        public override void Release(MainCharacterBase character, params object[] args)
        {
            // 如果下一个状态不是常规移动、骑乘移动 和 翅膀移动 的则 移动控制关闭
            if (character.GetFSM().GetNextState().GetType() != CharacterStateType.MOVE_STATE &&
                character.GetFSM().GetNextState().GetType() != CharacterStateType.MOUNT_MOVE_STATE &&
                character.GetFSM().GetNextState().GetType() != CharacterStateType.WING_MOVE_STATE)
            {
                character.moveControl.ChangeState(MoveStateEnum.None);
            }
            // Stops the loops started in Enter whichever state comes next.
            AudioHelper.StopSFXLoop();
        }

        private void RecoverState()
        {
            // Switches only if the main character is still in wing movement, so a change made
            // earlier in the frame is not overridden.
            if (MainCharacterBase.instance.GetState() == CharacterStateType.WING_MOVE_STATE)
            {
                MainCharacterBase.instance.ChangeState(CharacterStateType.WING_IDLE_STATE);
            }
        }
    }
}
