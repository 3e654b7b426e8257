/*
 * Names the two character model kinds, human and mount, numbered from 1.
 */
namespace Game
{
    ///角色模块类型
	public enum CharacterMeshType
	{
        Human   = 1,
        Mount   = 2,
	}
}
