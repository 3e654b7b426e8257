/*
 * Adds a label to the GoodsInfoItem icon that is shown only when the goods' main type is
 * SELECTBOX. The label is set after the base UpdateUI has filled goodsDef.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using UIFrameWork;
using ProtoMessage;
using Game;
using Util.Network;
using Util.Resources;
namespace UI
{
    /// <summary>
    /// 头像的显示 奖励(可选)
    /// </summary>
    public class UIKHLGItemPanel :GoodsInfoItem
    {
        public Text textOptional;
       
        public void UpdateUIKHLG(int goodsId, string num, Action<GameObject> action = null)
        {
            // A null action calls the UpdateUI overload that takes no callback.
            if(action == null)
            {
                UpdateUI(goodsId, num);
            }
            else
            {
                UpdateUI(goodsId, num, action);
            }
            // When goodsDef is null, textOptional keeps its previous visibility.
            if(goodsDef != null)
            {
                textOptional.gameObject.SetActive(goodsDef.m_type == (int)Item_MainType.SELECTBOX);
            }
        }
    }
}
