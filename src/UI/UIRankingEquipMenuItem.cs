/*
 * Label for a ranking menu entry that changes colour with its Toggle: when the toggle is on, the
 * label uses highLightedColor, and when it is off, normalColor. update sets the label text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIRankingEquipMenuItem : MonoBehaviour
    {
        public Text changtText;
        public Color normalColor;
        public Color highLightedColor;
        private Toggle tog;

        public void update(string name)
        {
            changtText.text = name;
        }
        void Awake()
        {
            tog = GetComponent<Toggle>();
            tog.onValueChanged.AddListener(delegate(bool value) { OnToggleClick(tog, value); });
            // The label starts in normalColor whatever the toggle's initial state; the colour only
            // follows the toggle after a value change.
            changtText.color = normalColor;
        }
        // Update is called once per frame
        void Update () {
	
        }

        public void OnToggleClick(Toggle tog, bool value)
        {
            if (value)
            {
                changtText.color = highLightedColor;
            }
            else
            {
                changtText.color = normalColor;
            }
        }
    }
}
