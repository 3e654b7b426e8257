namespace UI
{
    /// <summary>
    /// LianXianLu difficulty (MapInstanceData.curLianDifficulty), 1 to 3 as UILianXianLuItem's
    /// difficulty dots number them.
    /// </summary>
    public enum LianXianLuType
    {
        EASY = 1,
        NORMAL = 2,
        DIFFCULT = 3,
    }
}
