/*
 * Wind-up phase before a skill is cast. Enter takes the skill ID and target position from args,
 * sets the generic wind-up animation, then plays the skill's own wind-up clip and effects when the
 * ID resolves. Update does nothing, so something else must move the character on to the skill
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Util;
using DG.Tweening;
using Game;

namespace Game
{
    /// <summary>
    /// 角色施放技能 前摇 状态
    /// </summary>
    public class CharacterPreSkillState : MessageCharacterStateBase
    {
        private FloatTimeCounter m_count = new FloatTimeCounter();

        private float m_time;        

        public CharacterPreSkillState()
        {
            m_type = CharacterStateType.PRE_SKILL_STATE;
        }

        public override void Enter(MessageCharacter character, params object[] args)
        {
            // args must hold an int skill ID and a Vector3 target position; otherwise only a log
            // line is written and the previous animation keeps playing.
            if(args.Length < 2 || args[0] == null)
            {
                UnityEngine.Debug.Log("主角前摇状态没有正确传参");
                return;
            }

            int skillId = (int)args[0];
            Vector3 selectPos = (Vector3)args[1];

            // With an unknown skill ID only the default wind-up animation is set.
            SkillDef skillDef = SkillDefManager.instance.GetDataByID(skillId);

            // The clip and the effects both sit inside this block, so a character without
            // meshControl gets neither.
            if (character.meshControl != null)
            {
                // 设置角色前摇动画 来默认播放前摇动画
                character.meshControl.SetState(AnimatorStateEnum.Animator_PreSkill);
                if (skillDef == null)
                {
                    return;
                }
                // The skill's named clip replaces the generic animation set just above.
                character.meshControl.Play(skillDef.skillEffectInfo.m_preSkillName);

                List<SkillEffectData> effectList = skillDef.skillEffectInfo.m_preSkillEffectList;
                if(effectList != null)
                {
                    // Each wind-up effect is placed using the character and the target position
                    // passed in.
                    foreach (SkillEffectData skEffectData in effectList)
                    {
                        EffectManager.instance.PlayPreSkillEffect(skEffectData, character, selectPos);
                    }
                }
            }
        }

        public override void Update(MessageCharacter character)
        {

        }

        /// <summary>
        /// 重置角色动画.
        /// </summary>
        /// <param name="character"></param>
        public override void ResetAnimat(MessageCharacter data)
        {
            // Reapplies only the generic wind-up animation, not the skill's own clip.
            data.meshControl.SetState(AnimatorStateEnum.Animator_PreSkill);
        }

    }
}
