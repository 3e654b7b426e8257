/*
 * Fills one reward row: a date label from ui_date and item icons parsed from detail.reward. Icons
 * under horLayoutItem are taken by index, and any left over from a longer earlier list are hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;
using UIFrameWork;
using ProtoMessage;
namespace UI
{
    /// <summary>
    /// 节日活动 item 
    /// </summary>
    public class JRHDItem4_Rewrad : MonoBehaviour
    {

        public Text text;
        /// <summary>
        /// 物品
        /// </summary>
        public Transform horLayoutItem;
        public void UpdateUI(OperateActivityDetail detail)
        {
            text.text = detail.ui_date;

            List<GoodsDef> goodsDefs = new List<GoodsDef>();
            List<int> needNum = new List<int>();
            // Reward entries are separated by ','. If parsing fails, neither loop runs and the
            // icons from the previous detail stay as they were.
            bool flag = Helper.AwardStringToItemAndNum(detail.reward, out goodsDefs, out needNum, ',');
            if(flag)
            {
                for (int i = 0; i < goodsDefs.Count; i++)
                {
                    Transform parent = UITools.InstantiateChild(i, horLayoutItem, false);
                    parent.gameObject.SetActive(true);
                    parent.GetComponent<UIKHLGItemPanel>().UpdateUIKHLG(goodsDefs[i].m_id, needNum[i].ToString(), null);
                }
                // For example, 2 goods with 4 existing children hide children 2 and 3.
                for (int i = goodsDefs.Count; i < horLayoutItem.childCount; i++)
                {
                    horLayoutItem.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }
}
