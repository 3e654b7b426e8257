namespace UI
{
    /// <summary>
    /// Battlefield task kind, the first field of a battlefield task's condition string. The code
    /// gives no numbers; they are those the task rows and the battlefield panel read (36 to 39, in
    /// the order the panels list them).
    /// </summary>
    public enum BattleTaskConditionType
    {
        BattleTaskType_KillPlayer = 36,
        BattleTaskType_KillRobot = 37,
        BattleTaskType_RobFlag = 38,
        BattleTaskType_ProtectFlag = 39,
    }
}
