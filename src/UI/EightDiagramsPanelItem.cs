/*
 * Swaps two images when the slot toggle on the same object changes: the mask image shows when it
 * is on, and the default image shows when it is off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class EightDiagramsPanelItem : MonoBehaviour
    {
        Toggle toggle;
        public Image textDefalut;
        public Image textMask;

        void Awake()
        {
            toggle = GetComponent<Toggle>();
            toggle.onValueChanged.AddListener((bool value) =>
            {
                textDefalut.gameObject.SetActive(!value);
                textMask.gameObject.SetActive(value);
            });
        }
    }
}
