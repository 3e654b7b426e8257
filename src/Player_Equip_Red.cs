/*
 * Overrides UpdateRed to run the inherited dynamic step first and then the static one.
 */
using UnityEngine;

public class Player_Equip_Red: RedPoint
{
    public override void UpdateRed()
    {
        SetDynamicRedObj();
        SetStaticRedObj();
    }
}
