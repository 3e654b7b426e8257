/*
 * Holds small data types and helpers for the realm and five-element screens. These are attribute
 * structs, lookups for a stone's element type and an attribute's display name, and components that
 * fill an attribute row. Others swap a toggle's icon with its state and show a realm slot's stone
 * or unlock text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public struct AttributeItem
{
    public int type;
    public int value;
    public int level;

    public AttributeItem(string type, string value, int level)
    {
        // A string that fails to parse leaves type or value at 0.
        int.TryParse(type, out this.type);
        int.TryParse(value, out this.value);
        this.level = level;
    }
}

//境界属性 用途
public struct AttributeItemRealm
{
    public string type;
    public string value;
    public string valueNext;

    public AttributeItemRealm(string type, string value, string valueNext)
    {
        this.type = type;
        this.value = value;
        this.valueNext = valueNext;
    }
}

namespace Util
{
    public class FiveSpiritUtil
    {
        /// <summary>
        /// Sixteen entries, so valid indices run from 0 to 15.
        /// </summary>
        public static string[] ChineseNumStr = new string[] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十", "十一", "十二", "十三", "十四", "十五" };

        public static int GetFiveElementType(int fiveSpiritModelId)
        {
            Five_spirit_stoneDef spirit = Util.SingleInstance.SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(fiveSpiritModelId);

            return spirit.m_element_type;
        }

        //属性 把字符串id的拼接10010000
        public static string GetAttrName(string attrStr)
        {
            int iAttr = 0;
            int.TryParse(attrStr, out iAttr);
            // Offsets the attribute id into the language table: "5" becomes 10010005, and text
            // that does not parse becomes 10010000.
            int id = 10010000 + iAttr;
            return Util.Helper.GetLanguage(id);
        }

    }
}

namespace UI
{
    //境界五行石属性 child
    public class UIFiveSpiritAttrChildItem : MonoBehaviour
    {
        public Text textShuxing;
        public Text textValue;
        public Text textValueUp;
        public Image imageUp;

        public void UpdateItem(AttributeItemRealm attributeItemRealm)
        {
            textShuxing.text = Util.FiveSpiritUtil.GetAttrName(attributeItemRealm.type);
            textValue.text = attributeItemRealm.value;
            textValueUp.text = attributeItemRealm.valueNext;
            // The up arrow shows only when the next value's text differs from the current one; the
            // strings are compared, so "10" and "10.0" count as different.
            if(attributeItemRealm.value == attributeItemRealm.valueNext)
            {
                imageUp.gameObject.SetActive(false);
            }
            else
            {
                imageUp.gameObject.SetActive(true );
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


public class ToggleIconChange : MonoBehaviour
{
    public Image changtImage;
    public Sprite normalSprite;
    public Sprite highLightedSprite;

    private Toggle tog;
    void Awake()
    {
        tog = this.GetComponent<Toggle>();
        tog.onValueChanged.AddListener((bool value) => { OnToggleClick(tog, value); });
        // Sets the first sprite from the toggle's current state, since onValueChanged fires only
        // on later changes.
        changtImage.sprite = tog.isOn ? highLightedSprite : normalSprite;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnToggleClick(Toggle tog, bool value)
    {
        changtImage.sprite = value ? highLightedSprite : normalSprite;
    }
}

namespace UI
{
    public class ToggleFiveSpiritStone : MonoBehaviour
    {
        public Image icon;
        public void UpdateItem(ProtoMessage.RealmPos realmPos, Text text,string str)
        {
            // A slot holding a stone shows its icon and clears the text; an empty slot hides the
            // icon and shows the level requirement or str.
            if(realmPos.spirit!=null)
            {
                Five_spirit_stoneDef spirit = Util.SingleInstance.SingleInstance<Five_spirit_stoneDefManager>.Instance.GetDataByID(realmPos.spirit.modelId);
                text.text = string.Empty;
                icon.gameObject.SetActive(true);
                Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(spirit.m_icon, (Sprite sprite) => {
                    icon.sprite = sprite;
                });
            }
            else
            {
                icon.gameObject.SetActive(false);
                RealmDef realmDef = Util.SingleInstance.SingleInstance<RealmDefManager>.instance.GetDataByID(realmPos.modelId);
                // The level text appears only when m_start is 0 and the main character is below
                // m_levelLimit; otherwise str is shown.
                if (realmDef.m_start == 0 && Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.Level < realmDef.m_levelLimit)
                {
                    text.text = realmDef.m_levelLimit + "级开启";
                }
                else
                {
                    text.text = str;
                }
            }
        }

        void Start()
        {

        }

        void Update()
        {

        }
    }
}
