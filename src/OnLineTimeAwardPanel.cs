using UnityEngine;

/// <summary>
/// Online-time award tab of the welfare panel (UIWelfareActivityPanel, toggle 2); the welfare panel
/// only shows and hides it.
/// </summary>
public class OnLineTimeAwardPanel : MonoBehaviour
{
}
