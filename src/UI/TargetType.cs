namespace UI
{
    /// <summary>
    /// Target list the map shows; the values are UIMapPanel's toggle indices (0 NPCs, 1 monsters,
    /// 2 portals).
    /// </summary>
    public enum TargetType
    {
        Npc = 0,
        Monster = 1,
        portal = 2,
    }
}
