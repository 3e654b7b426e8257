/*
 * Shows one attribute row for an intensified piece of equipment: the localized attribute name, the
 * current value from baseAttr, and the value at the next intensify level. The next value is
 * computed from the item's career and subType. When the level has no next entry, the row shows a
 * fixed language text instead and hides imageUp.
 */
using Game;
using Util;
using Util.SingleInstance;
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;

namespace UI
{
    public class UIEquipIntensifyAttrItem : MonoBehaviour
    {
        public UnityEngine.UI.Text textName;
        public UnityEngine.UI.Text textAttr;
        public UnityEngine.UI.Text textAttrNext;
        public UnityEngine.UI.Image imageUp;

        // Use this for initialization
        void Start()
        {

        }
        /// <summary>
        /// UpdateEquipAttr
        /// </summary>
        public void UpdateUI(int level, BaseAttr baseAttr, Item equipIntensifyItem)
        {
            IntensifyDef intensifyDef = Util.EquipIntensifyUtils.Instance.GetIntensifyDef(level);
            int languageID = 10010000 + (int)baseAttr.type;
            textName.text = Util.Helper.GetLanguage(languageID);
          
            textAttr.text ="+" + baseAttr.attrValue;

            // An m_next_id of 0 marks the last intensify level.
            if (intensifyDef.m_next_id==0)
            {
                textAttrNext.text =Util.Helper.GetLanguage(50010253);
                imageUp.gameObject.SetActive(false);
            }
            else
            {
                // The next definition is fetched only for its level number, which is then used to
                // compute the same attribute type's value for this item.
                IntensifyDef nextintensifyDef = SingleInstance<IntensifyDefManager>.Instance.GetDataByID(intensifyDef.m_next_id);
                int value = Util.EquipIntensifyUtils.Instance.GetIntensifyAttrValue(equipIntensifyItem.m_defInfo.m_career, equipIntensifyItem.m_defInfo.m_subType, nextintensifyDef.m_level, baseAttr.type);
                textAttrNext.text ="+" + value;
            } 
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
