/*
 * Shows the reward row of a single activity entry, parsed from its other field with currency items
 * left out. OnClickGo closes the host panel and opens the autoplay panel.
 */
using System.Collections.Generic;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class JRHDItem2 : MonoBehaviour
    {
        public UIBase uiBase;
        public Transform horLayoutItem;

        private OperateActivityDetail selectActivityDetail;

        public void UpdateUI(OperateActivity operateActivity)
        {
            UpdateReward(operateActivity.activityList[0]);
        }

        private void UpdateReward(OperateActivityDetail activityDetail)
        {
            selectActivityDetail = activityDetail;
            List<GoodsDef> itemList = new List<GoodsDef>();
            List<int> numList = new List<int>();
            if (Util.Helper.AwardStringToItemAndNum(activityDetail.other, out itemList, out numList))
            {
                // Removes entries from the end backwards, so the indices not yet visited stay
                // valid and both parallel lists drop the same position.
                for (var i = itemList.Count - 1; i >= 0; i--)
                {
                    if (itemList[i].m_type == (int)Item_MainType.Currency)
                    {
                        itemList.RemoveAt(i);
                        numList.RemoveAt(i);
                    }
                }
                for (int i = 0; i < itemList.Count; i++)
                {
                    // Cells come from UITools.InstantiateChild for slot i; children past
                    // itemList.Count are hidden below.
                    Transform goodItem = UITools.InstantiateChild(i, horLayoutItem);

                    goodItem.gameObject.SetActive(true);
                    var goodsItemSimple = goodItem.GetComponent<GoodsItemSimple>();
                    goodsItemSimple.UpdateUI(itemList[i].m_id, numList[i].ToString());
                }
            }

            for (int i = itemList.Count; i < horLayoutItem.childCount; i++)
            {
                horLayoutItem.GetChild(i).gameObject.SetActive(false);
            }
            
            HorizontalLayoutGroup layoutGroup = horLayoutItem.GetComponent<HorizontalLayoutGroup>();
            // Switching it off and on forces the horizontal layout to rebuild after the cells
            // change.
            layoutGroup.enabled = false;
            layoutGroup.enabled = true;
        }

        public void OnClickGo()
        {
            uiBase.HideSelf();
            UIManager.Instance.ShowUI("ui_autoplay_panel");
        }
    }
}
