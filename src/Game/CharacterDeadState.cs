/*
 * Plays a character's death and, for monsters, an optional knock-back or thrown-through-the-air
 * motion away from the attacker. Enter reads the skill, attacker position and hit index from args,
 * clears the global selection if it points at this character, and picks the motion type. Update
 * then drives that motion from the elapsed time on m_deadTime, clamping positions to the
 * navigation mesh through NavPathControl. Once m_keepTime has passed, a monster flagged with
 * m_bWillDead is removed through CharacterManager. The machine builds a new instance of this state
 * for each character, so the fields below hold one character's death only.
 */
using System;
using UnityEngine;
using Util;
using DG.Tweening;


namespace Game
{
    /// <summary>
    /// 角色死亡状态.
    /// </summary>
    internal class CharacterDeadState : MessageCharacterStateBase
    {
        /// <summary>
        /// Numeric order matters: Enter casts an int to this enum and picks the weaker of two
        /// effects with Math.Min, so 0 is None, 1 is Back and 2 is Fly.
        /// </summary>
        private enum DeadEffectType
        {
            None,
            Back,
            Fly
        }

        private FloatTimeCounter m_deadTime = new FloatTimeCounter();//死亡计时器
        private float m_keepTime = 4f;	//死亡状态保持时间
        /// <summary>
        /// Horizontal unit vector from the attacker position to the character; it stays zero when
        /// no attacker position was passed.
        /// </summary>
        Vector3 m_moveDir = Vector3.zero;
        /// <summary>
        /// Position at Enter; Back lerps away from it and Fly raycasts from it each frame.
        /// </summary>
        Vector3 m_startPos;
        /// <summary>
        /// Knock-back target for Back, already clipped by a navigation raycast.
        /// </summary>
        Vector3 m_endPos;
        /// <summary>
        /// Horizontal speed for Fly, applied along m_moveDir.
        /// </summary>
        float m_xSpeed;
        /// <summary>
        /// Vertical speed for Fly; gravity reduces it each frame, so it turns negative and the body
        /// falls.
        /// </summary>
        float m_ySpeed;
        /// <summary>
        /// Elapsed time at the previous Fly update, so each frame integrates only its own step.
        /// </summary>
        float m_preTime;
        DeadEffectType m_deadEffectType;
        /// <summary>
        /// Downward acceleration used by Fly, in world units per second squared.
        /// </summary>
        private const float m_g = -10.0f;

        public CharacterDeadState()
        {
            m_type = CharacterStateType.DEAD_STATE;
        }


        public override void Enter(MessageCharacter character, params object[] args)
        {
            if (character.meshControl != null)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_Dead);
            }

            m_deadTime.ResetCounter();

            SkillDef skillDef = null;
            Vector3 trackPos = Vector3.zero;
            int index = 0;
            // Optional args are taken only as the full triple (SkillDef, attacker position, hit
            // index); any other count leaves the defaults, so no motion is set up.
            if(args.Length == 3)
            {
                skillDef = args[0] as SkillDef;
                trackPos = (Vector3)args[1];
                index = (int)args[2];
            }
            // A zero attacker position stands for "no attacker"; m_moveDir then keeps its earlier
            // value.
            if(trackPos != Vector3.zero)
            {
                m_moveDir = character.m_transform.position - trackPos;
                m_moveDir.y = 0;
                m_moveDir.Normalize();
            }


            m_startPos = character.GetTransform().position;
            //角色死亡时如果是目标，则清空目标
            if (GameGlobalData.instance.SelectCharacter != null &&
                GameGlobalData.instance.SelectCharacter.mInfoBase.ID == character.mInfoBase.ID)
            {
                GameGlobalData.instance.SelectCharacter = null;
            }

            // Only monsters get a death motion; all other types just play the animation and HUD
            // change.
            if (character.GetCharacterType() == CharacterType.Monster)
            {
                MonsterInfo monsterInfo = character.mInfoBase as MonsterInfo;
                int type = 0;

                // Math.Max(index, 1) lets index 0 pass the bounds check as if it were 1, so a list
                // with one entry still works for index 0.
                if (skillDef != null
                    && skillDef.skillEffectInfo != null
                    && skillDef.skillEffectInfo.m_hitDeadEffectType != null
                    && Math.Max(index, 1) <= skillDef.skillEffectInfo.m_hitDeadEffectType.Count)
                {
                    if (index == 0)
                    {
                        index = 1;
                    }

                    // The weaker effect wins. For example, m_deadEffect 2 (Fly) with a skill entry
                    // of 1 (Back) gives Math.Min(2, 1) = 1, so the monster is only pushed back.
                    type = Math.Min(monsterInfo.m_baseInfo.m_deadEffect, skillDef.skillEffectInfo.m_hitDeadEffectType[index - 1]);
                }

                if (trackPos != Vector3.zero)
                {
                    m_deadEffectType = (DeadEffectType)type;
                    // Turns the monster to face the attacker while it is pushed or thrown away
                    // from it.
                    character.m_transform.LookAt(trackPos);
                    switch (m_deadEffectType)
                    {
                        case DeadEffectType.None:
                            break;
                        case DeadEffectType.Back:
                            // Back moves a fixed distance: m_moveDir times
                            // MONSTER_DEAD_MOVE_SPEED_X, stopped short by the navigation raycast.
                            m_endPos = m_startPos + m_moveDir * GameDefine.MONSTER_DEAD_MOVE_SPEED_X;
                            m_endPos = NavPathControl.Raycast(m_startPos, m_endPos);
                            break;
                        case DeadEffectType.Fly:
                            m_xSpeed = GameDefine.MONSTER_DEAD_MOVE_SPEED_X;
                            m_ySpeed = GameDefine.MONSTER_DEAD_MOVE_SPEED_Y;
                            // Resetting m_preTime makes the first Fly step cover the whole time
                            // since the counter reset.
                            m_preTime = 0;
                            break;
                    }
                }
            }
            // Switches the HUD to its out-of-battle mode now that the character is dead.
            character.PlayHUD(HUDShowMode.OutBattle);
        }

        public override void Release(MessageCharacter character, params object[] args)
        {
            
        }

        /// <summary>
        /// 更新死亡状态.
        /// </summary>
        /// <param name="character"></param>
        public override void Update(MessageCharacter character)
        {
            //死亡时间到，怪物移除对象
            float time = m_deadTime.GetPassTime();
            // Only monsters flagged with m_bWillDead are deleted after the hold time; other
            // characters stay in the dead pose.
            if (time > m_keepTime)
            {
                if (character.GetCharacterType() == CharacterType.Monster &&
                        character.m_bWillDead == true)
                    Util.BaseManager<CharacterManager>.instance.DelPerson(character.mInfoBase.ID);
            }
            else
            {
                if (character.GetCharacterType() == CharacterType.Monster)
                {
                    Monster monster = character as Monster;

                    switch (m_deadEffectType)
                    {
                        case DeadEffectType.Back:
                            // Back finishes in 0.3 s: at time 0.15 per is 0.5, so the monster is
                            // halfway to m_endPos. Past 1.0 the effect is cleared and movement
                            // stops.
                            float per = time / 0.3f;
                            if(per <= 1.0f)
                            {
                                character.m_transform.position = Vector3.Lerp(m_startPos, m_endPos, per);
                            }
                            else
                            {
                                m_deadEffectType = DeadEffectType.None;
                            }
                            break;
                        case DeadEffectType.Fly:
                            // t is this frame's step. With t = 0.1 and m_ySpeed = 5, deltaY = 0.5
                            // - 0.05 = 0.45, and m_ySpeed drops to 4 for the next frame.
                            float t = time - m_preTime;

                            //位移量
                            float deltaX = t * m_xSpeed;
                            float deltaY = t * m_ySpeed + m_g * 0.5f * t * t;

                            //在y轴受到的加速度
                            m_ySpeed += t * m_g;

                            Vector3 up = deltaY * Vector3.up;
                            Vector3 forward = deltaX * m_moveDir;

                            Vector3 targetPos = character.m_transform.position + forward;
                            
                            // The horizontal step is tested at the current height by raycasting
                            // from m_startPos, so the body cannot pass through obstacles on the
                            // navigation mesh.
                            Vector3 piexPos = targetPos;
                            piexPos.y = character.m_transform.position.y;
                            piexPos = NavPathControl.Raycast(m_startPos, piexPos);

                            // Ground height under the clipped point, searched within 5 units.
                            Vector3 upTargetPos = NavPathControl.GetSamplePosition(piexPos, 5.0f);

                            Vector3 modelPos = targetPos + up;
                            piexPos.y = modelPos.y;
                            // Once the arc drops below the ground, the flight ends and the body is
                            // snapped onto the ground.
                            if(modelPos.y < upTargetPos.y)
                            {
                                m_deadEffectType = DeadEffectType.None;
                                piexPos.y = upTargetPos.y;
                            }
                            character.m_transform.position = piexPos;
                            m_preTime = time;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 重置角色动画.
        /// </summary>
        /// <param name="character"></param>
        public override void ResetAnimat(MessageCharacter character)
        {
            if (character.meshControl != null)
            {
                character.meshControl.SetState(AnimatorStateEnum.Animator_Dead);
            }
        }

    }
}
