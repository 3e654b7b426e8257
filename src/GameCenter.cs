using Game;
using Util;

/// <summary>
/// Short access to the game's managers; each is the manager's one instance (BaseManager).
/// </summary>
public static class GameCenter
{
    public static VipManager vipMgr => BaseManager<VipManager>.Instance;
    public static ItemBagPack itemBagPackMgr => BaseManager<ItemBagPack>.Instance;
    public static PetManager petMgr => BaseManager<PetManager>.Instance;
    public static XiuXianBigBattleManager xiuXianBigBattleMgr => BaseManager<XiuXianBigBattleManager>.Instance;
}
