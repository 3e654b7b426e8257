/*
 * Fills one exchange-list row from the stone definition looked up by model id: the name, a
 * property line and the exchange cost, then wires the button to send an exchange request for that
 * id. Type-2 stones show a fixed label instead of a parsed attribute, and definitions with no cost
 * string disable the button.
 */
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    public class UIFiveSpiritQualityChildItem : MonoBehaviour
    {
        public Text textName;
        public Text textShuxing;
        public Text textExpend;
        public Button buttonZhuangbei;

        public UIFiveSpiritQualityChildItem()
        {
        }

        public void UpdateItem(int modelId)
        {
            Five_spirit_stoneDef five_spirit_stoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(modelId);
            this.textName.text = five_spirit_stoneDef.m_name;
            if (five_spirit_stoneDef.m_type == 2)
            {
                this.textShuxing.text = "经验升级";
            }
            else
            {
                // m_attr is read as "key_value": the key becomes a display name and the second
                // part follows " +", so the string needs at least one '_'.
                string[] array = five_spirit_stoneDef.m_attr.Split(new char[]
                {
                    '_'
                });
                this.textShuxing.text = FiveSpiritUtil.GetAttrName(array[0]) + " +" + array[1];
            }
            if (string.IsNullOrEmpty(five_spirit_stoneDef.m_cost_fragment))
            {
                this.textExpend.text = "不可兑换";
                this.buttonZhuangbei.interactable = false;
            }
            else
            {
                // m_cost_fragment is split on ',' and only the second element is shown, so the
                // string needs at least two comma-separated parts.
                string[] array2 = five_spirit_stoneDef.m_cost_fragment.Split(new char[]
                {
                    ','
                });
                this.textExpend.text = array2[1];
                // The lambda captures modelId, so each row requests the exchange for its own
                // stone.
                this.buttonZhuangbei.onClick.AddListener(delegate ()
                {
                    BaseManager<FiveElementManager>.instance.RequestFiveSpiritExchange(modelId);
                });
            }
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
