namespace UI
{
    /// <summary>
    /// Battlefield task kind, the first field of a battlefield task's condition string. The code
    /// gives no numbers; they run from 1 in the order the panels list them.
    /// </summary>
    public enum BattleTaskConditionType
    {
        BattleTaskType_KillPlayer = 1,
        BattleTaskType_KillRobot = 2,
        BattleTaskType_RobFlag = 3,
        BattleTaskType_ProtectFlag = 4,
    }
}
