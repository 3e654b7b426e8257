/// <summary>
/// 角色状态枚举
/// </summary>
public enum CharacterMountStateType
{
	/// <summary>
	/// Values are grouped by tens and hundreds per movement family; keep new entries inside their
	/// group.
	/// </summary>
	None           				 = 0,
	Land_Idle          			 = 1,
	Land_Move         			 = 2,
	Wing_Idle          			 = 11,
	Wing_Move          			 = 12,
	Wing_Charge        			 = 13,
	Aircraft_Idle       		 = 21,
	Aircraft_Move       		 = 22,
	Collection        			 = 31,	//采集
	Fast_Running      			 = 32,	//跑步	
	Collect_Interrupt  			 = 33, 	//采集时被打断
	TurnFall					 = 101,
	Falling						 = 102,
	Fall_OnLand					 = 103,
	Qinshi_Skill_Drift			 = 231,	//技能滑行
	// The fly state codes of MainCharacterMountHelper.RequestWingsStatus / CurrentFlyState.
	Ground_State				 = 0,
	Land2Air					 = 1,
	Air2Land					 = 2,
}
