using UnityEngine;

/// <summary>
/// Screen-shape checks for laying out the UI.
/// </summary>
public static class UIAdapter
{
    /// <summary>
    /// True on a full-screen (notched) display, 18:9 or longer, where panels keep clear of a
    /// 60-pixel strip at the left edge.
    /// </summary>
    public static bool IsInfinityDisplay()
    {
        return (float)Screen.width / Screen.height >= 2f;
    }
}
