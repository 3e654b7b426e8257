/*
 * Plain holder of the toggle, count text and icon for one entry.
 */
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class AutoMedicineItem
    {
        public Toggle toggleEquip;
        public Text textNumber;
        public Image icon;
    }
}
