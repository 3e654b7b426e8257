namespace Game
{
    /// <summary>
    /// Keys of the waits started with Helper.WaitForCondition; each wait is found again (and removed) by its key.
    /// </summary>
    public static class WaitForConditionType
    {
        public const int 等待副本消息 = 1;
        public const int 等待EnterMapLoadFinishRes = 2;
        public const int WaitInstanceJuLing = 3;
        public const int WaitNpc = 4;
        public const int 等待回到普通地图 = 5;
        public const int 等待七日修炼消息停止 = 6;
        public const int 等待创建角色面板 = 7;
        public const int 等待商店列表刷新 = 8;
        public const int 等待新手引导 = 9;
    }
}
