using UnityEngine;
using UnityEngine.UI;
using System;
namespace UI
{
    /// <summary>
    /// Serializable so it can be set up in the inspector as a field of another component.
    /// </summary>
    [Serializable]
    public class UIEquipAttributeItem
    {
        /// <summary>
        /// 锚点
        /// </summary>
        public RectTransform anchor;
        /// <summary>
        /// 属性文本
        /// </summary>
        public Text textAttr;
        /// <summary>
        /// 图片分隔符
        /// </summary>
        public Image imageSeg;

        //高度
        [HideInInspector]
        public float height;
    }
}
