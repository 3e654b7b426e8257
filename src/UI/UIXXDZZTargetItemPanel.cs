/*
 * A goods icon that also shows the state of a battle target. Like UIKHLGItemPanel, it shows a
 * label for SELECTBOX goods. It then sets two toggles, a red dot and a claimed marker from the
 * target's status.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using UIFrameWork;
using ProtoMessage;
using Game;
using DG.Tweening;


namespace UI
{
    /// <summary>
    /// 修仙大作战 比赛目标item
    /// </summary>
    public class UIXXDZZTargetItemPanel : GoodsInfoItem
    {
        public Toggle toggleRight;
        public Toggle toggleDown;
        public GameObject lingQu;
        public GameObject red;
        public Text textOptional;


        public void UpdateUITarget(XiuXianBigBattleTarget target,int goodsId, string num, Action<GameObject> action)
        {
            if (action == null)
            {
                UpdateUI(goodsId, num);
            }
            else
            {
                UpdateUI(goodsId, num, action);
            }
            if (goodsDef != null)
            {
                textOptional.gameObject.SetActive(goodsDef.m_type == (int)Item_MainType.SELECTBOX);
            }
            // The red dot and claimed marker are cleared first so that only status 1 or 2 turns
            // one of them back on.
            red.SetActive(false);
            lingQu.SetActive(false);
            // A null target is treated the same as status 0: both toggles are off.
            if (target == null)
            {
                toggleRight.isOn = false;
                toggleDown.isOn = false;
            }
            else
            {
                // Status 1 turns both toggles on and shows the red dot; status 2 turns them on and
                // shows the claimed marker. Any other status leaves the toggles as they were, with
                // both markers hidden.
                switch (target.status)
                {
                    case 0:
                           toggleRight.isOn = false;
                           toggleDown.isOn = false;
                            break;
                    case 1:
                            toggleRight.isOn = true;
                            toggleDown.isOn = true;
                            red.SetActive(true);
                            break;
                    case 2:
                            lingQu.SetActive(true);
                            toggleRight.isOn = true;
                            toggleDown.isOn = true;
                            break;
                }
            }
        }
    }
}
