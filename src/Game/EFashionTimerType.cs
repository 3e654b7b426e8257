/*
 * Numbers the fashion expiry kinds; None is 3, after permanent, seven and thirty days.
 */
namespace Game
{
    /// <summary>
    /// 时装期限类型
    /// </summary>
    public enum EFashionTimerType
    {
        DayPermanent = 0,
        DaySeven = 1,
        DayThirty = 2,
        None = 3,
    }
}
