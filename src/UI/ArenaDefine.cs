namespace UI
{
    /// <summary>
    /// Status of an arena win-count chest (Battle_flag_box_award rows), as the flag-battle boxes
    /// use it: 0 not reached, 1 claimable, 2 claimed.
    /// </summary>
    public enum Box_State
    {
        NoComplete = 0,
        CanRecieve = 1,
        Recieved = 2,
    }

    /// <summary>
    /// State of an arena rank reward row (ArenaManager.GetRewardState, 0 when unknown); 2 is the
    /// state a successful claim sets.
    /// </summary>
    public enum ReciveBtnState
    {
        CanReceive = 0,
        Received = 1,
        CantReceive = 2,
    }
}
