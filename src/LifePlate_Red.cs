/*
 * Overrides UpdateRed with an empty body, so a refresh runs neither inherited step.
 */
using UnityEngine;

public class LifePlate_Red: RedPoint
{
    public override void UpdateRed()
    {
    }
}
