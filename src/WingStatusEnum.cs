/// <summary>
/// Wing (fly) state codes that MainCharacterMountHelper.RequestWingsStatus takes and CurrentFlyState
/// holds: 0 on the ground, 2 falling, 3 touching down. Plain ints, as those members are.
/// </summary>
public static class WingStatusEnum
{
    public const int None = 0;
    public const int Falling = 2;
    public const int WingOn = 3;
}
