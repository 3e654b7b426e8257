/*
 * Keeps two GameObjects in step with the Toggle on this object. isOn is active while the toggle is
 * on and isNotOn while it is off, first in Awake and again on each change.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// toggle
/// ChoseStatus(需要显示的图片或物体)
/// UnChoseStatus(需要隐藏的图片或物体)
/// </summary>
[RequireComponent(typeof(Toggle))]
public class ToggleChange : MonoBehaviour
{

    public GameObject isOn;
    public GameObject isNotOn;

    void Awake()
    {
        Toggle toggle = GetComponent<Toggle>();
        isOn.SetActive(toggle.isOn);
        isNotOn.SetActive(!toggle.isOn);
        UIEventListener.ToggleListener(this.gameObject, (GameObject go, bool r) =>
        {
            isOn.SetActive(r);
            isNotOn.SetActive(!r);
        });
    }

}
