/*
 * One daily welfare entry with a title built from login_limit, a fixed hint text, a claim button
 * and reward icons. The button's state comes from the detail's status, and clicking it asks vipMgr
 * for the package by the detail's modelID. The reward icons are parsed from the reward string and
 * laid out under horLayoutItem by index.
 */
using System.Collections.Generic;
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
    /// 天天福利界面 item 显示 icItem1
    /// </summary>
    public class UITTFLItemPanel : MonoBehaviour
    {
        /// <summary>
        /// 标题
        /// </summary>
        public Text textTitle;
        /// <summary>
        /// 提示
        /// </summary>
        public Text textInfo;
        /// <summary>
        /// 领取
        /// </summary>
        public Button buttonGet;
        /// <summary>
        /// 领取图片
        /// </summary>
        public Image imageLingqu;
        /// <summary>
        /// 红点
        /// </summary>
        public Image redPoint;
        /// <summary>
        /// 物品
        /// </summary>
        public Transform horLayoutItem;
        public void UpdateUI(OperateActivityDetail operateActivityDetail)
        {
            textTitle.text = string.Format(Helper.GetLanguage(60001351), operateActivityDetail.login_limit);
            textInfo.text =Helper.GetLanguage(60001353);
            // The panel is refilled in place, so old listeners are cleared; otherwise each
            // UpdateUI would add another one and a single click would send several requests.
            buttonGet.onClick.RemoveAllListeners();
            // The lambda captures this call's detail, so the click always requests the package for
            // the detail shown last.
            buttonGet.onClick.AddListener(() =>
            {
                GameCenter.vipMgr.ReqOperateActivityPackage(operateActivityDetail.modelID);
            });
            // Both markers are reset first so that only the matching status case turns them on.
            imageLingqu.gameObject.SetActive(false);
            redPoint.gameObject.SetActive(false);
            // Status 1 shows a disabled button, status 2 an enabled button with the red point, and
            // status 3 hides the button and shows the claimed image. Any other status leaves the
            // button as it was.
            switch (operateActivityDetail.status)
            {
                case 1:
                    buttonGet.interactable = false;
                    buttonGet.gameObject.SetActive(true);
                    buttonGet.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010075);
                    break;
                case 2:
                    buttonGet.interactable = true;
                    buttonGet.gameObject.SetActive(true);
                    buttonGet.GetComponentInChildren<Text>().text = Helper.GetLanguage(50010071);
                    redPoint.gameObject.SetActive(true);
                    break;
                case 3:
                    buttonGet.gameObject.SetActive(false);
                    imageLingqu.gameObject.SetActive(true);
                    break;
            }

            List<GoodsDef> goodsDefs = new List<GoodsDef>();
            List<int> needNum = new List<int>();
            // Reward entries are separated by ','. If parsing fails, the icons from the previous
            // detail remain.
            bool flag = Helper.AwardStringToItemAndNum(operateActivityDetail.reward,out goodsDefs, out needNum, ',');
            if (flag)
            {
                for (int i = 0; i < goodsDefs.Count; i++)
                {
                    Transform parent = UITools.InstantiateChild(i, horLayoutItem, false);
                    parent.gameObject.SetActive(true);
                    parent.GetComponent<UIKHLGItemPanel>().UpdateUIKHLG(goodsDefs[i].m_id, needNum[i].ToString(), null);
                }
                // For example, 1 reward with 3 existing icons hides icons 1 and 2.
                for (int i = goodsDefs.Count; i < horLayoutItem.childCount; i++)
                {
                    horLayoutItem.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }
}
