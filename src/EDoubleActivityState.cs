public enum EDoubleActivityState
{
    /// <summary>
    /// Open means not yet claimable, unlike ActivityStatus where Get is claimable.
    /// </summary>
    None         = 0,
    Open         = 1, //未到可领取
    NotGet       = 2, //可领取
    AlreadyGet   = 3,//已领取
}
