/*
 * Implements the state behaviour of message-driven characters, with branches for monsters, other
 * players and pets. CharacterState supplies empty Enter, Update, Release and ResetAnimat hooks
 * plus a state tag, MessageCharacterStateBase fixes its type parameters, and the concrete states
 * override the hooks. The skill state's Enter turns and may reposition the caster, then schedules
 * a timed return to fight-idle after the animation length. It also starts the animation, any skill
 * movement and delayed cast effects. Release cancels that timer and applies the hit results,
 * moving killed targets into the dead state. The wing states switch animator state for other
 * players, and the charge and move states advance movement every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Game;
using Util.Network;
using ProtoMessage;
using Util.SingleInstance;
using Util.DebugTools;
using DG.Tweening;
using System;
using Util;
using Vector3 = UnityEngine.Vector3;



namespace Game
{
	public class CharacterSkillStateBase : MessageCharacterStateBase
	{
        /// <summary>
        /// Reset to 0 by each Enter and incremented by each Release.
        /// </summary>
        private int m_count = 0;
        /// <summary>
        /// One move-data object, reused for every skill that moves the caster and handed to
        /// moveControl in Enter.
        /// </summary>
        CharacterSkillMoveData skillMoveData = new CharacterSkillMoveData();

        List<CharacterUnitBase> m_list = new List<CharacterUnitBase>();
        private SkillDef m_def;
        /// <summary>
        /// Timers scheduled by Enter; both Enter and Release cancel and clear them, so a new skill
        /// or a release stops a pending return to fight-idle.
        /// </summary>
        private List<TimeTask> m_timeTask = new List<TimeTask>();
        public CharacterSkillStateBase()
        {
            m_type = CharacterStateType.SKILL_STATE;
		}

		public override void Enter(MessageCharacter character, params System.Object[] args)
        {
            // A dead caster goes straight to DEAD_STATE and nothing else runs, not even timer
            // cancellation.
            if (character.mInfoBase.isDead)
            {
                character.ChangeState(CharacterStateType.DEAD_STATE);
                return;
            }
            if(m_timeTask.Count > 0)//中断效果
            {
                foreach (var item in m_timeTask)
                {
                    item.NoUse();
                    TimeTaskManager.instance.RemoveTask(item);
                }
                m_timeTask.Clear();
            }

            // With no arguments only the log runs; the timers were already cleared above, so no
            // fight-idle return is scheduled.
            if (args.Length == 0)
            {
                DebugHelper.Log("没有传入skilluseInfo", DebugTypeEnum.Base);
                return;
            }

            var skillUseInfo = args[0] as SkillUseInfo;

            // Monsters with a target aim at the target's current position; all other cases keep
            // the direction carried in the SkillUseInfo.
            Vector3 dir = skillUseInfo.m_dir;
            if (skillUseInfo.m_target != null && character.GetCharacterType() == CharacterType.Monster)
            {
                dir = skillUseInfo.m_target.transform.position - character.transform.position;
            }


            // Zeroing y keeps the facing horizontal; a zero vector stays zero after Normalize,
            // which is why the monster branch checks for it before turning.
            dir.y = 0;
            dir.Normalize();

            if (character.GetCharacterType() == CharacterType.Monster)
            {
                var m = character as Monster;
                // A monster turns only when m_attackLookAt is 0; m_isMonsterDontRotate chooses an
                // instant LookAt over the DOLookAt tween.
                if (m != null && m.m_info.m_baseInfo.m_attackLookAt == 0)
                {
                    if (!dir.Equals(Vector3.zero))
                    {
                        if (skillUseInfo.SkillInfo?.skillEffectInfo == null || !skillUseInfo.SkillInfo.skillEffectInfo.m_isMonsterDontRotate)
                        {
                            character.m_transform.DOLookAt(character.m_transform.position + dir, GameDefine.COMMON_CHARACTER_ROTATE_DURATION);
                        }
                        else
                        {
                            character.m_transform.LookAt(character.m_transform.position + dir);
                        }
                    }
                }
                
                CharacterUnitBase target = skillUseInfo.m_target;
                if (target != null)
                {
                    float dis = Vector3.Distance(target.transform.position, m.transform.position);
                    if (skillUseInfo.m_skillInfo != null)
                    {
                        // A target farther than m_range_limit + 2 pulls the monster in. Lerp from
                        // target toward monster by range/distance gives the point exactly
                        // m_range_limit from the target; range 5 at distance 10 gives t 0.5, the
                        // midpoint. That point is snapped to the navmesh within 50 units and
                        // tweened to.
                        if (dis > skillUseInfo.m_skillInfo.m_range_limit + 2)
                        {
                            Vector3 curpos = Vector3.Lerp(target.transform.position, m.transform.position, skillUseInfo.m_skillInfo.m_range_limit / dis);
                            curpos = NavPathControl.GetSamplePosition(curpos, 50f);
                            m.m_transform.DOMove(curpos, GameDefine.COMMON_CHARACTER_ROTATE_DURATION);
                        }
                    }
                    else
                    {
                        Debug.Log("检查两边怪物技能是否同步");
                    }
                }


            }
            else
            {
                // Players and pets face the direction at once, with no tween.
                character.m_transform.LookAt(character.m_transform.position + dir);
            }

            // Checked only after turning and repositioning, so those still happen when the skill
            // info is missing.
            if (skillUseInfo.SkillInfo == null)
            {
                Debug.Log("检查两边怪物技能是否同步");
                return;
            }
            // Must run before the timer is scheduled, because it may fill in the animationTime
            // that the timer delay uses.
            CalcAnimationTime(character, skillUseInfo);
            m_timeTask.Add(TimeTaskManager.instance.AddTask(()=> {
                FightIdle(character);
            }, skillUseInfo.SkillInfo.animationTime));


            // The fight-idle timer is already scheduled, so a character without meshControl still
            // returns to fight-idle; animation, movement and effects are skipped.
            if (character.meshControl == null)
                return;
            character.meshControl.SetState(AnimatorStateEnum.Animator_SKILL, false); 
            

            if (skillUseInfo.m_skillInfo.skillEffectInfo == null)
            {
                // 11 is the animation id used when the skill has no effect info; ResetAnimat falls
                // back to the same value.
                character.meshControl.SetSkill(11);
            }
            else
            {
                character.meshControl.SetSkill(skillUseInfo.m_skillInfo.skillEffectInfo.m_skillAnimationID);
            }

            if (character.GetCharacterType() == CharacterType.OtherPlayer && skillUseInfo.m_skillInfo.skillEffectInfo != null)
            {
                // The animation id holds group and index as tens and units: 23 gives group 2,
                // index 3 and clip skill_02_03, and 105 gives skill_10_05.
                var group = skillUseInfo.m_skillInfo.skillEffectInfo.m_skillAnimationID / 10;
                var index = skillUseInfo.m_skillInfo.skillEffectInfo.m_skillAnimationID % 10;
                string animationName = string.Format("skill_{0}_{1}", (group).ToString("00"), (index).ToString("00"));
                
                character.meshControl.Play(animationName,0);
            }
            
            // Stored so ResetAnimat can re-apply this skill's animation; the low-effect flag is
            // written onto the SkillDef object itself.
            m_def = skillUseInfo.SkillInfo;
            m_def.IsLowEffect = SingleInstance<GameGlobalData>.Instance.USE_OTHER_PLAYER_LOW_QUALITY_SKILL;
            // Skill movement needs both a positive m_skillMoveDis and a non-zero m_movePostion;
            // the two-point path runs over the animation length, is shaped by the effect's curve
            // and is advanced by Update.
            if (skillUseInfo.SkillInfo.skillEffectInfo?.m_skillMoveDis > 0)
            {
                Vector3 curPos = character.m_transform.position;
                Vector3 targetPos = skillUseInfo.m_movePostion;
                if(targetPos != Vector3.zero)
                {
                    skillMoveData.AddMovePath(new Vector3[] { curPos, targetPos });
                    skillMoveData.animationCurve = skillUseInfo.m_skillInfo.skillEffectInfo?.m_curve;
                    skillMoveData.needTime = m_def.animationTime;
                    character.moveControl.ChangeState(MoveStateEnum.SkillMove, skillMoveData);
                }
            }

            if(skillUseInfo.m_skillInfo?.skillEffectInfo != null)
            {
                foreach (var data in skillUseInfo.m_skillInfo.skillEffectInfo.m_castEffectList)
                {
                    // Entries without an effect name are skipped; every other entry fires after
                    // its own m_castTime.
                    if (data.m_effectName == string.Empty)
                    {
                        continue;
                    }

                    Helper.AddDelayAction(data.m_castTime, () =>
                    {
                        // These delayed actions are not kept in m_timeTask, so the interrupts in
                        // Enter and Release do not cancel them; this dead check when they fire is
                        // their only guard.
                        if (character.mInfoBase.isDead)
                        {
                            return;
                        }
                        // Monsters and other players play the hit effect only for entries of
                        // m_type 2, pets play it for every entry, and only monsters play the
                        // sound. Other character types get no cast effect.
                        if (character.GetCharacterType() == CharacterType.Monster)
                        {
                            SingleInstance<EffectManager>.instance
                            .PlayNormalSkillEffectByMonster(skillUseInfo, data,
                            () =>
                            {
                                if (data.m_type == 2)
                                {
                                    SingleInstance<EffectManager>.instance.PlayHitEffect(skillUseInfo);
                                }
                            });

                            AudioHelper.PlaySFX(data.sfxName);
                        }
                        else if (character.GetCharacterType() == CharacterType.OtherPlayer)
                        {
                            SingleInstance<EffectManager>.instance
                            .PlayerNormalEffectByPlayer(skillUseInfo, data,
                            () =>
                            {
                                if (data.m_type == 2)
                                {
                                    SingleInstance<EffectManager>.instance.PlayHitEffect(skillUseInfo);
                                }
                            });
                        }
                        else if (character.GetCharacterType() == CharacterType.Pet)
                        {
                            SingleInstance<EffectManager>.instance
                            .PlayerNormalEffectByPlayer(skillUseInfo, data,
                            () =>
                            {
                                SingleInstance<EffectManager>.instance.PlayHitEffect(skillUseInfo);
                            });
                        }
                    });
                }
            }
            m_count = 0;
        }

		public override void Release(MessageCharacter character, params System.Object[] args)
        {
            if (m_timeTask.Count > 0)//中断效果
            {
                foreach (var item in m_timeTask)
                {
                    item.NoUse();
                    TimeTaskManager.instance.RemoveTask(item);
                }
                m_timeTask.Clear();
            }
            // Looked up by caster ID and the skill control's current skill count; a null result
            // means no hit data exists for this cast.
            SkillCastInfo skillCastInfo = SingleInstance<SkillUseCheckManager>.instance.GetInfo(character.mInfoBase.ID, character.m_skillControl.m_skillCount);
            if (skillCastInfo == null)
            {
                //------由于发送pvp无间隔技能时，会打断后续解析，
                //——————————或者必死判断导致，
                //——————————或者消息发到时，技能已经结束(比如受击过程中陷入僵直) 等情况。
                return;
            }

            List<SkillHitInfo> hitInfos = skillCastInfo.m_hitList;

            if (hitInfos != null && hitInfos.Count > 0)
            {
                var effectCount = hitInfos.Count;
                for (int i = 0; i < effectCount; i++)
                {
                    CharacterUnitBase target = null;
                    // The main character is matched by its own id first; every other id is
                    // resolved through CharacterManager.
                    if (hitInfos[i].m_targetID ==  MainCharacterBase.instance.mInfo.id)
                    {
                        target = MainCharacterBase.instance;
                    }
                    else
                    {
                        target = CharacterManager.instance.GetCharacter(hitInfos[i].m_targetID);
                    }

                    // An unresolved target is logged and skipped, and the remaining hits are still
                    // processed.
                    if (target == null)
                    {
                        DebugHelper.LogError("没有找到伤害显示的对象: id = " + hitInfos[i].m_targetID, DebugTypeEnum.Base);
                        continue;
                    }


                    if (hitInfos[i].m_bDead)
                    {
                        // The state check avoids re-entering DEAD_STATE for a target already in
                        // it.
                        if (target.GetState() != CharacterStateType.DEAD_STATE)
                        {
                            target.ChangeState(CharacterStateType.DEAD_STATE);
                        }
                    }


                }
                // SkillCastOver is reached only when the cast carried at least one hit; a null or
                // empty hit list leaves the cast open here.
                var skillControl = character.GetSkillControl() as MessageCharacterSkillControl;
                SingleInstance<SkillUseCheckManager>.instance.SkillCastOver(character.mInfoBase.ID, skillControl.m_skillCount);
            }

            m_count++;
		}

        public override void ResetAnimat(MessageCharacter character)
        {
            character.meshControl.SetState(AnimatorStateEnum.Animator_SKILL, false);
            // Depends on m_def from an earlier Enter that reached the animation step; before that
            // it is null.
            var def = m_def.skillEffectInfo;
            character.meshControl.SetSkill(def == null ? 11 : def.m_skillAnimationID);
        }

        public override void Update(MessageCharacter data)
		{
            // Advances moveControl each frame, which carries out the SkillMove started in Enter.
            data.moveControl.Update();
        }
		       
        private void CalcAnimationTime(MessageCharacter character, SkillUseInfo skillUseInfo)
        {
            // Fills in only a missing length: the first controller clip whose lowercased name
            // contains skill_01_01 or attack supplies it, with 1 second as the fallback. The value
            // is written into the SkillDef, so later casts with the same object skip this scan.
            if (skillUseInfo.SkillInfo.animationTime == 0 && character.meshControl != null && character.meshControl.GetComponent<Animator>() != null)
            {
                Animator animator = character.meshControl.GetComponent<Animator>();
                if(animator.runtimeAnimatorController != null)
                {
                    var cliparr = animator.runtimeAnimatorController.animationClips;
                    foreach (var item in cliparr)
                    {
                        if (item.name.ToLower().Contains("skill_01_01") || item.name.ToLower().Contains("attack"))
                        {
                            skillUseInfo.SkillInfo.animationTime = item.length;
                            break;
                        }
                    }
                }
                if (skillUseInfo.SkillInfo.animationTime == 0)
                {
                    skillUseInfo.SkillInfo.animationTime = 1f;
                }
            }
        }

       public virtual void FightIdle(MessageCharacter character)
       {
            // Runs when Enter's timer fires after animationTime; a subclass overriding this
            // changes the state a finished skill lands in.
            character.ChangeState(CharacterStateType.FIGHTIDLE_STATE);
       }
    }

	/// <summary>
	/// Generic base for all states: Type is the tag type and U the character a state drives; every
	/// hook is an empty virtual.
	/// </summary>
	public abstract class CharacterState<Type, U, Info> : IState<U> where U : CharacterUnitBase where Info : UnitInfoBase,new()
    {

		public Type m_type;

		protected CharacterState()
        {

		}

		public virtual bool KindOf(Type type)
        {
            // Compares through Equals, because the generic Type cannot use ==.
            return type.Equals(m_type);
        }

        //最好是把类型写到类里面，防止以后拆分状态机的时候还需要增加类型枚举
        public virtual Type GetType()
        {
            // This GetType hides object.GetType, so through a CharacterState reference it yields
            // the state tag, not the runtime System.Type.
            return m_type;
        }

		public virtual void Enter(U character, params System.Object[] args) { }

		public virtual void Update(U character) { }

		public virtual void Release(U character, params System.Object[] args) { }

		public virtual void ResetAnimat(U character) { }
	}

    public class CharacterWingChargeState : MessageCharacterStateBase
    {
        public CharacterWingChargeState()
        {

        }
        public override CharacterStateType GetType()
        {
            // The wing states report their tag through this override rather than through m_type.
            return CharacterStateType.WING_CHARGE_STATE;
        }

        public override void Enter(MessageCharacter character, params System.Object[] args)
        {
            base.Enter(character, args);
            // Only other players with a meshControl get the animator change; for every other
            // character Enter does nothing beyond the empty base.
            if (character.GetCharacterType() == CharacterType.OtherPlayer)
            {
                var other = character as OtherPlayer;
                if (other.meshControl != null)
                {
                    other.meshControl.SetState(AnimatorStateEnum.Animator_WingCharge, false);
                }
            }
        }

        public override void Update(MessageCharacter character)
        {
            // Advances movement every frame while charging.
            character.moveControl.Update();
        }
    }
    public class CharacterWingIdleState : MessageCharacterStateBase
    {
        public CharacterWingIdleState()
        {

        }
        public override CharacterStateType GetType()
        {
            return CharacterStateType.WING_IDLE_STATE;
        }

        public override void Enter(MessageCharacter character, params System.Object[] args)
        {
            // Unlike the charge and move wing states, idle does not override Update, so
            // moveControl is not advanced in this state.
            base.Enter(character, args);
            if (character.GetCharacterType() == CharacterType.OtherPlayer)
            {
                var other = character as OtherPlayer;
                if (other.meshControl != null)
                {
                    other.meshControl.SetState(AnimatorStateEnum.Animator_WingIdle, false);
                }
            }
        }
    }
    public class CharacterWingMoveState : MessageCharacterStateBase
    {
        public CharacterWingMoveState()
        {

        }
        public override CharacterStateType GetType()
        {
            return CharacterStateType.WING_MOVE_STATE;
        }

        public override void Enter(MessageCharacter character, params System.Object[] args)
        {
            base.Enter(character, args);
            if (character.GetCharacterType() == CharacterType.OtherPlayer)
            {
                var other = character as OtherPlayer;
                if (other.meshControl != null)
                {
                    other.meshControl.SetState(AnimatorStateEnum.Animator_WingMove, false);
                }
            }
        }

        public override void Update(MessageCharacter character)
        {
            // Advances movement every frame while flying.
            character.moveControl.Update();
        }
    }

    /// <summary>
    /// Binds the generic base to CharacterStateType tags, MessageCharacter and CharacterBaseInfo;
    /// every state in this file derives from it.
    /// </summary>
    public abstract class MessageCharacterStateBase : CharacterState<CharacterStateType, MessageCharacter, CharacterBaseInfo>
	{
		protected MessageCharacterStateBase() : base()
		{
		}

	}
}
