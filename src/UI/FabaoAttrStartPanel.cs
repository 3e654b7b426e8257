/*
 * Shows one star-level attribute of a fabao: its current percentage and, when a next star exists,
 * the gain that star brings. UpdateUI parses the "_"-separated attribute entry. GetNextValue then
 * loads the next star's definition and scans its comma-separated entries for the same attribute
 * type to compute the difference.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ProtoMessage;

namespace UI
{
    public class FabaoAttrStartPanel : MonoBehaviour
    {
        public Text textAttr;
        public Text textValue;
        public Text textAddValue;
        public Image imageUp;

        public void UpdateUI(Fa_bao_starDef starDef, string attrItem)
        {
            BaseAttr attr = Util.Helper.GetSplitBaseAttr(attrItem, '_');
            textAttr.text = Util.Helper.GetLanguage(10010000 + (int)attr.type) + ":";
            // Stored values are hundredths of a percent: 1250 displays as 12.5%.
            textValue.text = (attr.attrValue * 1.0f / 100) + "%";
            // A next ID of 0 marks the last star, so the increment text and up arrow are hidden.
            if (starDef.m_next_id != 0)
            {
                int value = GetNextValue(starDef.m_next_id, attr.type);
                // The difference uses the same units, e.g. current 1250 and next 1500 gives
                // "(+2.5%)".
                textAddValue.text = string.Format("(+{0}%)", (value - attr.attrValue) * 1.0f / 100);
                imageUp.gameObject.SetActive(true);
            }
            else
            {
                textAddValue.text = string.Empty;
                imageUp.gameObject.SetActive(false);
            }
        }

        //获取下一个值
        int GetNextValue(int m_next_id, AttributeType type)
        {
            var nextData = Util.SingleInstance.SingleInstance<Fa_bao_starDefManager>.instance.GetDataByID(m_next_id);
            string[] items = nextData.m_star_ability_percent.Split(',');
            foreach (var i in items)
            {
                BaseAttr nextItem = Util.Helper.GetSplitBaseAttr(i, '_');
                if (nextItem.type == type)
                {
                    return nextItem.attrValue;
                }
            }
            // Returned when the next star has no entry of this attribute type.
            return 0;
        }
    }
}
