
/// <summary>
/// Attribute ids that GameDefine.GetShowAttrStr shows as percentages. No file gives their numbers, so they
/// follow the highest AttributeType value in use.
/// </summary>
public static class AttributeConstants
{
    public const int PRO_CIR_HITRATE = 600;
    public const int ADD_INC_FIRE = 601;
    public const int ADD_INC_WATER = 602;
    public const int ADD_INC_THUNDER = 603;
    public const int ADD_INC_SOIL = 604;
    public const int ADD_INC_POISON = 605;
}
