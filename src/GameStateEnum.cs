/// <summary>
/// 当前游戏状态枚举
/// </summary>
public enum GameStateEnum
{
  //动态加载游戏相关
  Game_Play					=0,

  //进入游戏流程
  Logo						=1,
  /// <summary>
  /// Init has the same value 1 as Logo, so the two compare equal and cannot be told apart.
  /// </summary>
  Init						=1,
  UpdateLoad				=2,
  Login						=3,
  Recent_Server				=4,
  Choice_Server				=5,
  Create_Role				=6,
  Choice_Role				=7,
  Guest						=8,
}
