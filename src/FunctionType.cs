/// <summary>
/// Kind of an activity "type,parameter" function string (ActivityDef.m_function): the numbers
/// UIActivityItem and BattleItem switch on for the same strings.
/// </summary>
public enum FunctionType
{
    UI = 0,
    NPC = 1,
    Teleport = 2,
    MapInstance = 3,
}
