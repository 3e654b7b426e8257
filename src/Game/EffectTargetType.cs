namespace Game
{
	/// <summary>
	/// 特效位置类型
	/// </summary>
	public enum EffectTargetType
	{
		/// <summary>
		/// Values are fixed explicitly; other data may store them as integers.
		/// </summary>
		Fixed 					= 0,		//施放者固定点
		Track 					= 1,		//目标固定点
		Ground 					= 2,		//地表固定点
		Motion					= 3,		//子弹（飞行物）
	}
}
