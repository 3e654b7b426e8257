namespace UI
{
    /// <summary>
    /// Contact group ids as FriendInfoManager sorts them (1 main, 2 black list, 3 enemies).
    /// </summary>
    public enum FriendState
    {
        Enemy = 3,
    }
}
