/*
 * Turns main-UI skill button events into skill casts for the main character. The constructor
 * subscribes OnControlSkillEvent to MainUI_Skill and UnInit removes it, while Init supplies the
 * character the handler needs. Each press checks death, skill permission and the state machine,
 * takes the next skill of the slot's combo group, and then casts at once, casts at a point, or
 * goes through AttackWithTarget. AttackWithTarget casts when the target is close enough and
 * otherwise starts a path move that carries the SkillUseInfo. SkillCast adds a timed pre-skill
 * phase when the skill has one.
 */
using UnityEngine;
using System.Collections.Generic;
using Util.Pool;
using System;
using DG.Tweening;


namespace Game
{
	//主角技能释放管理　连击技能　预读条技能
	public class MainCharacterSkillControl:ICharacterSkillControl  
	{
		private MainCharacterBase m_character;
		/// <summary>
		/// Combo group of the last cast and the position within it; GetNextSkill advances them and
		/// EndSkill clears them so the next press starts the group over.
		/// </summary>
		public SkillGroup m_curGroup;
		public int m_skillIndexInGroup;
		/// <summary>
		/// Slot of the latest button press, read by GetNextSkill; -1 means there has been no press
		/// since StartSkill or EndSkill.
		/// </summary>
		public int m_inputLastIndex = -1;
		public Vector3 m_targetPos = Vector3.zero;

		public MainCharacterSkillControl()
		{
			Util.SingleInstance.SingleInstance<GameEventManager>.Instance.AddEvent<int,SkillInputType,Vector3>(GameEventEnum.MainUI_Skill,OnControlSkillEvent);
		}
		
		public void Init(MainCharacterBase character)
		{
			m_character = character;
        }
		public void UnInit()
		{
			Util.SingleInstance.SingleInstance<GameEventManager>.Instance.RemoveEvent<int,SkillInputType,Vector3>(GameEventEnum.MainUI_Skill,OnControlSkillEvent);
		}
		
		public void ResetInfo()
		{
			
		}
		
		public void StartSkill()
		{
			m_inputLastIndex = -1;
		}
		
		public void EndSkill()
		{
			m_curGroup=null;
			m_inputLastIndex = -1;
            m_skillIndexInGroup = -1;
		}
		
		public void Update()
		{
			
		}
		

		public void OnControlSkillEvent(int skillIndex,SkillInputType type,Vector3 v)  
		{
            if (m_character.m_bWillDead)
                return;
            if(!Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.IsFlagStateSkillEnable())
                return;

            if (!m_character.GetFSM().IsCanSkill())
                return;

            SkillUseInfo info = new SkillUseInfo();
			info.m_caster = m_character;
			// Stored before GetNextSkill is called, because that method looks up the group for
			// this slot.
			m_inputLastIndex = skillIndex;
			info.SkillInfo = m_character.m_skillControl.GetNextSkill();
			if(info.SkillInfo == null)
			    return;

            //如果正在释放当前技能，就不再发了
            if (info.SkillInfo.CurrentState == 2)
                return;
            MainCharacterSkillType mainCharacterSkillType = (MainCharacterSkillType)info.SkillInfo.skillEffectInfo.m_playerSkillType;
            
            if (info.m_skillInfo == null)
                return;
			
			info.m_inputType = type;
			
			// Self-buff and moving skills need no target or point, so they cast immediately.
			if( mainCharacterSkillType == MainCharacterSkillType.BuffSelf || mainCharacterSkillType == MainCharacterSkillType.Moving)
			{
				SkillCast(info);
				return;
			}
			
			// 操作：如果有pos　点击自己　只释放技术　没有选中对像
			if(type == SkillInputType.Player_Control  && (mainCharacterSkillType == 0  || info.m_skillInfo.m_hotkey <= 0)
                && mainCharacterSkillType != MainCharacterSkillType.TargetLock
              )
			{
				
				// Player-controlled input for untyped or hotkey-less skills (TargetLock excluded)
				// casts at a point. With isPositionBy, v is an offset from the character, so a
				// character at (10,0,5) and v of (2,0,0) give (12,0,5); otherwise v is used as the
				// point itself.
				if(info.m_skillInfo.isPositionBy)
				{
					info.m_attackPostion = m_character.m_transform.position + v;
				}
				else 
				{
					info.m_attackPostion = v;
				}
				
				
				SkillCast(info);
				return;
			}
			
			
			//有选中对象　对象也能被打
			if(Util.SingleInstance.SingleInstance<GameGlobalData>.Instance.SelectCharacter != null && 
				   (IsValidTarget(Util.SingleInstance.SingleInstance<GameGlobalData>.instance.SelectCharacter, info.SkillInfo.m_targetType)    
				   || (Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamSide != 0 
                    && Util.SingleInstance.SingleInstance<GameGlobalData>.instance.SelectCharacter.GetCharacterType() != (int)CharacterType.MainCharacter
                    && Util.SingleInstance.SingleInstance<GameGlobalData>.instance.SelectCharacter.mInfoBase.TeamSide == Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamSide)
				   )  
			   )
			{
				
				// Reached when the skill's target type accepts the current selection, or when the
				// main character has a nonzero team side and the selection is another character on
				// that same side.
				AttackWithTarget(info,v);
			}
			else
			{

                //自己监守自己　队友与敌对选择
				if( info.m_targetType == SkillAttackTargetType.Team ||  info.m_targetType == SkillAttackTargetType.EnemyAndTeam)
				{				
					// Team skills with no usable selection fall back to the main character itself,
					// which also becomes the selection.
					Util.SingleInstance.SingleInstance<GameGlobalData>.instance.SelectCharacter = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance();
					info.m_target = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance();
					info.m_attackPostion = info.m_target.transform.position;
					SkillCast(info);
				}
				else
				{
					//自动找一个敌人来打
					float detectionDist = info.SkillInfo.findTargetDist;

					// Candidates are the characters within the skill's findTargetDist of the
					// caster.
					List<CharacterUnitBase> cUnits = Util.BaseManager<CharacterManager>.Instance.GetCharacterListByDis(m_character.transform.position,detectionDist);

                    // Walks backwards so that RemoveAt never shifts an element that has not been
                    // visited. Because && binds tighter than ||, a unit is dropped when it is
                    // neither an enemy nor a duel target, and also whenever it is in the ninja
                    // state.
                    for (int i = cUnits.Count - 1; i >= 0; i--)
                    {
                        if (cUnits[i].GetBattleTargetType() != BattleTargetType.Enemy
                            && !Util.BaseManager<PKInfoManager>.instance.IsDuelTarget(cUnits[i].mInfoBase.ID)
                            ||  cUnits[i].GetNinjaState()
                            )
                        {
                            cUnits.RemoveAt(i);
                            continue;
                        }

                        //如果该怪物是已探索怪物，忽略
                        if(cUnits[i].GetCharacterType() == CharacterType.Monster)
                        {
                            var monster = cUnits[i] as Monster;
                            if (monster.m_info.m_baseInfo.m_type == 7)
                            {
                                cUnits.RemoveAt(i);
                            }
                        }
                    }
   
                    // With nothing to attack, the skill type decides: area skills still cast,
                    // BuffSelf and Moving target the caster, TargetLock only shows a tip, and
                    // other types do nothing.
                    if (cUnits.Count == 0)
                    {
                        switch (mainCharacterSkillType)
                        {
  

                            case MainCharacterSkillType.AreaWithControl:
                                {
                                    if (info.m_skillInfo.isPositionBy)
                                    {
                                        info.m_attackPostion = m_character.m_transform.position + v;
                                    }
                                    else
                                    {
                                        info.m_attackPostion = v;
                                    }
                                    SkillCast(info);
                                }
                                break;
                            case MainCharacterSkillType.AreaWithoutControl:
                                // For this type m_attackPostion holds a direction: the joystick
                                // direction rotated by the camera's local rotation, or the
                                // character's forward vector when the input is zero.
                                Vector3 vv = Util.SingleInstance.MonoSingleInstanceNoCreate<CameraContrller>.GetInstance().mTransform.localRotation * GameGlobalData.moveControlDir;
                                if(vv.Equals(Vector3.zero))
                                {
                                    vv = m_character.transform.forward;
                                }
                                info.m_attackPostion = vv;
                                SkillCast(info);
                                break;
                            case MainCharacterSkillType.BuffSelf:
                                info.m_target = m_character;
                                SkillCast(info);
                                break;
                            case MainCharacterSkillType.TargetLock:
                                // Shows a tip text from the language table; no skill is cast.
                                Util.SingleInstance.SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Util.Helper.GetLanguage(40));
                                break;
                            case MainCharacterSkillType.Moving:
                                info.m_target = m_character;
                                SkillCast(info);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Sorted with the units' own ordering; the first one becomes the selection
                        // that AttackWithTarget reads.
                        cUnits.Sort();
                        Util.SingleInstance.SingleInstance<GameGlobalData>.instance.SelectCharacter = cUnits[0];
                        AttackWithTarget(info,v);
                    }
					
				}
			}
		}
		
		/// <summary>
		/// Casts on the selected character when it is within reach, otherwise hands the
		/// SkillUseInfo to a short-path move that approaches to that distance. Reach is
		/// max(CLOSE_TO_MONSTER_DIST_MIN, attackRangeMax + target size - CLOSE_TO_TARGET_DIST); for
		/// example a range of 5, size 1, 0.5 and a minimum of 2 give 5.5.
		/// </summary>
		void AttackWithTarget(SkillUseInfo useInfo,Vector3 v)
		{
			CharacterUnitBase target = Util.SingleInstance.SingleInstance<GameGlobalData>.Instance.SelectCharacter;
			if(target == null)
				return;
			
			useInfo.m_attackPostion = target.transform.position;

			float selectCharSize = target.mInfoBase.Size;
			
			var minDistToUseSkill = Mathf.Max(GameDefine.CLOSE_TO_MONSTER_DIST_MIN,useInfo.SkillInfo.attackRangeMax + selectCharSize - GameDefine.CLOSE_TO_TARGET_DIST);
			
			// The target's height is replaced by the caster's, so the distance is measured on the
			// horizontal plane only.
			Vector3 share_v3 = target.transform.position;
			share_v3.y = m_character.transform.position.y;
			var dist = Vector3.Distance(share_v3, m_character.transform.position);
			if(dist < minDistToUseSkill)
			{
				useInfo.m_target = target;
				SkillCast(useInfo);
			}
			else
			{
				useInfo.m_target = target;
				m_character.moveControl.ChangeState(MoveStateEnum.ShortPathMove,new object[]{ShortPathMoveAction.AttackTarget,minDistToUseSkill, useInfo});
                m_character.ChangeState(CharacterStateType.MOVE_STATE);
			}
		}

		/// <summary>
		/// Skills with preSkillTime above zero first enter PRE_SKILL_STATE with the skill id, a
		/// delayed tween and the attack point, and the tween switches to SKILL_STATE once that time
		/// has passed; other skills enter SKILL_STATE directly. Delayed casts are always marked as
		/// player-controlled input.
		/// </summary>
		void SkillCast(SkillUseInfo info)
		{
			if(info.m_skillInfo.preSkillTime > 0f)
			{
				info.m_inputType = SkillInputType.Player_Control;
				Tweener t = Util.Helper.AddDelayAction(info.m_skillInfo.preSkillTime,()=>
				                                       {
					m_character.ChangeState(CharacterStateType.SKILL_STATE, info);
				});
				
				m_character.ChangeState(CharacterStateType.PRE_SKILL_STATE, info.m_skillInfo.m_skillId, t, info.m_attackPostion);
			}
			else
			{
				m_character.ChangeState(CharacterStateType.SKILL_STATE, info);
			}
		}
		
		
		
		
		
		
		//默认法术目标，如果队伍模式则包括队友，否则不包括
		bool IsValidTarget(CharacterUnitBase targetCharacter,int skillTargetType)
		{
			// NPCs are never valid. Self accepts anything; Enemy needs a living enemy
			// MessageCharacter; Team accepts the main character or a friendly MessageCharacter
			// without checking death; EnemyAndTeam needs a living main character, friend or enemy.
			// Any other target type returns false.
			if(targetCharacter.GetCharacterType() == CharacterType.NPC)
			{
				return false;
			}
			var characterType = targetCharacter.GetCharacterType();
			SkillAttackTargetType t = (SkillAttackTargetType)skillTargetType;
			
			bool bVaild = false;
			switch(t)
			{
			case SkillAttackTargetType.Self:
			    bVaild = true;
                break;
        case SkillAttackTargetType.Enemy:
                if(targetCharacter.GetState() == CharacterStateType.DEAD_STATE 
                   || targetCharacter.m_bWillDead
                    )
                {
                    bVaild = false;
                }
                else
                {
                    MessageCharacter messageCharacter = targetCharacter as MessageCharacter;
                    bVaild = messageCharacter != null && messageCharacter.GetBattleTargetType() == BattleTargetType.Enemy;
                }
			    break;
			case SkillAttackTargetType.Team:
                    MessageCharacter messageCharacter2 = targetCharacter as MessageCharacter;
                    bVaild =  characterType ==  CharacterType.MainCharacter || (messageCharacter2 != null && messageCharacter2.GetBattleTargetType() == BattleTargetType.Friend);
                    break;
			case SkillAttackTargetType.EnemyAndTeam:
                    if(targetCharacter.GetState() == CharacterStateType.DEAD_STATE 
                       || targetCharacter.m_bWillDead
                      )
                    {
                        bVaild = false;
                    }
                    else
                    {
                        MessageCharacter messageCharacter3 = targetCharacter as MessageCharacter;
                        bVaild = characterType ==  CharacterType.MainCharacter 
                                || (messageCharacter3 != null && (messageCharacter3.GetBattleTargetType() == BattleTargetType.Friend || messageCharacter3.GetBattleTargetType() == BattleTargetType.Enemy));
                    }
			        break;
			}

			return bVaild;
		}
		
		
		void GotoTargetAndCastSkill()
		{
		}
		
		
		/// <summary>
		/// Returns null when the slot has no group. A new or different group starts at index 0, and
		/// pressing the same group again steps through it and wraps. With three skills the presses
		/// return indices 0, 1, 2, 0: on reaching the last index the stored index becomes -1, so
		/// the next step, (-1 + 1) % 3, gives 0.
		/// </summary>
		public SkillDef GetNextSkill()
		{
            SkillGroup sg = Util.BaseManager<MainCharacterSkillManager>.instance.GetSkillBySlot(m_inputLastIndex);
			if(sg == null)
			{
				return null;
			}
			
			
			if(m_curGroup == null)
			{
				m_curGroup = sg; // 当前技能数组 = 设置的技能数组
				m_skillIndexInGroup = 0; // 技能数组的索引
				return sg[m_skillIndexInGroup];				
			}
			
			
			if(sg == m_curGroup)
			{
				m_skillIndexInGroup = (m_skillIndexInGroup + 1) % m_curGroup.Length;
				int nextIndex = m_skillIndexInGroup;
				if(m_skillIndexInGroup == m_curGroup.Length - 1)
				{
					m_skillIndexInGroup = -1;
				}
				return m_curGroup[nextIndex];
			}
			else
			{
				m_curGroup = sg; // 当前技能数组 = 设置的技能数组
				m_skillIndexInGroup = 0; // 技能数组的索引
				return sg[m_skillIndexInGroup];				
			}
				
		}

		public SkillDef GetCurSkill()
		{
			return m_curGroup[m_skillIndexInGroup];
		}
		
		
		public void UseSkill(int ID, SkillIndicatorType type, Vector3 v)
		{
            
		}
	}
}
