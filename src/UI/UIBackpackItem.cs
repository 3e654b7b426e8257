/*
 * Holds widget references and sort data for one backpack slot. It is a plain class rather than a
 * component, so its fields are filled by other code.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using System;
using ProtoMessage;

namespace UI
{
    public class UIBackpackItem : IComparable<UIBackpackItem>
    {
        [HideInInspector]
        public long itemId;
        [HideInInspector]
        public Toggle toggle;
        [HideInInspector]
        public Image frame;//背景图
        [HideInInspector]
        public Image icon;//item图
        [HideInInspector]
        public GameObject lockAnchor;//出售锁点
        [HideInInspector]
        public Text textNum; //item数目
        [HideInInspector]
        public GameObject imageUp;      //上面canvas的类型图

        [HideInInspector]
        public GameObject imageBind;  //绑定
        //用于排序
        [HideInInspector]
        public long  weight;//标记权重进行排序
        [HideInInspector]
        public long configId;

        /// <summary>
        /// Orders by weight ascending, so List.Sort puts weight 3 before weight 7; other must not
        /// be null.
        /// </summary>
        public int CompareTo(UIBackpackItem other)
        {
            return weight.CompareTo(other.weight);
        }
    }
}
