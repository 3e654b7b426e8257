/// <summary>
/// Status of one operate-activity entry (OperateActivityDetail.status): 1 not done yet, 2 done and
/// claimable, 3 claimed; the numbers RechargeRow and DayPlayWithRow read.
/// </summary>
public enum E_OperateActivityState
{
    UnCompleted = 1,
    Completed = 2,
    GetReward = 3,
}

/// <summary>
/// Operate-activity main types (OperateActivity.mainType, VipManager.GetOperateActivityList): 6 is
/// the online award list (VipManager's 在线奖励 view).
/// </summary>
public enum E_OperateActivityShowType
{
    PullNew = 6,
}

/// <summary>
/// Operate-activity main type 5, the daily recharge award (VipManager's 充值豪礼 view, the list
/// DailyRechargeButton reads).
/// </summary>
public enum ActivityStaticType
{
    RECHARGE_AWARD = 5,
}
