/*
 * Keeps per-character data in step with attribute updates: ChangeInfo applies a batch of
 * AttributeChanged entries through ChangeAttribute, which writes speed, HP, max HP, fight state or
 * the state bitmask. A bitmask change swaps in a new CharacterStateFlag, and ChangePerson_State
 * then compares old and new bits and calls the matching OnFlagState handler on the unit found in
 * the scene for each bit that flipped. Death and revive flips also reset the character given to
 * SetCharacter and, for the main character, raise an event and play a sound. isDead, IsDrift and
 * IsMoveAble read bits of the current flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.Pool;

namespace Game
{
    public class CharacterBaseInfo : UnitInfoBase, ICharacterBaseConfigInfo
    {
        /// <summary>
        /// Used by the DIE case in ChangePerson_State when a character revives; SetCharacter must
        /// assign it before a revive update arrives.
        /// </summary>
        protected CharacterUnitBase m_character;
        public PetData petInfo;
        public bool IsFight;
        public virtual string Name { get; set; } = string.Empty;
        public virtual string MonsterIconName { get; set; } = string.Empty;
        protected CharacterStateFlag m_state = new CharacterStateFlag();

        public Dictionary<long, ProtoMessage.BuffAttribute> Buffs = new Dictionary<long, ProtoMessage.BuffAttribute>();
        



        

        public int ConfigID { get; set; }
        public int HP { get; set; }
        public virtual int MaxHP { get; set; }

        public virtual int UseTips { get; set; }

        public int TeamSide { get; set; }
        public int FlagID { get; set; }
        
        /// <summary>
        /// CharacterStateFlag is a struct, so getting or setting copies the whole bitmask;
        /// ChangeAttribute relies on this to keep the old flags while it assigns new ones.
        /// </summary>
        public CharacterStateFlag FlagState
        {
            get { return m_state; }
            set
            {
                m_state = value;
            }
        }

        public Vector3 Dir
        {
            get
            {
                return dir;
            }
            set
            {
                dir = value;
            }
        }
        public long ID {
            get { return id; }
            set { id = value; }
        }
        public virtual string MeshName { get; protected set; }
        public virtual float Speed
        {
            get { return speed; }
            set { speed = value;  }
        }
        
        public bool isDead
        {
            get { return FlagState[ProtoMessage.Person_State.DIE]; }
        }
        public bool IsDrift
        {
            get { return FlagState[ProtoMessage.Person_State.SKILL_DRIFT]; }
        }
        public virtual float Size { get; set; }

        public void SetCharacter(CharacterUnitBase character)
        {
            m_character = character;
        }
        /// <summary>
        /// Applies the entries in list order, so if one list holds two entries for the same
        /// property the later one wins.
        /// </summary>
        public void ChangeInfo(List<ProtoMessage.AttributeChanged> infos)
        {
            for (int i = infos.Count, count = 0; count < i; count++)
            {
                ChangeAttribute(infos[count]);
            }
        }
        /// <summary>
        /// True only when none of the dizziness, immobilize or puzzle bits is set; any one of them
        /// makes the character unable to move.
        /// </summary>
        public bool IsMoveAble
        {
            get
            {
                bool isLock = false;
                if (FlagState[ProtoMessage.Person_State.ON_DIZZINESS]
                     || FlagState[ProtoMessage.Person_State.Immobilize_State]
                        || FlagState[ProtoMessage.Person_State.PUZZLE] //迷惑状态
                        )
                {
                    isLock = false;
                }
                else
                {
                    isLock = true;
                }

                return isLock;
            }
        }


        /// <summary>
        /// Finds the scene unit for this id: the main character singleton when the ids match,
        /// otherwise a lookup in CharacterManager. Then, for each flag index from 0 up to the
        /// Person_State member count, it calls that state's handler with the new value whenever the
        /// bit differs between the two flags. Unchanged bits fire nothing, and STATIC_IDLE or
        /// states without a case are ignored.
        /// </summary>
        void ChangePerson_State(CharacterStateFlag newState, CharacterStateFlag oldState)
        {
            CharacterUnitBase unitBase = null;
		    if (id == Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
            {
                unitBase = Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance();
            }
            else
            {
                unitBase = BaseManager<CharacterManager>.Instance.GetBaseCharacter(id);
            }

            // An id with no unit in the scene only logs the id and skips every handler, although
            // the caller has already replaced FlagState.
            if (unitBase == null)
            {
                Debug.Log(string.Format("修改状态时没有在地图上找到 id = {0}的对象",id));
                return;
            }

            for (int i = 0; i< CharacterStateFlag.GetFlagCount(); ++i)
            {
                // Example: old bits 0b0100 and new 0b0110 differ only at index 1, so only the
                // handler for the state with value 1 runs, and it receives true.
                if (newState[i] != oldState[i])
                {
                    switch ((ProtoMessage.Person_State)i)
                    {
                        case ProtoMessage.Person_State.STATIC_IDLE:
                            {
                                break;
                            }
                        case ProtoMessage.Person_State.Immobilize_State:
                            {
                                unitBase.OnFlagStateImmobilize(newState[i]);
                                break;
                            }
                        case ProtoMessage.Person_State.HIDING:
                            {
                                unitBase.OnFlagStateHiding(newState[i]);
                                break;
                            }
                        case ProtoMessage.Person_State.ON_DIZZINESS:
                            {
                                unitBase.OnFlagStateDizziness(newState[i]);
                                break;
                            }
                        case ProtoMessage.Person_State.SILENCE:
                            {
                                unitBase.OnFlagStateSilence(newState[i]);
                                break;
                            }
                        case ProtoMessage.Person_State.CRUEL:
                            {
                                unitBase.OnFlagStateCruel(newState[i]);
                                break;
                            }
                        case ProtoMessage.Person_State.SHIELD:
                            {
                                unitBase.OnFlagStateShield(newState[i]);
                                break;
                            }
                        case ProtoMessage.Person_State.PUZZLE:
                            {
                                unitBase.OnFlagStatePuzzle(newState[i]);
                                break;
                            }
                        case ProtoMessage.Person_State.SKILL_DRIFT:
                            {
                                unitBase.OnFlagStateSkillDrift(newState[i]);
                                break;
                            }
                        case ProtoMessage.Person_State.DIE:
                            //如果玩家复活了,状态机切回Idle
                            if (!newState[i])
                            {
                                // The revive uses m_character, set by SetCharacter, and not the
                                // unit looked up above: it clears the pending-death mark, returns
                                // the state machine to idle and refreshes the HUD.
                                m_character.m_bWillDead = false;
                                m_character.ChangeState(CharacterStateType.IDLE_STATE);
                                m_character.PlayHUD(HUDShowMode.NoChange);
                            }
                            // Only the main character's own DIE changes raise
                            // MainCharacterDeadStateUpdate and play a sound; the event fires for
                            // both death and revive.
                            if(Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ID == id)
                            {
                                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MainCharacterDeadStateUpdate);

                                //当玩家死亡时播放死亡音效。
                                if (newState[i])
                                {
                                    AudioHelper.PlayDeathSFX(Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_sex);
                                }
                                else
                                {
                                    AudioHelper.PlaySFXOneShot(AudioOneShotEvent.主角复活);
                                }
                            }
                            break;
                        default:
                            {
                                break;
                            }
                    }
                }

            }
        }
        /// <summary>
        /// Property types without a case fall through the switch and change nothing.
        /// </summary>
        protected virtual void ChangeAttribute(ProtoMessage.AttributeChanged info)
        {
            switch ((ProtoMessage.Property_Type)info.type)
            {
                case ProtoMessage.Property_Type.Speed:
                    {
                        // The value passes through an int cast before it is stored in the float
                        // speed field.
                        speed = (int)info.value1;
                        if(id == Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                        Debug.Log(string.Format("<color=#ffffff>当前主角Speed = {0}</color>", speed));
                        break;
                    }
                case ProtoMessage.Property_Type.Hp:
                    {
                        HP = (int)info.value1;
                        break;
                    }
                case ProtoMessage.Property_Type.HpMax:
                    {
                        MaxHP = (int)info.value1;
                        break;
                    }
                case ProtoMessage.Property_Type.StateFlag:
                    {
                        // value1 is read as the whole bitmask, so every state is replaced at once
                        // rather than single bits being toggled.
                        CharacterStateFlag state = new CharacterStateFlag((int)info.value1);
                        CharacterStateFlag oldFlag = FlagState;
                        // The new flag is stored before ChangePerson_State runs, so handlers that
                        // read FlagState already see the new states; the old copy is passed
                        // separately for the comparison.
                        FlagState = state;
                        ChangePerson_State(state, oldFlag);
                        // MainCharacterFlagStateChanged fires after all per-bit handlers have run,
                        // and also when the unit lookup failed.
                        if (ID == Util.SingleInstance.MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                        {
                            Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MainCharacterFlagStateChanged);
                        }
                        break;
                    }
                case ProtoMessage.Property_Type.FightState:
                    {
                        // Only exactly 1 counts as fighting; 0 or any other value clears IsFight.
                        IsFight = (info.value1 == 1);
                        break;
                    }
            }
        }
    }
}
