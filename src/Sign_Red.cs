using UnityEngine;

/// <summary>
/// Sets only the static marker objects. SetDynamicRedObj is never called here.
/// </summary>
public class Sign_Red: RedPoint
{
    public override void UpdateRed()
    {
        SetStaticRedObj();
    }
}
