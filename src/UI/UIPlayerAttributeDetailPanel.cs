/*
 * Shows the main character's attribute values in two groups. OnLoaded maps attribute ids to row
 * objects by parsing child names, and PreShow refreshes every text from MainCharacterBase's mInfo
 * through UpdateAttributes. The serialized items fill label and value under each anchor, and the
 * dictionary rows fill Text_01 and Text_02. Labels come from the language table at 10010000 plus
 * the attribute id, adjusted for the character's career.
 */
using System;
using System.Collections.Generic;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using ProtoMessage;
using OrbCreationExtensions;

namespace UI
{
    /// <summary>
    /// 角色属性详细界面
    /// </summary>
    public class UIPlayerAttributeDetailPanel : UIBase
    {
        [SerializeField]
        private FightAttributeItem[] roleAttributeItems;

        public Transform resistanceRow;

        public Transform otherRow;

        [SerializeField]
        private Button buttonClose;



        public Mask mask;

        // 存放静态文件的属性
        private Dictionary<int, GameObject> propertyDic = new Dictionary<int, GameObject>();
        //字体颜色
        private Color32 fontColor = new Color32(30, 68, 176, 255);
        //基础属性
        private List<float> basisProperty = new List<float>()
        {
            400,401,402,403,404
        };
        //百分比属性
        private List<float> ratioProperty = new List<float>()
        {
            416,419,450,451,452,453,454,455,456,457,458,459,425,417
        };
        public override void OnLoaded()
        {
            base.OnLoaded();
            // The mask is switched on each time the panel is loaded.
            mask.enabled = true;
            buttonClose.onClick.AddListener(() =>
            {
                HideSelf();
            });
            AddDic(resistanceRow);
            AddDic(otherRow);
        }

        /// <summary>
        /// 加入字典
        /// </summary>
        /// <param name="row"></param>
        void AddDic(Transform row)
        {
            Transform temTransform = null;
            int id = 0;
            for (int i = 0; i < row.childCount; i++)
            {
                temTransform = row.GetChild(i);
                string name = temTransform.name;
                // Child names are expected as "attribute" plus an id, e.g. "attribute416" gives
                // 416; Convert.ToInt32 throws on any other shape.
                id = Convert.ToInt32(name.Replace("attribute", string.Empty));
                // A repeated id is logged and the first object is kept.
                if (propertyDic.ContainsKey(id))
                {
                    Debug.Log("宠物面板重复属性ID: " + id);
                }
                else
                {
                    propertyDic.Add(id, temTransform.gameObject);
                }
            }
        }

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            UpdateAttributes();
        }

        /// <summary>
        /// 更新属性显示
        /// </summary>
        void UpdateAttributes()
        {
            Text _textTypeL = null;
            Text _textValue = null;
            // Base of the language keys: attribute 400 reads key 10010400.
            int lanType = 10010000;
            var _property = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo;
            //主角战斗属性
            for (int i = 0; i < roleAttributeItems.Length; i++)
            {
                // Entries without an anchor are skipped; an anchor's first child is the label and
                // its second the value.
                if (roleAttributeItems[i].attrAnchor == null)
                    continue;
                _textTypeL = roleAttributeItems[i].attrAnchor.GetChild(0).GetComponent<Text>();
                _textValue = roleAttributeItems[i].attrAnchor.GetChild(1).GetComponent<Text>();
                _textValue.color = fontColor;
                _textTypeL.text = Helper.GetLanguage(lanType + roleAttributeItems[i].attrIndex);
                _textTypeL.GetComponent<TextSpacing>().enabled = false;
                _textValue.supportRichText = true;
                _textTypeL.supportRichText = true;
                int attr = roleAttributeItems[i].attrIndex;
                AttributeType attrType = (AttributeType)attr;
                // The label is rewritten through GameDefine.GetCareerProperty for the character's
                // m_career, and the formatted value is passed through the same call.
                _textTypeL.text = GameDefine.GetCareerProperty(_textTypeL.text, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career, attr);
                int temValue = _property.GetPlayerAttributeValue(attrType);
                _textValue.text = GameDefine.GetShowAttrStr(attr, temValue);
                _textValue.text = GameDefine.GetCareerProperty(_textValue.text, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career, attr);
            }

            // Dictionary rows get a career-adjusted label and a formatted value, but the value is
            // not passed through GetCareerProperty.
            foreach (KeyValuePair<int, GameObject> _kv in propertyDic)
            {
                GameObject _obj = _kv.Value;
                int id = _kv.Key;
                Text _text_01 = _obj.FindFirstChildWithName("Text_01").GetComponent<Text>();
                Text _text_02 = _obj.FindFirstChildWithName("Text_02").GetComponent<Text>();
                _text_01.supportRichText = true;
                _text_01.GetComponent<TextSpacing>().enabled = false;
                int _value = _property.GetPlayerAttributeValue((AttributeType)id);
                _text_01.text = Helper.GetLanguage(lanType + id);
                _text_01.text = GameDefine.GetCareerProperty(_text_01.text, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.m_career, id);
                _text_02.color = fontColor;
                _text_02.text = GameDefine.GetShowAttrStr(id, _value);
            }
        }
    }
}
