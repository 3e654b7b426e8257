/// <summary>
/// 装备tips的属性项脚本
/// </summary>
using UnityEngine;
using Util;
using UnityEngine.UI;
using System.Text;
using System.Collections.Generic;

namespace UI
{
    /// <summary>
    /// Fills one section of an equipment tip, a title plus multi-line attribute text, for the
    /// section kind it is given. It then sizes the section's height to the number of rows, or hides
    /// the section when it has no rows.
    /// </summary>
    public class UIEquipTipsAttrItem : MonoBehaviour
    {
        public Text textTitle;//属性标题
        public Text textTitleInfo;//属性类型
        public Text textShuxing;//属性内容

        public int itemTextHeight = 18;//每行属性的行高

        /// <summary>
        /// Each row counts as 1.3 line heights. With the default of 18, 3 rows give 70.2.
        /// </summary>
        float ItemHeight(int itemCount)
        {
            return itemCount * itemTextHeight*1.3f;
        }

        /// <summary>
        /// type picks the section: 0 base, 1 additional, 2 intensify, 3 nirvanaAttr, 4 jewels, 5
        /// description. Any other value leaves the row count at 0, so the section is hidden.
        /// </summary>
        public void UpdateItem(Game.Item item, int type, int equipTipsItemType)
        {
            // An attribute's name is the language id at this offset plus the attribute's enum
            // value. For example, type 5 gives 10010005.
            int baseAttrOffset = 10010000;

            // The width is read before any change so that only the height is replaced at the end.
            Vector2 vec =transform.GetComponent<RectTransform>().sizeDelta;
            StringBuilder sb = new StringBuilder();

            int attrItemCount = 0;//属性项的项目个数
            switch (type)
            {
                case 0://基础属性
                    textTitle.text = Helper.GetLanguage(50010066);
                    textTitleInfo.gameObject.SetActive(false);
                    var baseAttrs = item.baseAttr;
                    sb.Clear();
                    for (int i = 0; i < baseAttrs.Count; i++)
                    {
                        var tempBaseAttr = baseAttrs[i];
                        int attrName = baseAttrOffset + (int)tempBaseAttr.type;
                        sb.Append(Helper.GetLanguage(attrName));
                        sb.Append("  +");
                        int attrValue = tempBaseAttr.attrValue;
                        // The refine bonus is added in sections 0 and 1 only; sections 2 and 3
                        // show their stored values unchanged.
                        if (item.refineLevel > 0)
                        {
                            attrValue += EquipRefineUtils.Instance.GetRefineAttr(attrValue, item.refineLevel);
                        }
                        sb.Append(attrValue);
                        sb.Append("\n");
                        attrItemCount++;
                    }
                    break;
                //附加属性
                case 1://附加属性
                    textTitle.text = Helper.GetLanguage(50010067);
                    textTitleInfo.gameObject.SetActive(false);
                    var addiAttrs = item.addiAttr;
                    sb.Clear();
                    // The color tag is opened and closed even for an empty list; the zero row
                    // count still hides the section.
                    sb.Append("<color=#19DD3A>");
                    for (int i = 0; i < addiAttrs.Count; i++)
                    {
                        var tempAddiAttr = addiAttrs[i];
                        int attrName = baseAttrOffset + (int)tempAddiAttr.type;
                        int attrValue = tempAddiAttr.attrValue;
                        if (item.refineLevel > 0)
                        {
                            attrValue += EquipRefineUtils.Instance.GetRefineAttr(attrValue, item.refineLevel);
                        }
                        sb.Append(Helper.GetLanguage(attrName));
                        sb.Append("  +");
                        sb.Append(attrValue);
                        sb.Append("\n");
                        attrItemCount++;
                    }
                    sb.Append("</color>");
                    break;

                case 2:
                    textTitle.text = Helper.GetLanguage(50010302);
                    textTitleInfo.gameObject.SetActive(false);
                    // A power of 0 or less adds no rows, so the section is hidden.
                    int power = Util.BaseManager<Game.EquipIntensifyManager>.Instance.GetIntensifyLevel(item);
                    if (power > 0)
                    {
                        var intensifyAttr = EquipIntensifyUtils.Instance.GetIntensifyAttrs(item.m_defInfo.m_career, item.m_defInfo.m_subType, power);
                        sb.Clear();
                        sb.Append("<color=#32f29f>");
                        for (int i = 0; i < intensifyAttr.Count; i++)
                        {
                            var tempAttr = intensifyAttr[i];
                            int attrName = baseAttrOffset + (int)tempAttr.type;
                            sb.Append(Helper.GetLanguage(attrName));
                            sb.Append("+");
                            sb.Append(tempAttr.attrValue);
                            sb.Append("\n");
                            attrItemCount++;
                        }
                        sb.Append("</color>");
                    }
                    break;
                case 3:
                    textTitle.text = Helper.GetLanguage(50010303);
                    textTitleInfo.gameObject.SetActive(false);
                    var nvAttr = item.nirvanaAttr;
                    sb.Clear();
                    sb.Append("<color=#FFCD45>");
                    for (int i = 0; i < nvAttr.Count; i++)
                    {
                        var tempAddiAttr = nvAttr[i];
                        int attrName = baseAttrOffset + (int)tempAddiAttr.type;
                        sb.Append(Helper.GetLanguage(attrName));
                        sb.Append("  +");
                        sb.Append(tempAddiAttr.attrValue);
                        sb.Append("\n");
                        attrItemCount++;
                    }
                    sb.Append("</color>");
                    break;
                case 4:
                    textTitle.text = Helper.GetLanguage(50010304);
                    textTitleInfo.gameObject.SetActive(false);
                    List<int> gouJianIds = Util.BaseManager<Game.JewelManager>.instance.GetJewelIds(item);
                    foreach (int gouJianId in gouJianIds)
                    {
                        // A jewel id of 0 is skipped, as is any id with no goods row.
                        if (gouJianId == 0) continue;
                        GoodsDef gouJianInfo = Util.SingleInstance.SingleInstance<GoodsDefManager>.Instance.GetDataByID(gouJianId);
                        if (gouJianInfo != null)
                        {
                            string[] addAttrs = Util.BaseManager<Game.JewelManager>.instance.GetAttributeByType(gouJianId);
                            foreach (string s in addAttrs)
                            {
                                // Each entry must read as "type_value"; anything that does not
                                // split into exactly two parts is skipped. An unparsable type
                                // leaves typeNum at 0, and the value part is appended as text
                                // without being parsed.
                                string[] s2 = s.Split('_');
                                if (s2.Length == 2)
                                {
                                    int typeNum;
                                    int.TryParse(s2[0], out typeNum);

                                    // The whole line is colored by the jewel's quality.
                                    string colorStr = Game.ItemBagPack.GetItemQualityColorStr(gouJianInfo.m_quality);
                                    //括号内颜色跟随物品品质
                                    string attrNameStr = Util.BaseManager<Game.JewelManager>.instance.GetAttributeNameByType(typeNum);
                                    sb.Append("<color=#" + colorStr + ">");
                                    sb.Append(gouJianInfo.m_name);
                                    sb.Append("  ");
                                    sb.Append(attrNameStr);
                                    sb.Append("+");
                                    sb.Append(s2[1]);
                                    sb.Append("</color>");
                                    sb.Append("\n");
                                    attrItemCount++;
                                }
                            }
                        }

                    }
                    break;

                case 5:
                    textTitle.text = Helper.GetLanguage(50010305);
                    textTitleInfo.gameObject.SetActive(false);
                    if (!string.IsNullOrEmpty(item.m_defInfo.m_detail_des))
                    {
                        sb.Append(item.m_defInfo.m_detail_des);
                    }
                    // The description is written into the text as one row; an empty description
                    // leaves the count at 0 so the section is hidden.
                    attrItemCount = string.IsNullOrEmpty(item.m_defInfo.m_detail_des) ? 0 : 1;
                    break;
            }
            // Text is written even when the section is about to be hidden.
            textShuxing.text = sb.ToString();

            // Nothing in this method turns the object back on, so a section hidden here stays
            // inactive on later calls.
            if (attrItemCount == 0)
            {
                //若属性项的项目数为0,则隐藏该项,不显示
                gameObject.SetActive(false);
            }
            else
            {
                //设置大小
                transform.GetComponent<RectTransform>().sizeDelta = new Vector2(vec.x, 60 + ItemHeight(attrItemCount - 1));
            }
        }

    }
}
