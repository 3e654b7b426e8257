/*
 * Holds the widgets of one skill slot together with its SkillInfo and slot position. Both of those
 * are hidden from the inspector and set from code.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UISkillItem : MonoBehaviour
    {
        [HideInInspector] public ProtoMessage.SkillInfo skillInfo;
        public Toggle toggle;
        public Image imageIcon;
        public Image imageLock;
        public Image imageEdit;
        public Text textLevel;
        public Image imageRedPoint;
        public Image dragIcon;
        public GameObject FX_ui_jinengshengji;
        [HideInInspector]
        public int position;
    }
}
