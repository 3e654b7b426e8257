/*
 * Draws one fashion skill slot. An empty skillId shows the lock. Otherwise the skill icon is
 * loaded, and pressing the slot fills in and shows the shared tooltip until the pointer is
 * released.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.DebugTools;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{

    public class FashionSkillItemPanel : MonoBehaviour
    {
        public Image skillIcon;
        public Image imageLock;
        public Text textOpenInfo;

        public void UpdateUI(string skillId, string openLevel, GameObject skillTip)
        {
            if (string.IsNullOrEmpty(skillId))
            {
                skillIcon.gameObject.SetActive(false);
                imageLock.gameObject.SetActive(true);
                var evt = GetComponent<EventTriggerListener>();
                // Handlers left from an earlier filled state are cleared, so a locked slot shows
                // no tooltip.
                evt.onPointerDown = null;
                evt.onPointerUp = null;
            }
            else
            {
                skillIcon.gameObject.SetActive(true);
                imageLock.gameObject.SetActive(false);
                int skillid;
                // A failed parse gives 0, which is looked up as it is.
                int.TryParse(skillId, out skillid);
                var skillDef = SingleInstance<FashionskillDefManager>.instance.GetDataByID(skillid);

                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(skillDef.m_icon, delegate (Sprite _sprite)
                {
                    skillIcon.sprite = _sprite;
                }, false);

                var evt = GetComponent<EventTriggerListener>();
                // The tooltip opens on press, not after a long press as in the fabao skill slot,
                // and the handler below closes it on release.
                evt.onPointerDown = delegate (PointerEventData go)
                {
                    skillTip.gameObject.SetActive(true);
                    Text textTitle = skillTip.transform.Find("TextTitle").GetComponent<Text>();
                    Text textDesc = skillTip.transform.Find("TextDesc").GetComponent<Text>();
                    textTitle.text = string.Format("【{0}】", skillDef.m_skill_name);
                    textDesc.text = skillDef.m_introduce;
                };
                evt.onPointerUp = delegate (PointerEventData go)
                {
                    skillTip.gameObject.SetActive(false);
                };
            }
            // Set in both branches; an empty openLevel clears the text.
            textOpenInfo.text = string.IsNullOrEmpty(openLevel) ? string.Empty : string.Format(Helper.GetLanguage(50010274), openLevel);
        }
    }
}
