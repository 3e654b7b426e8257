/*
 * One step of the daily welfare progress strip. It shows a text built from login_limit, a progress
 * bar segment, and a single reward item parsed from the detail's reward string.
 */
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
    /// 天天福利界面 item 显示 litem2
    /// </summary>
    public class UITTFLItem2Panel : MonoBehaviour
    {
        /// <summary>
        /// 次数提示
        /// </summary>
        public Text textInfo;
        /// <summary>
        /// 进度条
        /// </summary>
        public Image imageJDT;
       
        /// <summary>
        /// 物品
        /// </summary>
        public UIKHLGItemPanel itemPanel;
        public void UpdateUI(OperateActivityDetail operateActivityDetail,bool isLast)
        {
            //提示信息
            textInfo.text = string.Format(Helper.GetLanguage(60001350), operateActivityDetail.login_limit);
            // The bar shows for any status above 1 except on the last step. For example, status 2
            // on a middle step shows it, while the last step never does.
            imageJDT.gameObject.SetActive(operateActivityDetail.status > 1 && !isLast);


            GoodsDef goodsDef;
            int num;
            // Uses the single-item overload; if parsing fails, itemPanel keeps its previous item.
            if (Helper.AwardStringToItemAndNum(operateActivityDetail.reward,out goodsDef, out num))
            {
                itemPanel.UpdateUIKHLG(goodsDef.m_id, num.ToString(),null);
            }
        }
    }
}
