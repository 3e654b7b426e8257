/*
 * A left-hand attribute row with a label, an input field and add and remove buttons. It only sets
 * its own label and leaves value for other code to read or change.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI 
{
    /// <summary>
    /// 左侧属性栏目UI
    /// </summary>
    public class AddPointPanelItem : MonoBehaviour
    {
        public Text textLabel;
        public InputField inputField;

        public Button buttonAdd;
        public Button buttonDel;

        [System.NonSerialized]
        public int value = 0;

        /// <summary>
        /// 更新UI
        /// </summary>
        /// <param name="attrType"></param>
        public void UpdateUI(int attrType)
        {
            // Language ids for attribute names are 10010000 plus the attribute type, so type 3
            // gives 10010003.
            int _lagId = 10010000 + attrType;
            this.textLabel.text = Helper.GetLanguage(_lagId) + "：";
        }
    }
}
