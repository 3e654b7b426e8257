/*
 * Shows a view of element levels and melt stars for the ucode passed to PreShow. PreShow sends the
 * request, and the response arrives through the event subscribed in OnLoaded, which calls
 * UpdateUI. UpdateUI fills five element slots in element_type order 1 to 5, then rebuilds the star
 * attribute rows from the melt definition.
 */
using Game;
using System;
using System.Collections.Generic;
using System.Text;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace UI
{
    public class UIXiuyuanViewPanel : UIBase
    {
        public Text textTotalValue;
        public Image imageRenGuang;
        public Image[] imageRenPionts;
        public GameObject[] attrItem;

        public Text textStar;
        public GridLayoutGroup gridStarAttrs;
        public TextAttributeValue itemStarAttrs;

        public override void OnLoaded()
        {
            base.OnLoaded();
            GameEventManager.Instance.AddEvent<ProtoMessage.XiuYuanViewResponse>(GameEventEnum.XiuYuan_MeltYuan_View, UpdateUI);
        }

        void UpdateUI(ProtoMessage.XiuYuanViewResponse response)
        {
            // Holds one level per element type; a later entry of the same type overwrites an
            // earlier one.
            Dictionary<int, ProtoMessage.LingYuanLevel> lv1 = new Dictionary<int, ProtoMessage.LingYuanLevel>();
            foreach (var item in response.lingYuanLevel)
            {
                var yuan = Yuan_levelDefManager.Instance.GetDataByID(item.modelId);
                int elementType = yuan.m_element_type;
                if (lv1.ContainsKey(elementType))
                {
                    lv1[elementType] = item;
                }
                else
                {
                    lv1.Add(elementType, item);
                }
            }

            // The image is shown only when at least one element level came back.
            imageRenGuang.gameObject.SetActive(lv1.Count > 0);
            //1-5依次根据element_type排序
            for (int i = 1; i <= 5; i++)
            {
                ProtoMessage.LingYuanLevel item = null;
                if (lv1.ContainsKey(i))
                {
                    item = lv1[i];

                    imageRenPionts[i - 1].gameObject.SetActive(true);
                }
                else
                {
                    // A missing element gets a placeholder with model id i × 100000 + 1 (for
                    // example, 300001 for element 3). It is used only to look up the level text,
                    // and since its attr is null the attribute text is empty.
                    item = new ProtoMessage.LingYuanLevel();
                    item.modelId = i * 100000 + 1;

                    imageRenPionts[i - 1].gameObject.SetActive(false);
                }
                var level = Yuan_levelDefManager.Instance.GetDataByID(item.modelId);
                StringBuilder stringBuilder = new StringBuilder();
                if (item.attr != null)
                {
                    var type = (int)item.attr.type;
                    // Attribute names are language ids offset from 10010000. Type 417 is shown as
                    // a percentage of value / 10, so 125 becomes "12.5%".
                    var languageID = 10010000 + type;
                    stringBuilder.Append(Helper.GetLanguage(languageID));
                    stringBuilder.Append("+");
                    if (type == 417)
                    {
                        stringBuilder.Append(item.attr.attrValue / 10f + "%");
                    }
                    else
                    {
                        stringBuilder.Append(item.attr.attrValue);
                    }
                }
                attrItem[i - 1].transform.Find("TextAttr").GetComponent<Text>().text = stringBuilder.ToString();
                attrItem[i - 1].transform.Find("TextLevel").GetComponent<Text>().text = level.m_level + Helper.GetLanguage(50020010);
            }
            
            var meltYuan = response.lingYuanMelt;
            // Old star rows are destroyed before the rebuild. Without true,
            // GetComponentsInChildren skips inactive children.
            var components = gridStarAttrs.GetComponentsInChildren<TextAttributeValue>();
            foreach (var com in components)
            {
                GameObject.Destroy(com.gameObject);
            }
            // With no melt data, the star count and total both show 0.
            int star = 0;
            if (meltYuan != null)
            {
                textTotalValue.text = meltYuan.exp.ToString();
                var def = Yuan_meltDefManager.Instance.GetDataByID(meltYuan.modelId);
                star = def.m_start;
                UpdateStarAttrs(def);
            }
            else
            {
                textTotalValue.text = "0";
            }

            textStar.text = "×" + star;
        }


        private void UpdateStarAttrs(Yuan_meltDef yuanMeltDef)
        {
            int languageID = 10010000;
            // m_attr holds comma-separated "id_value" pairs; for example, "3_50,7_20" gives two
            // rows, the first named by language 10010003 with "+50". Each pair needs an
            // underscore, or attr[1] is out of range.
            string[] attrString = yuanMeltDef.m_attr.Split(new char[] { ',' });
            foreach (var str in attrString)
            {
                var item = GameObject.Instantiate(itemStarAttrs);
                Helper.AddChild(gridStarAttrs.transform, item.transform);
                item.gameObject.SetActive(true);
                string[] attr = str.Split(new char[] { '_' });
                int.TryParse(attr[0], out int attrid);
                string name = Helper.GetLanguage(languageID + attrid);
                item.UpdateUI(1, name + "：", "+" + attr[1]);
            }
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // _args[0] must be a boxed long, or the cast throws.
            var ucode = (long)_args[0];
            XiuyuanManager.Instance.ReqMeltYuanView(ucode);
        }
    }
}
