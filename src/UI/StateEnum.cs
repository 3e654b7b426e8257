
/// <summary>
/// The rider's state on a mount in the first-charge preview; the value is the animator's riding
/// state (AnimatorStateEnum.Animator_RidingIdle). No file gives another number.
/// </summary>
public enum StateEnum
{
    Mount = 9,
}
