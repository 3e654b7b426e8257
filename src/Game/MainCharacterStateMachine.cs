/*
 * Main character state machine built on Util.FSMMachine. The constructor creates one state object
 * per CharacterStateType and registers it in m_dic under that type. Work chooses the resting state
 * that matches the current one, Wait empties the current state, and IsCanSkill asks the current
 * state whether skills are allowed.
 */
using UnityEngine;

namespace Game
{
	//主角状态机类
	public class MainCharacterStateMachine : Util.FSMMachine<MainCharacterBase, MainCharacterStatesBase, CharacterStateType>
	{
		//构造函数初始化
		public MainCharacterStateMachine(MainCharacterBase character):base(character)
		{
			// Each key should match the state's own type: the mount idle, mount move and falling
			// states report it through GetType, while the others here set m_type.
			m_dic.Add(CharacterStateType.IDLE_STATE, new MainCharacterIdleState());
			m_dic.Add(CharacterStateType.FIGHTIDLE_STATE, new MainCharacterFightIdleState());
			m_dic.Add(CharacterStateType.DEAD_STATE, new MainCharacterDeadState());
			m_dic.Add(CharacterStateType.MOVE_STATE, new MainCharacterMoveState());
			///新技能状态
			m_dic.Add(CharacterStateType.SKILL_STATE, new MainCharacterSkillState());
			m_dic.Add(CharacterStateType.COLLECT_STATE,new MainCharacterCollectState());
			m_dic.Add(CharacterStateType.HITBACK_STATE,new MainCharacterHitBackState());
            m_dic.Add(CharacterStateType.MOUNT_IDLE_STATE, new MainCharacterMountIdleState());
			m_dic.Add(CharacterStateType.MOUNT_MOVE_STATE, new MainCharacterMountMoveState());

			m_dic.Add(CharacterStateType.WING_IDLE_STATE, new MainCharacterWingIdleState());
            m_dic.Add(CharacterStateType.WING_MOVE_STATE, new MainCharacterWingMoveState());
            m_dic.Add(CharacterStateType.WING_CHARGE_STATE, new MainCharacterWingChargeState());

            m_dic.Add(CharacterStateType.AIRCRAFT_IDLE_STATE, new MainCharacterAircraftIdleState());
			m_dic.Add(CharacterStateType.AIRCRAFT_MOVE_STATE, new MainCharacterAircraftMoveState());
			m_dic.Add(CharacterStateType.AIRCRAFT_CHARGE_STATE, new MainCharacterAircraftChargeState());

			m_dic.Add(CharacterStateType.FALLING_STATE, new MainCharacterFallingState());
			m_dic.Add(CharacterStateType.PRE_SKILL_STATE, new MainCharacterPreSkillState());
			m_dic.Add(CharacterStateType.COLLECTION_STATE, new MainCharacterCollectionState());

			m_dic.Add(CharacterStateType.SKILL_DRIFT, new MainCharacterSkillDriftState());
        }


	    /// <summary>
	    /// Example: from WING_MOVE_STATE, Work goes to WING_IDLE_STATE; from MOUNT_MOVE_STATE it
	    /// goes to MOUNT_IDLE_STATE; from any other state, DEAD_STATE included, it goes to
	    /// IDLE_STATE.
	    /// </summary>
	    public void Work()
	    {
			if(MainCharacterBase.instance.GetState()==CharacterStateType.WING_CHARGE_STATE
				||MainCharacterBase.instance.GetState() == CharacterStateType.WING_MOVE_STATE
				||MainCharacterBase.instance.GetState() == CharacterStateType.WING_IDLE_STATE)
			{
                MainCharacterBase.instance.ChangeState(CharacterStateType.WING_IDLE_STATE);
                return;
            }
			if (MainCharacterBase.instance.GetState() == CharacterStateType.MOUNT_IDLE_STATE
				|| MainCharacterBase.instance.GetState() == CharacterStateType.MOUNT_MOVE_STATE)
			{
                MainCharacterBase.instance.ChangeState(CharacterStateType.MOUNT_IDLE_STATE);
                return;
            }else
		    {
				MainCharacterBase.instance.ChangeState(CharacterStateType.IDLE_STATE);
			}

        }

        /// <summary>
        /// Clears the current state directly without calling its Release; IsCanSkill then returns
        /// false until a state is set again.
        /// </summary>
        public void Wait()
        {
			m_curState = null;
        }


        // 添加is can skill 判断
        public bool IsCanSkill()
        {
	        if (null == m_curState)
	        {
				return false;
			}
			return m_curState.IsCanSkill();
        }
    }
}
