/*
 * Sets an activation-status display and an attribute bonus text from one global definition entry.
 * showType chooses which of two status objects is visible. The entry's m_value string is then read
 * as comma-separated "type_value" pairs. Each pair becomes a localized attribute name followed by
 * a green "+value", with a line break after the third pair.
 */
using Game;
using Util;
using Util.SingleInstance;
using System;
using Util.Resources;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using ProtoMessage;

namespace UI
{
    public class UIEquipInfoActivate : UnityEngine.MonoBehaviour
    {
        public UnityEngine.GameObject imageUnJiHuo;
        public UnityEngine.GameObject imageJiHuo;
        public UnityEngine.UI.Text textAttrs;

        // Use this for initialization
        void Start()
        {

        }
        /// <summary>
        /// UpdateUIState
        /// </summary>
        /// <param name="showType">1:未拥有，2：已激活，未穿戴，3：已激活，已穿戴</param>
        public void UpdateUI(int showType, int globalID)
        {
            // Case 1 hides both objects, 2 shows only imageJiHuo and 3 shows only imageUnJiHuo;
            // any other value leaves both as they were.
            switch (showType)
            {
                case 1:   //未拥有
                    imageUnJiHuo.SetActive(false);
                    imageJiHuo.SetActive(false);
                    break;
                case 2: //已激活，未穿戴
                    imageUnJiHuo.SetActive(false);
                    imageJiHuo.SetActive(true);
                    break;
                case 3: //已激活，已穿戴
                    imageUnJiHuo.SetActive(true);
                    imageJiHuo.SetActive(false);
                    break;
            }
            GlobalDef globalDef = SingleInstance<GlobalDefManager>.Instance.GetDataByID(globalID);
            // For example, "1_100,3_50" yields two pairs, and a part that fails to parse leaves
            // its type or value at 0.
            string[] values = globalDef.m_value.Split(',');
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                string[] strs = values[i].Split('_');
                int type;
                int.TryParse(strs[0], out type);
                // Attribute names are looked up at 10010000 plus the type, so type 3 uses language
                // ID 10010003.
                int languageID = 10010000+ type;
                int value;
                int.TryParse(strs[1], out value);
                string attrStr = GameDefine.GetShowAttrStr(type, value);
                sb.AppendFormat(string.Format("{0} <color=#348553>+{1}</color> ", Helper.GetLanguage(languageID) ,attrStr));
                // The break follows the third pair (i == 2) only, so pairs after it all stay on
                // the second line.
                if (i==2)
                {
                    sb.Append("\n");
                }
            }

            textAttrs.text = sb.ToString();
        }




        // Update is called once per frame
        void Update()
        {

        }
    }
}
