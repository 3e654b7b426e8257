/*
 * Popup that shows a title, a reward list and one button. OnShow takes its content from the
 * argument array, wires the button to run the optional Action and then hide the panel, and lays
 * out the reward icons parsed from a ','-separated goods string under gridLayout.
 */
using System;
using System.Collections.Generic;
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
    /// 领取奖励界面
    /// </summary>
    public class UIXXDZZTipsPanel : UIFrameWork.UIBase
    {
        /// <summary>
        /// 提示
        /// </summary>
        public Text textTitle;
        /// <summary>
        /// 按钮
        /// </summary>
        public Button button;
        /// <summary>
        /// 按钮文字
        /// </summary>
        public Text textButton;
        /// <summary>
        /// 物品
        /// </summary>
        public Transform gridLayout;
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // Expects args as title, button text, goods string and Action, in that order.
            //unity初始化时会调用 OnShow();但这时还没有生成UI 所以_args没有值
            if (_args.Length == 0)
            {
                return;
            }
            // Once the array is non-empty, all four entries are indexed. The title uses ToString,
            // while the other three use 'as' and become null when the type does not match.
            string title = _args[0].ToString();
            string btnText = _args[1] as string;
            string goods = _args[2] as string;
            Action action = _args[3] as Action;
            textTitle.text = title;
            button.onClick.RemoveAllListeners();
            // The button handler is rebuilt on every show, so it runs only this show's action; a
            // null action just hides the panel.
            button.onClick.AddListener(() =>
            {
                if (action != null)
                {
                    action();
                }
                HideSelf();
            });
            textButton.text = btnText;

            // An empty goods string returns before the icons are touched, so icons from an earlier
            // show stay as they were.
            if (string.IsNullOrEmpty(goods))
            {
                return;
            }

            List<GoodsDef> goodsDefs = new List<GoodsDef>();
            List<int> needNum = new List<int>();
            bool flag = Helper.AwardStringToItemAndNum(goods, out goodsDefs, out needNum,',');
            if (flag)
            {
                for (int i = 0; i < goodsDefs.Count; i++)
                {
                    Transform parent = UITools.InstantiateChild(i, gridLayout);
                    parent.gameObject.SetActive(true);
                    parent.GetComponent<UIKHLGItemPanel>().UpdateUIKHLG(goodsDefs[i].m_id, needNum[i].ToString(), null);

                }
                // Icons beyond the parsed count are hidden; for example, 2 goods with 5 existing
                // icons hide icons 2 to 4.
                for (int i = goodsDefs.Count; i < gridLayout.childCount; i++)
                {
                    gridLayout.GetChild(i).gameObject.SetActive(false);
                }
            }

        }
    }
}
