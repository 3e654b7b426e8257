namespace UI
{
    /// <summary>
    /// Kind of a map instance event (TriggerEventInfo.type), read by the instance goal line. The
    /// type field holds Game.Trigger_Type numbers; the code names no number for these, so each takes
    /// the Trigger_Type it lines up with: none (0), spawned monster whose first param is the NpcDef
    /// to kill (2), area (4), and NPC talk (6).
    /// </summary>
    public enum TriggerEvent_Type
    {
        SKIP_TRIGGER = 0,
        KILL = 2,
        REGIONTEST = 4,
        CONTENT_INTERACT = 6,
    }
}
