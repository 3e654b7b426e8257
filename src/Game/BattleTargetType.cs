using Game;
using UnityEngine;
namespace Game
{
	/// <summary>
	/// 战斗目标类型(阵营类型）
	/// 注：队友类型与阵营无关。包括同组、同行会、同城、或其他类似类型
	/// </summary>
	public enum BattleTargetType
	{
		/// <summary>
		/// 无法进入战斗状态
		/// </summary>
		Interactive_Unable				= 0,  
		/// <summary>
		/// 无法进入战斗状态（可交互）
		/// </summary>
		Interactive_Able				= 1, 
		/// <summary>
		/// 友方
		/// </summary>
		Friend							= 2,
		/// <summary>
		/// 中立
		/// </summary>
		Neutral							= 3,
		/// <summary>
		/// 敌方
		/// </summary>
		Enemy							= 4,
        /// <summary>
        /// 决斗对方
        /// </summary>
        DuelTarget                      = 5
	}
}
