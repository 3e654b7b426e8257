/*
 * State machine for server-driven characters (NPCs, monsters, other players). The constructor
 * fills m_dic with a fresh set of state objects per machine, so per-state fields such as timers
 * belong to one character. Only IDLE_STATE is registered for every type, an NPC has nothing else,
 * and each type can reach only the states it registers. States such as CharacterMoveState redirect
 * to mount, wing, falling or death states by type, so those states must be present for players.
 */
using Util;

namespace Game
{
    /// <summary>
    /// 消息驱动角色（NPC、怪物、其他玩家）状态机
    /// </summary>
    public class MessageCharacterMachine:FSMMachine<MessageCharacter,MessageCharacterStateBase,CharacterStateType>
    {
		public MessageCharacterMachine(MessageCharacterType type, MessageCharacter character):base(character)
        {
            // Idle is the one state every type shares, including NPCs.
            m_dic.Add(CharacterStateType.IDLE_STATE, new CharacterIdleStateBase());

            switch(type)
            {
                case MessageCharacterType.NPC:
                    break;
                // Monsters get 7 states in total, including plain hit and hit-back, but no mount,
                // wing or aircraft states.
                case MessageCharacterType.Monster:
                    m_dic.Add(CharacterStateType.MOVE_STATE, new CharacterMoveState());
                    m_dic.Add(CharacterStateType.SKILL_STATE, new CharacterSkillStateBase());
                    m_dic.Add(CharacterStateType.FIGHTIDLE_STATE, new CharacterFightIdleState());
                    m_dic.Add(CharacterStateType.DEAD_STATE, new CharacterDeadState());
                    m_dic.Add(CharacterStateType.HIT_STATE, new CharacterHitState());
                    m_dic.Add(CharacterStateType.HITBACK_STATE, new CharacterHitBackState());
                    break;
                // Players get 20 states in total, covering mercenary follow and find, all mount,
                // wing and aircraft variants, falling, gathering, skill wind-up and skill drift;
                // HIT_STATE is not among them.
                case MessageCharacterType.Player:
                    m_dic.Add(CharacterStateType.MOVE_STATE, new CharacterMoveState());
                    m_dic.Add(CharacterStateType.FOLLOW_MOVE, new MercenaryFollowState());
                    m_dic.Add(CharacterStateType.FIND_MOVE, new MercenaryFindMoveState());
                    m_dic.Add(CharacterStateType.SKILL_STATE, new CharacterSkillStateBase());
                    m_dic.Add(CharacterStateType.FIGHTIDLE_STATE, new CharacterFightIdleState());
                    m_dic.Add(CharacterStateType.DEAD_STATE, new CharacterDeadState());
                    m_dic.Add(CharacterStateType.HITBACK_STATE, new CharacterHitBackState());
                    m_dic.Add(CharacterStateType.MOUNT_IDLE_STATE, new CharacterMountIdleState());
                    m_dic.Add(CharacterStateType.MOUNT_MOVE_STATE, new CharacterMountMoveState());
                    m_dic.Add(CharacterStateType.WING_IDLE_STATE, new CharacterWingIdleState());
                    m_dic.Add(CharacterStateType.WING_MOVE_STATE, new CharacterWingMoveState());
                    m_dic.Add(CharacterStateType.WING_CHARGE_STATE, new CharacterWingChargeState());
                    m_dic.Add(CharacterStateType.AIRCRAFT_IDLE_STATE, new CharacterAircraftIdleState());
                    m_dic.Add(CharacterStateType.AIRCRAFT_MOVE_STATE, new CharacterAircraftMoveState());
                    m_dic.Add(CharacterStateType.AIRCRAFT_CHARGE_STATE, new CharacterAircraftChargeState());
                    m_dic.Add(CharacterStateType.FALLING_STATE, new CharacterFallingState());
                    m_dic.Add(CharacterStateType.COLLECTION_STATE, new CharacterCollectionState());

                    m_dic.Add(CharacterStateType.PRE_SKILL_STATE, new CharacterPreSkillState() );
                    m_dic.Add( CharacterStateType.SKILL_DRIFT , new CharacterSkillDriftState( ) );
                    break;
            }
        }

        /// <summary>
        /// Reapplies the current state's animation, for example once a character model finishes
        /// loading; the machine must already hold a current state.
        /// </summary>
        public void ResetAnimationOnLoadOver(MessageCharacter controll)
        {
            m_curState.ResetAnimat(controll);
        }
    }
}
