/*
 * Draws one fabao skill slot as locked, empty or filled, and sets up its click and long-press
 * handlers. The slot opens when the fabao's current star reaches the number before the first '_'
 * in openInfo. Clicking an open slot stores the skill id and the slot's sibling index in
 * FaBaoManager, then opens the skill panel. Long pressing a filled slot fills in and shows the
 * shared tooltip, which any pointer release hides.
 */
using DG.Tweening;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.DebugTools;
using Util.Resources;
using Util.SingleInstance;

namespace UI
{
    public class FabaoSkillItemPanel : MonoBehaviour
    {
        public Image skillIcon;
        public Image imageAdd;
        public Image imageLock;
        public Text textOpenInfo;
        private int mId;
        public void UpdateUI(int currentStar, int id, int skillId, string openInfo, int grid, GameObject skillTip)
        {
            var openInfo1 = openInfo.Split('_');
            int openLevel;
            // Example: openInfo starting "3_" gives openLevel 3, so star 2 is locked and star 3 is
            // open. A prefix that fails to parse gives 0.
            int.TryParse(openInfo1[0], out openLevel);
            var isOpen = currentStar >= openLevel;
            transform.name = "Item_" + skillId;
            // A grid of 0 leaves the slot in place. Otherwise the slot moves to that sibling
            // index, which the click handlers later report as gridId.
            if (grid > 0)
                transform.SetSiblingIndex(grid);

            DebugHelper.Log("skillid=========" + skillId, DebugTypeEnum.Base);
            mId = id;
            var evt = GetComponent<LongPressOrClickEventTrigger>();
            // UpdateUI runs again on every refresh, so the old listeners are cleared first to keep
            // handlers from stacking. onPointerUp is a plain delegate and is simply replaced.
            evt.onClick.RemoveAllListeners();
            evt.onLongPress.RemoveAllListeners();
            evt.onPointerUp = delegate()
            {
                skillTip.gameObject.SetActive(false);
            };

            if (isOpen)
            {
                textOpenInfo.text = string.Empty;
                imageLock.gameObject.SetActive(false);
                var skillDef = SingleInstance<SkillDefManager>.GetInstance().GetDataByID(id);
                // A slot counts as empty when it has no skillId or when id names no skill
                // definition.
                if (skillId == 0 || skillDef == null )
                {
                    imageAdd.gameObject.SetActive(true);
                    skillIcon.gameObject.SetActive(false);

                    evt.onClick.AddListener(delegate ()
                    {
                        BaseManager<Game.FaBaoManager>.instance.selectId = skillId;
                        BaseManager<Game.FaBaoManager>.instance.gridId = transform.GetSiblingIndex();
                        UIManager.Instance.ShowUI("ui_fabao_skill_panel");
                        DebugHelper.Log("skillid:=" + skillId, DebugTypeEnum.Base);
                    });
                }
                else
                {
                    imageAdd.gameObject.SetActive(false);
                    skillIcon.gameObject.SetActive(true);

                    // The icon is set in a callback, after UpdateUI has returned.
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(skillDef.m_icon, delegate (Sprite _sprite)
                    {
                        skillIcon.sprite = _sprite;
                    }, false);

                    evt.onClick.AddListener(delegate ()
                    {
                        BaseManager<Game.FaBaoManager>.instance.selectId = skillId;
                        BaseManager<Game.FaBaoManager>.instance.gridId = transform.GetSiblingIndex();
                        UIManager.Instance.ShowUI("ui_fabao_skill_panel");
                        DebugHelper.Log("skillid:=" + skillId, DebugTypeEnum.Base);
                    });

                    evt.onLongPress.AddListener(delegate
                    {
                        skillTip.SetActive(true);
                        Text textTitle = skillTip.transform.Find("TextTitle").GetComponent<Text>();
                        Text textDesc = skillTip.transform.Find("TextDesc").GetComponent<Text>();
                        textTitle.text = string.Format("【{0}】", skillDef.m_name);
                        textDesc.text = skillDef.m_des;
                    });
                }
            }
            else
            {
                // A locked slot shows the needed star, and a click only raises a tip naming that
                // star.
                textOpenInfo.text = string.Format(Helper.GetLanguage(50010274), openLevel);
                skillIcon.gameObject.SetActive(false);
                imageAdd.gameObject.SetActive(false);
                imageLock.gameObject.SetActive(true);

                evt.onClick.AddListener(delegate ()
                {
                    SingleInstance<Game.GameEventManager>.instance.OnEvent(Game.GameEventEnum.MoveTips, string.Format(Helper.GetLanguage(50010275), openLevel));
                });
            }
        }
    }
}
