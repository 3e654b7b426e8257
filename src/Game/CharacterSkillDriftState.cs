/*
 * Skill drift for message-driven characters, with the type reported both through m_type and a
 * GetType override. Enter plays the drift animation and Update advances the movement controller.
 * Release keeps an OtherPlayer in this state while its SKILL_DRIFT flag is still set, and
 * otherwise stops movement.
 */
using ProtoMessage;
using UnityEngine;
using Util;

namespace Game
{
    /// <summary>
    /// 角色骑乘跳刺技能状态
    /// </summary>
    public class CharacterSkillDriftState : MessageCharacterStateBase
    {
        public CharacterSkillDriftState()
        {
            m_type = CharacterStateType.SKILL_DRIFT;
        }

        public override void Enter(MessageCharacter character, params object[] args)
        {
            // 设置飞行跳动动画
            if (character.meshControl)
            {
                // meshControl is tested with its implicit bool conversion.
                character.meshControl.SetState(AnimatorStateEnum.Animator_SkillDrift);
            }
        }

        public override CharacterStateType GetType()
        {
            return CharacterStateType.SKILL_DRIFT;
        }

        public override void Release(MessageCharacter data, params object[] args)
        {
            // 检测跳刺状态
            OtherPlayer p = data as OtherPlayer;
            if (p != null)
            {
                // While the flag is still set, the state is requested again and movement is left
                // running, so the drift continues.
                if (p.m_info.FlagState[ProtoMessage.Person_State.SKILL_DRIFT])
                {
                    p.ChangeState(CharacterStateType.SKILL_DRIFT);
                    return;
                }
            }
            // 切换状态时 移动控制停止
            data.moveControl.ChangeState(MoveStateEnum.None);
        }

        /// <summary>
        /// 重置角色动画.
        /// </summary>
        /// <param name="data"></param>
        public override void ResetAnimat(MessageCharacter data)
        {
            // Null-conditional calls let this skip missing data or meshControl without throwing.
            data?.meshControl?.SetState(AnimatorStateEnum.Animator_SkillDrift);
        }

        public override void Update(MessageCharacter data)
        {
            // The drift motion itself is carried by moveControl.
            data.moveControl.Update();
        }
    }
}
