/// <summary>
/// Claim status of a TheVoid integral (score) reward row: not got by default, got once claimed. The
/// same numbers as the flag-battle boxes (0 not reached, 1 claimable, 2 claimed); 1 comes only
/// from the server.
/// </summary>
public enum STATUE_TYPE
{
    STATUE_TYPE_GET_NO = 0,
    STATUE_TYPE_GOT = 2,
}
