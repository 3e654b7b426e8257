/*
 * Numbers a character's behaviour states: ground actions, collecting, and idle, move or charge
 * states for mount, wing and aircraft.
 */
using UnityEngine;

/// <summary>
/// 角色状态枚举
/// </summary>
public enum CharacterStateType
{
	IDLE_STATE 					= 0,
	FIGHTIDLE_STATE 			= 1,
	DEAD_STATE 					= 2,
	MOVE_STATE 					= 3,
	SKILL_STATE 				= 4,
	HIT_STATE 					= 5,
	COLLECT_STATE				= 6,//采集状态
	HITBACK_STATE				= 7,
	PRE_SKILL_STATE				= 8,
	COLLECTION_STATE			= 9,
	//骑乘
	MOUNT_IDLE_STATE			= 10,
	MOUNT_MOVE_STATE			= 11,
	//飘浮
	WING_IDLE_STATE				= 12,
	WING_MOVE_STATE				= 13,
	WING_CHARGE_STATE			= 14,
	//飞行器状态
	AIRCRAFT_IDLE_STATE			= 15,
	AIRCRAFT_MOVE_STATE			= 16,
	AIRCRAFT_CHARGE_STATE		= 17,
	/// <summary>
	/// Members without a value continue from 17, so FALLING_STATE is 18 and FIND_MOVE is 21.
	/// </summary>
	FALLING_STATE,
	SKILL_DRIFT,				//技能滑行状态
	FOLLOW_MOVE,                //组队副本跟随移动状态
	FIND_MOVE,                  //寻路移动状态
}
