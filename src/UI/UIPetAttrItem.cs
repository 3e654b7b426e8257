/*
 * Writes one attribute's name and value into text fields. It takes either a BaseAttribute or a
 * BaseAttr, and looks up the name with language id 10010000 plus the attribute type. When
 * textAttrValue is not assigned, the value is added to the name text; otherwise it goes into its
 * own field.
 */
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class UIPetAttrItem : MonoBehaviour
    {
        public Text textAttr;
        public Text textAttrValue;
        public void UpdateUI(BaseAttribute baseAttribute, bool isSymbol = true)
        {
            int id = 10010000 + (int)baseAttribute.basetype;
            if (textAttrValue == null)
            {
                // isSymbol only decides the half-width ':' after the name. Without it, the name
                // and the value run together.
                textAttr.text = Helper.GetLanguage(id) + (isSymbol ? ":" : string.Empty) + baseAttribute.attrValue;
            }
            else
            {
                textAttr.text = Helper.GetLanguage(id) + (isSymbol ? ":" : string.Empty);
                textAttrValue.text = baseAttribute.attrValue.ToString();
            }
        }

        public void UpdateUI2(BaseAttr baseAttr)
        {
            int id = 10010000 + (int)baseAttr.type;
            if (textAttrValue == null)
            {
                // This version always uses a full-width '：' and has no option to leave it out.
                textAttr.text = Helper.GetLanguage(id) + "：" + baseAttr.attrValue;
            }
            else
            {
                textAttr.text = Helper.GetLanguage(id) + "：";
                textAttrValue.text = baseAttr.attrValue.ToString();
            }
        }
    }
}
