/// <summary>
/// Battle type ids shared by the battlefield panel, BattleDef and BattleManager.ReqBattleInfo /
/// ReqEnterBattle: 1 is the life (destiny) battle, 2 the flag battle.
/// </summary>
public static class GlobleDataType
{
    public const int battleLife = 1;
    public const int battleFlag = 2;
}
