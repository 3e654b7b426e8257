/*
 * Fills one row that holds two attribute label/value pairs. Each side independently shows a
 * localized attribute name with a colon and a formatted value, or is blanked when its attribute is
 * null.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;

namespace UI
{
    public class FabaoAttrItemPanel : MonoBehaviour
    {
        public Text text;
        public Text value;
        public Text text2;
        public Text value2;

        public void UpdateUI(BaseAttribute arrtItem1, BaseAttribute arrtItem2)
        {
            if (arrtItem1 != null)
            {
                // The label's language ID is the attribute type's integer added to 10010000, so
                // type 3 reads entry 10010003; the right-hand pair below uses the same rule.
                this.text.text = Util.Helper.GetLanguage(10010000 + (int)arrtItem1.basetype) + ":";
                this.value.text = GameDefine.GetShowAttrStr((int)arrtItem1.basetype, arrtItem1.attrValue);
            }
            else
            {
                text.text = string.Empty;
                value.text = string.Empty;
            }

            if (arrtItem2 != null)
            {
                text2.text = Util.Helper.GetLanguage(10010000 + (int)arrtItem2.basetype) + ":";
                value2.text = GameDefine.GetShowAttrStr((int)arrtItem2.basetype, arrtItem2.attrValue);
            }
            else
            {
                text2.text = string.Empty;
                value2.text = string.Empty;
            }
        }
    }
}
