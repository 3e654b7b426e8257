namespace Game
{
	/// <summary>
	/// 战斗类型
	/// </summary>
	public enum BattleType
	{		
		/// <summary>
		/// None is 0; arena types 7 and 8 follow the city-war group.
		/// </summary>
		None 			= 0,
		Life 			= 1,		//保护类型
		Flag 			= 2,		//夺旗类型
		Guild 			= 3,		//守护堂口	城战类型
		Guild_Chanllenge= 4,		//堂口冲锋	城战类型
		Simulation_Field	= 5,	//模拟战场	城战类型 
		Sky 			= 6,		//城外混战	城战类型
        Single_Arena    = 7,       //单人竞技
        Muti_Arena      = 8,       //多人竞技
    }
}
