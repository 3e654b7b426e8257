/*
 * One exchange entry: up to two cost materials, one or two reward items, and either an exchange
 * button or a marker showing it is used up. Each material shows its bag count over the required
 * count, in red when short, and the results of these checks are combined into isEnough. The
 * remaining count is the definition's m_num minus the player's recorded exchanges. The button
 * either requests the exchange or raises a MoveTips event with a warning, depending on isEnough as
 * it stood when UpdateUI ran.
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
    /// 兑换Item
    /// </summary>
    public class UIXXDZZExchangeItemPanel : MonoBehaviour
    {
        /// <summary>
        /// 兑换素材
        /// </summary>
        public GoodsItemSimple[] formulaItems;
        /// <summary>
        /// +号
        /// </summary>
        public GameObject @add;
        /// <summary>
        /// 兑换结果 Item (有两个)
        /// </summary>
        public GoodsItemSimple[] resultItems;
        /// <summary>
        /// 已兑换
        /// </summary>
        public GameObject imageGet;
        /// <summary>
        /// 按钮和数量
        /// </summary>
        public GameObject buttonPanel;
        /// <summary>
        /// 兑换按钮
        /// </summary>
        public Button button;
        /// <summary>
        /// 兑换数量
        /// </summary>
        public Text buttonNum;
         public void UpdateUI(XiuXianBigBattleExchangeDef exchangeDef,XiuXianBigBattleExchange exchange)
        {
            //材料物品1
            bool isEnough = true;

            // Only items[0] and items[1] are read, so any further ';' entries are not shown or
            // checked.
            string[] items = exchangeDef.m_cost.Split(';');
            int resultId;
            int resultNum;
            Helper.GetConfigItem(items[0], out resultId, out resultNum);
            long bagNum =
            GameCenter.itemBagPackMgr.GetItemNumber(resultId, Bag_Type.Bag);
            
                string showBags = bagNum >= resultNum ? bagNum.ToString() : string.Format("<color=#F00>{0}</color>", bagNum);
            formulaItems[0].UpdateUI(resultId, showBags + @"/" + resultNum);
            // isEnough is still true here, so this simply records whether the first material is
            // sufficient.
            if (isEnough)
            {
                isEnough = bagNum >= resultNum;
            }
            //两种
            if (items.Length == 1)
            {
                add.SetActive(false);
                formulaItems[1].gameObject.SetActive(false);
            }
            else
            {
                add.SetActive(true);
                formulaItems[1].gameObject.SetActive(true);
                Helper.GetConfigItem(items[1], out resultId, out resultNum);
                bagNum =
                GameCenter.itemBagPackMgr.GetItemNumber(resultId, Bag_Type.Bag);
                showBags = bagNum >= resultNum ? bagNum.ToString() : string.Format("<color=#F00>{0}</color>", bagNum);
                formulaItems[1].UpdateUI(resultId, showBags + @"/" + resultNum);
                if (isEnough)
                {
                    isEnough = bagNum >= resultNum;
                }
            }
            //兑换结果 
            List<GoodsDef> goodsDefs = new List<GoodsDef>();
            List<int> needNum = new List<int>();
            bool flag = Helper.AwardStringToItemAndNum(exchangeDef.m_reward, out goodsDefs, out needNum, ',');
            if (flag)
            {
                // The first parsed reward always fills slot 0, and slot 1 is shown only when there
                // is a second reward.
                resultItems[0].UpdateUI(goodsDefs[0].m_id, needNum[0].ToString());
                if (goodsDefs.Count == 1)
                { 
                    resultItems[1].gameObject.SetActive(false);
                }
                else
                {
                    resultItems[1].gameObject.SetActive(true);
                    resultItems[1].UpdateUI(goodsDefs[1].m_id, needNum[1].ToString());
                }
               
            }

            // With no exchange record the full m_num is available.
            int canChange = exchangeDef.m_num;
            if(exchange != null)
            {
                // Clamped at 0; for example, m_num 3 with num 5 gives 0, which shows the used-up
                // marker.
                canChange = Math.Max(0,exchangeDef.m_num - exchange.num);
            }
            if (canChange <=0)
            {
                buttonPanel.SetActive(false);
                imageGet.SetActive(true);
            }
            else
            {
                buttonPanel.SetActive(true);
                imageGet.SetActive(false);
                // The panel is refilled in place, so old listeners are cleared before the new one
                // is added.
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(() =>
                {
                    // isEnough was captured when UpdateUI ran, so bag changes after that only
                    // count once UpdateUI is called again.
                    if (isEnough)
                    {
                        GameCenter.xiuXianBigBattleMgr.RequestExchange(exchangeDef.m_id);
                    }
                    else
                    {
                        GameEventManager.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010115));
                    }
                });
                // For example, canChange 2 puts 2 into the localized count text.
                buttonNum.text = string.Format( Helper.GetLanguage(60001340), canChange);
            }
           
        }
    }
}
