/// <summary>
/// Numbers the animator states a character can play, from idle and move through riding, floating
/// and aircraft states to falling and landing.
/// </summary>
public enum AnimatorStateEnum
{
	Animator_IDLE						= 0,
	Animator_MOVE						= 1,
	Animator_HIT						= 2,
	Animator_SKILL						= 3,
	Animator_FIGHTIDLE 					= 4,
	Animator_Dead 						= 5,
	Animator_Show						= 6,
	Animator_SpecialIdle				= 7,	//单手采集
	Animator_Caiji						= 8,	//行走中采集
	Animator_RidingIdle					= 9,	//骑乘
	Animator_RidingMove					= 10,	//骑乘移动
	Animator_WingIdle					= 11,	//飘浮
	Animator_WingMove					= 12,	//飘浮
	Animator_WingCharge					= 13,	//蓄力
	Animator_AircraftIdle				= 14,	//飞行器飞行
	Animator_AircraftMove				= 15,	//飞行器移动
	Animator_AircraftCharge				= 16,	//飞行器蓄力
    Animator_TurnFall                   = 17,   //翻滚落下
    Animator_FallOnLand                 = 18,   //落地
    Animator_Fall                       = 19,   //掉落
    /// <summary>
    /// These two sit at 98 and 99, apart from the run of 0 to 19, so a check over that run leaves
    /// them out.
    /// </summary>
    Animator_SkillDrift                 = 98,   //技能滑行
    Animator_PreSkill					= 99,	//预备
}
