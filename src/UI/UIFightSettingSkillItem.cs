/*
 * Serializable holder pairing a skill toggle and icon with an Inspector-hidden skill id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    [System.Serializable]
    public class UIFightSettingSkillItem
    {
        public Toggle toggle;
        public Image imageSkill;
        [HideInInspector]
        public int skillId;
    }
}
