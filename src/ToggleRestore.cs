using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ToggleRestore : MonoBehaviour
{
    void OnEnable()
    {
        Toggle toggle = GetComponent<Toggle>();
        // The toggle must belong to a group. If another toggle in the group is already on, this
        // one turns off when enabled.
        IEnumerable<Toggle> others = toggle.group.ActiveToggles();
        foreach (Toggle tmp in others)
        {
            if (toggle == tmp) continue;
            if (toggle.isOn && tmp.isOn)
            {
                toggle.isOn = false;
            }
        }
    }
}
