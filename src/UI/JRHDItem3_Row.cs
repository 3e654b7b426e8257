/*
 * Fills one exchange row from an OperateActivityDetail. UpdateUI splits detail.other on '_' into
 * an exchange limit, a value placed in the count text, and a ';'-separated list of material
 * entries. It shows the remaining exchange count, each material's bag count against its required
 * count, and the reward icons parsed from detail.reward. It lights the red point only when every
 * material is sufficient. UpdateUI also stores the detail, and OnClickButton reads that stored
 * detail to send the exchange request, so the click does nothing until UpdateUI has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;
using UIFrameWork;
using ProtoMessage;
using Util.Resources;
using System.IO.Compression;
using Game;
using Util.Network;

namespace UI
{
    /// <summary>
    /// 节日活动 item 
    /// </summary>
    public class JRHDItem3_Row : MonoBehaviour
    {
        /// <summary>
        /// 第1个素材
        /// </summary>
        public UIKHLGItemPanel firstItem;
        /// <summary>
        /// 加号
        /// </summary>
        public GameObject[] addItems;
        /// <summary>
        /// 结果
        /// </summary>
        public UIKHLGItemPanel[] resultItems;
        /// <summary>
        /// 已兑换
        /// </summary>
        public Text textNum;
        /// <summary>
        /// 红点
        /// </summary>

        public GameObject redPoint;

        /// <summary>
        /// Set by UpdateUI; OnClickButton sends its modelID.
        /// </summary>
        private OperateActivityDetail m_detail;
        public void UpdateUI(OperateActivityDetail detail)
        {
            m_detail = detail;
            // At least three '_'-separated fields are read: index 0 is the limit, index 1 goes
            // into the count text, and index 2 is the material list.
            string[] strs = detail.other.Split('_');

            //更新 数量标志
            if(strs[0] == "-1")
            {//无限次数
                textNum.text = string.Format(Helper.GetLanguage(60001347), strs[1], Helper.GetLanguage(50010354));
            }
            else
            {
                int exchangeLimit;
                // If TryParse fails it leaves 0, so an unparsable limit or value counts as 0; for
                // example, limit "5" with value "2" shows 3 left.
                Int32.TryParse(strs[0], out exchangeLimit);
                int exchangedCount;
                Int32.TryParse(detail.value, out exchangedCount);
                textNum.text = string.Format(Helper.GetLanguage(60001347), strs[1], exchangeLimit-exchangedCount);
            }

            //更新 素材
            string[] items = strs[2].Split(';');
            int resultId;
            int resultNum;
            int isPrintNum = 0;
            bool isMeetCondition = true;
            for (int i = 0; i < items.Length; i++)
            {
                // Helper.GetConfigItem turns each entry into an item id and a required count, and
                // the same two variables are reused on every pass.
                Helper.GetConfigItem(items[i], out resultId, out resultNum);
                long bagNum =
                GameCenter.itemBagPackMgr.GetItemNumber(resultId, Bag_Type.Bag);
                // The bag count is wrapped in red only when it is short; for example, 3 in the bag
                // against 5 needed shows a red "3" followed by "/5".
                string showBags = bagNum >= resultNum ? bagNum.ToString() : string.Format("<color=#F00>{0}</color>", bagNum);
                // Once one material is short the flag stays false, so the red point needs every
                // material to be sufficient.
                if (isMeetCondition)
                {
                    isMeetCondition = bagNum >= resultNum;
                }
                // The first material goes to firstItem and each later one to addItems[i - 1], so
                // addItems needs at least items.Length - 1 entries.
                if (i == 0)
                {
                    firstItem.UpdateUIKHLG(resultId, resultNum.ToString(), null);
                    firstItem.textNum.text = showBags + @"/" + resultNum;
                    firstItem.imageBGNum.gameObject.SetActive(true);
                    continue;
                }
                addItems[i - 1].gameObject.SetActive(true);
                 UIKHLGItemPanel item = addItems[i - 1].GetComponentInChildren<UIKHLGItemPanel>();
                item.UpdateUIKHLG(resultId, resultNum.ToString(), null);

                item.textNum.text = showBags + @"/" + resultNum;
                item.imageBGNum.gameObject.SetActive(true);
                // Counts the add slots filled so the loop below can hide the rest.
                isPrintNum++;
            }
            redPoint.SetActive(isMeetCondition);
            // For example, 3 materials fill addItems[0] and [1], which leaves isPrintNum at 2, so
            // addItems[2] onward are hidden.
            for (int i=isPrintNum;i<addItems.Length;i++)
            {
                addItems[i].SetActive(false);
            }
            //更新结果
            List<GoodsDef> goodsDefs = new List<GoodsDef>();
            List<int> needNum = new List<int>();
            // Reward entries are separated by ','; if parsing fails, the result slots keep
            // whatever they showed before.
            bool flag = Helper.AwardStringToItemAndNum(detail.reward, out goodsDefs, out needNum, ',');
            if(flag)
            {
                int count = 0;
                for (int i = 0; i < goodsDefs.Count; i++)
                {
                    // resultItems needs at least as many slots as there are parsed goods.
                    resultItems[i].gameObject.SetActive(true);
                    resultItems[i].UpdateUIKHLG(goodsDefs[i].m_id, needNum[i].ToString(), null);
                    count++;
                }
                for(int i =count;i<resultItems.Length;i++)
                {
                    resultItems[i].gameObject.SetActive(false);
                }

            }
            
            
        }

        public void OnClickButton()
        {
            // Stays null until UpdateUI has run once.
            if(m_detail != null)
            {
                FestivalCollectChatExchangeRequest request = new FestivalCollectChatExchangeRequest();
               
                request.modelId = m_detail.modelID;

                TCPConnection.Instance.Send(request.msgID, request);
            }
        }
    }
}
