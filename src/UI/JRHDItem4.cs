/*
 * Shows the ranking page of an activity: the player's own rank, name and score; one reward row per
 * activityList entry, filled by JRHDItem4_Rewrad; and one leaderboard row per festivalRankList
 * entry, filled by JRHDItem4_Rank. Rows are taken by index with UITools.InstantiateChild, and rows
 * past the current count are hidden rather than removed. After UpdateUI has stored an activity,
 * each later enable asks vipMgr to re-request that activity by its smallType.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using UIFrameWork;
using ProtoMessage;
using Util.Resources;
using System.IO.Compression;
using Util.Network;
using Game;

namespace UI
{
    /// <summary>
    /// 节日活动 item 
    /// </summary>
    public class JRHDItem4 : MonoBehaviour
    {
        /// <summary>
        /// 我的紫钻
        /// </summary>
        public Text textMyNum;
        /// <summary>
        /// 我的名字
        /// </summary>
        public Text textMyName;
        /// <summary>
        /// 我的积分
        /// </summary>
        public Text textMyScore;
        /// <summary>
        /// 奖励列表
        /// </summary>
        public Transform verticalLayout;
        /// <summary>
        /// 上榜列表
        /// </summary>
        public Transform verticalLayoutWinList;

        /// <summary>
        /// Remembered so OnEnable can request fresh data; it is null before the first UpdateUI, so
        /// the first enable sends nothing.
        /// </summary>
        private OperateActivity m_operateActivity;

        private void OnEnable()
        {
            if(m_operateActivity != null)
            {
                GameCenter.vipMgr.ReqOperateActivityOne(m_operateActivity.smallType);
            }
            
        }

        public void UpdateUI(OperateActivity operateActivity)
        {
          
            m_operateActivity = operateActivity;
            //更新个人信息
           
            if (operateActivity.festivalRank.rank == 0)
            {
                textMyNum.text =Helper.GetLanguage(50010420);
            }
            else
            {
                textMyNum.text = operateActivity.festivalRank.rank.ToString();
            }
            textMyName.text = operateActivity.festivalRank.name;
            textMyScore.text = operateActivity.festivalRank.integral.ToString();
            

            //更新 奖励
            for (int i = 0; i < operateActivity.activityList.Count; i++)
            {
                // Row i under verticalLayout is fetched with UITools.InstantiateChild and filled
                // from the matching detail.
                Transform parent = UITools.InstantiateChild(i, verticalLayout, false);
                parent.gameObject.SetActive(true);
                parent.GetComponent<JRHDItem4_Rewrad>().UpdateUI(operateActivity.activityList[i]);
            }
            // For example, 3 details with 5 existing children hide children 3 and 4.
            for (int i = operateActivity.activityList.Count; i < verticalLayout.childCount; i++)
            {
                
                verticalLayout.GetChild(i).gameObject.SetActive(false);
            }
            // Turning the layout group off and on again makes it lay out the rows that were just
            // shown or hidden.
            VerticalLayoutGroup vg = verticalLayout.GetComponent<VerticalLayoutGroup>();
            vg.enabled = false;
            vg.enabled = true;
            //更新上榜中奖列表
            for (int i = 0; i < operateActivity.festivalRankList.Count; i++)
            {
                // The leaderboard rows are filled the same way as the reward rows, under
                // verticalLayoutWinList.
                Transform parent = UITools.InstantiateChild(i, verticalLayoutWinList, false);
                parent.gameObject.SetActive(true);
                parent.GetComponent<JRHDItem4_Rank>().UpdateUI(operateActivity.festivalRankList[i]);
            }
            for (int i = operateActivity.festivalRankList.Count; i < verticalLayoutWinList.childCount; i++)
            {
                verticalLayoutWinList.GetChild(i).gameObject.SetActive(false);
            }
            vg = verticalLayoutWinList.GetComponent<VerticalLayoutGroup>();
            vg.enabled = false;
            vg.enabled = true;
        }

    }
}
