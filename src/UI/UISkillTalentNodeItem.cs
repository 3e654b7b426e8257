/*
 * Renders one node of a talent tree and decides whether it can level up. UpdateItem resets the
 * level-up fields and hides the node art when item is null. Otherwise it loads the icon, writes
 * the name and level, then checks three conditions in turn: player level against m_plevel, a
 * "preID,level" prerequisite talent, and a "type,level" equal-order requirement. The result tints
 * every toggle color state white or grey and rebinds the toggle to run the action when switched
 * on.
 */
using System;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;
using ConfigEditor;

namespace UI
{
    public class UISkillTalentNodeItem : MonoBehaviour
    {
        public Toggle toggle;
        public GameObject linesLeft;
        public GameObject linesRight;
        public GameObject linesDown;
        public GameObject images;
        public Image iconSkill;
        public Text textName;
        public Text textLevel;
        [HideInInspector] public bool isCanLevelUp;
        [HideInInspector] public int conditionNeedLevel;
        [HideInInspector] public int conditionCurrentLevel;

        /// <summary>
        /// Type 0 shows the right line and 2 shows the left line; other values change nothing.
        /// Lines are never hidden here.
        /// </summary>
        public void ShowBaseLine(int type)
        {
            switch (type)
            {
                case 0:
                    linesRight.gameObject.SetActive(true);
                    break;
                case 2:
                    linesLeft.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
        }

        public void ShowChildLine(bool isShow)
        {
            linesDown.gameObject.SetActive(isShow);
        }

        public bool UpdateItem(SkillTalentItem item, UISkillTalentNodeItem[] uiTalentItems, Action action)
        {
            isCanLevelUp = false;
            conditionNeedLevel = 0;
            conditionCurrentLevel = 0;
            if (item == null)
            {
                images.gameObject.SetActive(false);
            }
            else
            {
                images.gameObject.SetActive(true);
                //image
                SingleInstance<ResourceManager>.instance.LoadSpriteAsset(item.def.m_icon_name, (Sprite sprite) => {
                    iconSkill.sprite = sprite;
                });
                //text
                textName.text = item.def.m_name;
                textLevel.text = string.Format("{0}/{1}", item.def.m_level, item.def.m_level_max);
                //could level up
                string[] strEqualOrderCondition = item.def.m_condition.Split(',');
                isCanLevelUp = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level >= item.def.m_plevel;
                // For example, m_condition "12,3" requires talent 12 at level 3. Other part
                // counts, and a preID of 0 or one that fails to parse, skip the prerequisite
                // check.
                if (strEqualOrderCondition.Length==2)
                {
                    
                    int.TryParse(strEqualOrderCondition[0], out int preID);
                    if (preID!=0)
                    {
                        int.TryParse(strEqualOrderCondition[1], out conditionNeedLevel);
                        var dic = BaseManager<SkillTalentInfoManager>.Instance.GetTalentDictionary();
                        if (dic.ContainsKey(preID))
                        {
                            SkillTalentItem lastItem = dic[preID];
                            // m_panel_index is 1-based into uiTalentItems. The prerequisite's node
                            // gets its down line shown to connect it to this node.
                            uiTalentItems[lastItem.def.m_panel_index-1].ShowChildLine(true);
                            conditionCurrentLevel = lastItem.def.m_level;
                            if (isCanLevelUp)
                            {
                                // This check can only turn a true result false, so the
                                // player-level requirement still applies.
                                isCanLevelUp = lastItem.def.m_level >= conditionNeedLevel;
                            }
                        }
                    }
                }

                //其他道具的同阶等级 天道经论
                string[] strCondition = item.def.m_equal_order_condition.Split(',');
                int.TryParse(strCondition[0], out int type);
                // A missing second part parses null and fails, leaving level at 0, which any
                // equal-order level of 0 or more satisfies.
                int.TryParse(strCondition.Length > 1 ? strCondition[1] : null, out int level);
                if (type!=0 && isCanLevelUp)
                {
                    isCanLevelUp = BaseManager<SkillTalentInfoManager>.Instance.GetEqualOrderLevel(type) >= level;
                }

                // Grey only tints the node; the toggle stays clickable and still runs the action.
                var color = isCanLevelUp? new Color32(255, 255, 255, 255):new Color32(128, 128, 128, 255);
                var cb = toggle.colors;
                cb.normalColor = color;
                cb.highlightedColor = color;
                cb.pressedColor = color;
                cb.disabledColor = color;
                toggle.colors = cb;

                // Old listeners are cleared first so that repeated updates do not stack several
                // callbacks on one toggle.
                toggle.onValueChanged.RemoveAllListeners();
                toggle.onValueChanged.AddListener((bool value) => {
                    if (value)
                    {
                        action();
                    }
                });
            }
            // Returns true whether or not item is null.
            return true;
        }
    }
}
