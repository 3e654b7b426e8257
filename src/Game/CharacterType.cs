/*
 * Numbers the kinds of scene character; 9 is skipped, and Pet (6) and PET (10) are distinct
 * values.
 */
namespace Game
{
	/// <summary>
	/// 角色类型
	/// </summary>
	public enum CharacterType
	{
		MainCharacter		= 0,
		OtherPlayer			= 1,
		Monster				= 2,
		NPC					= 3,
		Collect				= 4,
		SceneEffect			= 5,
		Pet					= 6,
		FaBao				= 7,
		Worship				= 8,
		PET					= 10,
	}
}
