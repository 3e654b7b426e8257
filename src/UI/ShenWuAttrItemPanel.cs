/*
 * Shows one attribute row with its name, its current value and its value at the next step, for
 * either the level side or the star side of the god weapon screen. Both UpdateUI overloads parse
 * the current entry the same way. They differ only in which next-step definition string they
 * search.
 */
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class ShenWuAttrItemPanel : MonoBehaviour
    {
        public Text textName;
        public Text textValue;
        public Text textValue2;


        public void UpdateUI(string abilityValue, God_levelDef levelNextDef)
        {
            var baseAttr = Helper.GetSplitBaseAttr(abilityValue, new[] {'_'});
            textName.text = (10010000 + (int) baseAttr.type).GetLanguage() + ":";
            textValue.text = baseAttr.attrValue.ToString();
            // With no next definition the next column repeats the current value, so a maxed step
            // shows the same number twice.
            if (levelNextDef == null)
            {
                textValue2.text = baseAttr.attrValue.ToString();
            }
            else
            {
                textValue2.text = GetNextValue(baseAttr.type, levelNextDef.m_level_ability).ToString();
            }
        }

        /// <summary>
        /// Scans the comma-separated next-step list and returns the value of the first entry whose
        /// attribute type matches. If no entry matches, the result is 0, so an attribute missing
        /// from the next step shows 0 in the next column.
        /// </summary>
        private int GetNextValue(AttributeType type, string nextStr)
        {
            var strs = nextStr.Split(',');
            foreach (var str in strs)
            {
                var temp = Helper.GetSplitBaseAttr(str, new[] {'_'});
                if (type == temp.type)
                {
                    return temp.attrValue;
                }
            }

            return 0;
        }

        public void UpdateUI(string percentValue, God_starDef levelStarDef)
        {
            var baseAttr = Helper.GetSplitBaseAttr(percentValue, new[] {'_'});
            textName.text = (10010000 + (int) baseAttr.type).GetLanguage() + ":";
            textValue.text = baseAttr.attrValue.ToString();
            if (levelStarDef == null)
            {
                textValue2.text = baseAttr.attrValue.ToString();
            }
            else
            {
                textValue2.text = GetNextValue(baseAttr.type, levelStarDef.m_ability).ToString();
            }
        }
    }
}
