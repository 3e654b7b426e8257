public enum ActivityStatus
{
    /// <summary>
    /// Values start at 1, so a default of 0 is not a named state.
    /// </summary>
    None = 1,
    /// <summary>
    /// 可领取
    /// </summary>
    Get = 2,
    /// <summary>
    /// 已领取
    /// </summary>
    AlreadyGet = 3,
}
