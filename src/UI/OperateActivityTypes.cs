namespace UI
{
    /// <summary>
    /// OperateActivity.mainType of the login gift list (VipManager.CheckLoginGiftRedData reads 1).
    /// </summary>
    public enum ActivitySmallType
    {
        Login_Gift = 1,
    }

    /// <summary>
    /// OperateActivity.mainType of the festival (JRHD) and limited sale (KHLG) panels. The code gives
    /// no numbers; they take the next free values after the known main types 1, 2, 5 and 6.
    /// </summary>
    public enum MainActivityType
    {
        JRHD = 7,
        KHLG = 8,
    }

    /// <summary>
    /// Main types compared with OperateActivity.mainType as plain ints; LuckTurntable takes the next
    /// free value after MainActivityType's.
    /// </summary>
    public static class ActivityType
    {
        public const int LuckTurntable = 9;
    }

    /// <summary>
    /// OperateActivity.smallType. JinriHuanlibao is 43 (VipManager.CheckJRHDRedData, RedPointJRHD);
    /// the others are not numbered by the code and take the next free values.
    /// </summary>
    public enum SmallActivityType
    {
        JinriHuanlibao = 43,
        MeiRiLiBao = 44,
        KuangHuanLeGou = 45,
        YueKaLiBao = 46,
        TimeLimitBoss = 47,
        TimeLimitRecharge = 48,
        LeapRecharge = 49,
    }

    /// <summary>
    /// Status of a limited-sale tier (OperateActivityDetail.status): buying is open once the
    /// recharge is reached, the detail status 2 (E_OperateActivityState.Completed).
    /// </summary>
    public enum BuyLimitActivityType
    {
        ActivityTypeROTATE_B = 2,
    }

    /// <summary>
    /// Kind of a sign-in reward (the reward's key). The code gives no numbers; they run from 0 in
    /// the order UISignPanel lists them.
    /// </summary>
    public enum DrawRewardType
    {
        DRAW_REWARD_NONE = 0,
        DRAW_REWARD_VIPGIFT = 1,
        DRAW_REWARD_GOLD = 2,
        DRAW_REWARD_XC = 3,
        DRAW_REWARD_GOODS = 4,
    }
}

/// <summary>
/// Small types of the dynamic operating activities that the client asks for by itself. No file gives the
/// number of the daily first-recharge award, so it is the next free small type.
/// </summary>
public enum ActivityDynamicType
{
    AWARD = 50,
}
