/*
 * Overrides UpdateRed to run the inherited static step and then the dynamic one.
 */
using UnityEngine;

public class AwardBack_Red: RedPoint
{
    public override void UpdateRed()
    {
        SetStaticRedObj();
        SetDynamicRedObj();
    }
}
