/*
 * Fills a pet attribute sheet. Its rows are prebuilt children whose names encode an attribute
 * type, and PreShow writes the localized name and formatted value of each of the pet's attributes
 * into the matching row. Aptitudes are written by position into the children of aptitudeRow, and
 * values are coloured with fontColor.
 */
namespace UI
{
    using UIFrameWork;
    using ProtoMessage;
    using Util;
    using UnityEngine;
    using UnityEngine.UI;
    using System.Text;
    using System;
    using System.Collections.Generic;
    using Util.SingleInstance;
    using OrbCreationExtensions;

    public class UIPetAttrsPanel : UIBase
    {
        public Transform basisRow;
        public Transform battleRow;
        public Transform resistanceRow;
        public Transform aptitudeRow;
        public Transform otherRow;

        /// <summary>
        /// Maps each attribute type to its row object; OnLoaded builds it once from basisRow,
        /// battleRow, resistanceRow and otherRow.
        /// </summary>
        Dictionary<int, GameObject> propertyDic = new Dictionary<int, GameObject>();
        //================add can change color.===
        private Color32 fontColor = new Color32(30, 68, 176, 255);

        List<float> ratioProperty = new List<float>() {   
            416,419,
            450, 451, 452, 453, 454, 455, 456, 457, 458, 459
        };

        public override void OnLoaded()
        {
            base.OnLoaded();
            AddDic(basisRow);
            AddDic(battleRow);
            AddDic(resistanceRow);
            AddDic(otherRow);


        }

        /// <summary>
        /// Child names must be "attribute" followed by an integer, so attribute416 gives key 416;
        /// any other name makes Convert.ToInt32 throw. A repeated type is logged and the first row
        /// is kept.
        /// </summary>
        void AddDic(Transform row)
        {
            Transform child = null;
            int key = 0;
            for (int i = 0; i < row.childCount; i++)
            {
                child = row.GetChild(i);
                string name = child.name;
                key = Convert.ToInt32(name.Replace("attribute", string.Empty));
                if (propertyDic.ContainsKey(key))
                {
                    Debug.Log("宠物面板重复属性ID: " + key);
                }
                else
                {
                    propertyDic.Add(key, child.gameObject);
                }
            }
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
   
            base.PreShow(_pre_ui, _args);

            PetInfo petInfo = _args[0] as PetInfo;

            StringBuilder sb = new StringBuilder();
            // UIPetAttrItem children are destroyed on each show, while the prebuilt rows are
            // reused.
            UIPetAttrItem[] items = GetComponentsInChildren<UIPetAttrItem>();
            foreach (UIPetAttrItem item in items)
            {
                GameObject.Destroy(item.gameObject);
            }

            foreach (BaseAttribute value in petInfo.ability.attr)
            {
                int atttype = (int)value.basetype;
                int nameKey = 10010000 + (int)value.basetype;

                string strAttribute = string.Empty;  
                strAttribute = Helper.GetLanguage(nameKey);  

                // Attributes without a row are skipped, and only nonzero ones are logged.
                if (propertyDic.ContainsKey(atttype))
                {
                    GameObject itemObject = propertyDic[atttype];

                    Text textName = itemObject.FindFirstChildWithName("Text_01").GetComponent<Text>();
                    Text textValue = itemObject.FindFirstChildWithName("Text_02").GetComponent<Text>();

                    textName.text = strAttribute;
                    // GameDefine.GetShowAttrStr formats the raw value for this attribute type.
                    textValue.text = GameDefine.GetShowAttrStr(atttype, value.attrValue);

                    //============add can change color.=========
                    textValue.color = this.fontColor;
                }
                else
                {
                    //若没有我们要的属性则什么也不做
                    if (value.attrValue != 0)
                        Debug.Log("面板没有显示这个属性" + atttype);
                }

                sb.AppendLine(strAttribute + " " + (int)value.basetype);
            }

            //资质
            Text resultText = null;
            PetDef petDef = PetDefManager.Instance.GetDataByID(petInfo.modelId);
            // Aptitude i goes to child i of aptitudeRow. Aptitudes beyond the child count are
            // logged once and dropped, and children left unused keep their old text.
            for (int i = 0; i < petInfo.aptitude.Count; i++)
            {
                PetAptitude aptitude = petInfo.aptitude[i];
                int aptitudeKey = 10011000 + (int)aptitude.type;

                // The label is the aptitude name, whose key is 10011000 plus the type, followed by
                // the text for key 50010077.
                string strAttitude = Helper.GetLanguage(aptitudeKey) + Helper.GetLanguage(50010077);

                if (i >= aptitudeRow.childCount)
                {
                    Debug.Log("资质缺少 " + aptitudeKey);
                    break;
                }
                Transform tranNameLabel = aptitudeRow.GetChild(i);


                Transform tranName = tranNameLabel.FindFirstChildWithName("Text_01");
                tranName.GetComponent<Text>().text = strAttitude;

                Transform tranValue = aptitudeRow.GetChild(i).FindFirstChildWithName("Text_02");
                resultText = tranValue.GetComponent<Text>();
                resultText.text = aptitude.value.ToString();
                //============add can change color.=========
                resultText.color = this.fontColor;


            }
        }

    }
}
