/// <summary>
/// Adds no members; its behavior comes entirely from the generic base closed over
/// Equip_suitDefManager.
/// </summary>
public class Equip_suitDefManagerInstance : Util.SingleInstance.SingleInstance<Equip_suitDefManager>
{

}
