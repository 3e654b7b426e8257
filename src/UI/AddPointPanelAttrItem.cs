/*
 * Holds the three text fields of a right-hand attribute row and the attribute type that the row
 * shows. It has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Util;
using Util.Resources;

namespace UI
{
    /// <summary>
    /// 右侧属性加点属性UI
    /// </summary>
    public class AddPointPanelAttrItem : MonoBehaviour
    {
        public Text textLabel;
        public Text textValue;
        public Text textAddValue;
        [System.NonSerialized]
        public int attrType;
    }
}
