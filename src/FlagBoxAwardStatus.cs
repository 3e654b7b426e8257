/// <summary>
/// Status of a flag-battle box reward as UIBattlefieldPanel.SetBoxInfo reads it: 0 not reached,
/// 1 claimable, 2 claimed (GET).
/// </summary>
public enum FlagBoxAwardStatus
{
    GET = 2,
}
