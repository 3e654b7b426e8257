/*
 * Fills one row of the stone list with the stone's name, quality frame, icon and property line,
 * and sets up an equip button. The caller passes the stone, the stone now in the hole (which may
 * be null) and the element type of the slot being viewed. The button stays only when the stone's
 * element type matches elementType, and its label then depends on whether the stone's realm type
 * equals the hole stone's realm type. Both labels send the same equip request.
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
    public class UIFiveSpiritStoneChildItem : MonoBehaviour
    {
        public Image imageQuality;
        public Image imageIcon;
        public Text textTitle;
        public Text textShuxing;
        public Button buttonZhuangbei;
        public Text buttonText;

        public UIFiveSpiritStoneChildItem()
        {
        }

        public void UpdateItem(ProtoMessage.FiveSpirit fiveSpirit, ProtoMessage.FiveSpirit fiveSpirit_hole, int elementType)
        {
            Five_spirit_stoneDef five_spirit_stoneDef = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpirit.modelId);
            // Realm type of the stone in the hole. It stays 0 when the hole is empty, so an empty
            // hole matches stones whose m_reaml_type is 0.
            int num = 0;
            if (fiveSpirit_hole != null)
            {
                Five_spirit_stoneDef five_spirit_stoneDef2 = SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpirit_hole.modelId);
                num = five_spirit_stoneDef2.m_reaml_type;
            }
            this.textTitle.text = five_spirit_stoneDef.m_name;
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(five_spirit_stoneDef.m_quality), delegate (Sprite sprite)
            {
                this.imageQuality.sprite = sprite;
            }, true);
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(five_spirit_stoneDef.m_icon, delegate (Sprite sprite)
            {
                this.imageIcon.sprite = sprite;
            }, true);
            // Type-2 stones list their current experience instead of an attribute and hide the
            // button.
            if (five_spirit_stoneDef.m_type == 2)
            {
                this.textShuxing.text = Helper.GetLanguage(60000083) + " +" + fiveSpirit.current_exp;
                this.buttonZhuangbei.gameObject.SetActive(false);
            }
            else
            {
                // Same "key_value" format as elsewhere, so m_attr needs at least one '_'.
                string[] array = five_spirit_stoneDef.m_attr.Split(new char[]
                {
                    '_'
                });
                this.textShuxing.text = FiveSpiritUtil.GetAttrName(array[0]) + " +" + array[1];
            }
            // Example: with elementType 3, a stone whose m_element_type is 3 and whose
            // m_reaml_type equals the hole's realm type gets the 50010016 label. A different realm
            // type gets 10020306, and any other element type hides the button.
            if (five_spirit_stoneDef.m_element_type == elementType)
            {
                if (five_spirit_stoneDef.m_reaml_type == num)
                {
                    this.buttonText.text = Helper.GetLanguage(50010016);
                    this.buttonZhuangbei.onClick.AddListener(delegate ()
                    {
                        // The element slot sent is derived from the stone's model id, not from
                        // elementType. The second argument is always 0 and the third is the
                        // stone's instance id.
                        BaseManager<FiveElementManager>.Instance.RequestFiveSpiritEquip(FiveSpiritUtil.GetFiveElementType(fiveSpirit.modelId), 0, fiveSpirit.id);
                    });
                }
                else
                {
                    this.buttonText.text = Helper.GetLanguage(10020306);
                    this.buttonZhuangbei.onClick.AddListener(delegate ()
                    {
                        BaseManager<FiveElementManager>.Instance.RequestFiveSpiritEquip(FiveSpiritUtil.GetFiveElementType(fiveSpirit.modelId), 0, fiveSpirit.id);
                    });
                }
            }
            else
            {
                this.buttonZhuangbei.gameObject.SetActive(false);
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
