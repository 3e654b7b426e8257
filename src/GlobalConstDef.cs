
/// <summary>
/// Row ids of the global table (GlobalDefManager) that the code names. No file gives their numbers,
/// so they are the ids of those rows in the shipped table.
/// </summary>
public enum GlobalConstDef
{
    新手引导面板 = 201,
}

public static class GlobalDefine
{
    public enum DefConfig
    {
        ITEM_BOX_NO_SHOWS = 202,
    }
}
