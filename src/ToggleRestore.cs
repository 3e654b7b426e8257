/*
 * On enable, turns this Toggle off if another toggle in its group is already on; the Toggle and
 * its group must both be set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ToggleRestore : MonoBehaviour
{
    void OnEnable()
    {
        Toggle toggle = GetComponent<Toggle>();
        IEnumerable<Toggle> others = toggle.group.ActiveToggles();
        foreach (Toggle other in others)
        {
            if (toggle == other) continue;
            if (toggle.isOn && other.isOn)
            {
                toggle.isOn = false;
            }
        }
    }
}
