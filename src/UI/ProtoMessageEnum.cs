
namespace ProtoMessageEnum
{
    /// <summary>
    /// How a quick entry reaches a map instance: the parameter it feeds reads 1 solo, 2 team,
    /// 3 this server (the value NPC.cs passes).
    /// </summary>
    public enum TeamQuickEnterMapType
    {
        QUICK_ENTER_TRANSFER = 3,
    }
}
