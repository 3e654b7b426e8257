/*
 * Renders one hole slot. It shows the name, the experience text and a fill bar of exp over the
 * level's m_exp_up threshold. Text stays in the first colour entry unless the bar is full, when it
 * takes the colour of the hole's element type. A null hole shows zero and an empty bar.
 */
namespace UI
{
    using ProtoMessage;
    using UnityEngine;
    using UnityEngine.UI;
    using Util;
    using Util.Resources;
    using Util.SingleInstance;
    using CloudVoiceVideoTroops;
    using UIFrameWork;
    using Game;
    using LitJson;
 

    public partial class UIXiuyuanHoleItem : MonoBehaviour
    {
        public Image imageIconBg;

        public Image imageIcon;

        public Text textName;

        public Text textValue;

        /// <summary>
        /// Indexed by the hole's type value, so entry 0 is the default and types 1 to 5 use the
        /// next five entries; a new type needs a matching entry here.
        /// </summary>
        string[] elementsTypeColors = new[]{
            "#FFFFFFFF", //无
            "#FFA800FF", //金
            "#36FF00FF", //木
            "#01C6FDFF", //水
            "#FF4200FF", //火
            "#997A3EFF", //土
        };

        public void UpdateUI(LingYuanHole lingYuanHole, string name)
        {
            Color color;
            // Starts from entry 0, so empty slots and unfilled bars share that colour.
            ColorUtility.TryParseHtmlString(elementsTypeColors[0], out color);
            textName.text = name;
            if (lingYuanHole == null)
            {//未开启槽位
                textValue.text = 0 + Helper.GetLanguage(50010533);
                imageIcon.fillAmount = 0;
            }
            else
            {//根据属性类型取出对应等级
                textValue.text = lingYuanHole.exp + Helper.GetLanguage(50010533);
                LingYuanLevel lingYuanLevel =  BaseManager<XiuyuanManager>.Instance.GetLevelByElementType((int)lingYuanHole.type);

                Yuan_levelDef yuanLeveldef = SingleInstance<Yuan_levelDefManager>.Instance.GetDataByID(lingYuanLevel.modelId);
                // For example, exp 30 with m_exp_up 120 fills 0.25. Image.fillAmount clamps to
                // 0..1, so exp at or above the threshold reads 1 and switches to the element
                // colour.
                imageIcon.fillAmount = (lingYuanHole.exp*1.0f) / (yuanLeveldef.m_exp_up*1.0f);

                if (imageIcon.fillAmount >= 1)
                {
                    ColorUtility.TryParseHtmlString(elementsTypeColors[(int)lingYuanHole.type], out color);
                }
            }

            textValue.color = color;
            textName.color = color;
        }
    }
}
