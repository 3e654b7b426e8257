/*
 * Shows a festival package picker: a group of toggles, one per entry of the activity list. The
 * selected toggle is scaled to full size, and its entry's prices and rewards are displayed.
 * selectIndex and selectActivityDetail remember the choice across UpdateUI calls, and OnClickBuy
 * sends a purchase request for the selected entry.
 */
using System.Collections.Generic;
using DG.Tweening;
using ProtoMessage;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;

namespace UI
{
    public class JRHDItem1 : MonoBehaviour
    {
        public Transform boxGroup;
        public Transform horLayoutItem;
        public Text textPrice;
        public Text textNowPrice;

        private Toggle[] boxToggle;
        private int selectIndex;
        private OperateActivityDetail selectActivityDetail;

        private void Awake()
        {
            // Includes inactive toggles, so the array holds every box under boxGroup.
            boxToggle = boxGroup.GetComponentsInChildren<Toggle>(true);
        }

        public void UpdateUI(OperateActivity operateActivity)
        {
            // Toggle i is paired with detail[i], and the list is read when a toggle changes, so it
            // needs an entry for each toggle that can be turned on.
            var detail = operateActivity.activityList;
            
            for (int i = 0; i < boxToggle.Length; i++)
            {
                // Listeners are replaced on each call, so one toggle change runs one handler.
                boxToggle[i].onValueChanged.RemoveAllListeners();
                // Copied per iteration so each listener keeps its own index.
                var tempI = i;
                boxToggle[i].onValueChanged.AddListener((value) =>
                {
                    // Unselected boxes shrink to 78%, and the selected one returns to full size
                    // over 0.3 seconds.
                    boxToggle[tempI].transform.DOScale(value ? Vector3.one : Vector3.one * 0.78f, 0.3f);
                    if (value)
                    {
                        UpdateReward(detail[tempI]);
                        selectIndex = tempI;
                    }
                });
                
                // Restores the previous choice; setting isOn to an already-on value raises no
                // event, so the reward list is refreshed directly then.
                if (selectIndex == tempI)
                {
                    if (boxToggle[i].isOn)
                    {
                        UpdateReward(detail[tempI]);
                    }
                    boxToggle[i].isOn = true;
                }
            }
            
        }

        private void UpdateReward(OperateActivityDetail activityDetail)
        {
            selectActivityDetail = activityDetail;
            // The second comma field of other holds two prices joined by '_': the first goes to
            // textNowPrice, the second to textPrice. For example, "x,68_128" shows 68 now and 128
            // before.
            var tscs = activityDetail.other.Split(',');
            var prices = tscs[1].Split('_');
            textNowPrice.text = prices[0];
            textPrice.text = prices[1];
            List<GoodsDef> itemList = new List<GoodsDef>();
            List<int> numList = new List<int>();
            // Cells are filled only when parsing succeeds; the loop below then hides every child
            // past itemList.Count.
            if (Util.Helper.AwardStringToItemAndNum(activityDetail.reward, out itemList, out numList))
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    Transform goodItem = UITools.InstantiateChild(i, horLayoutItem);

                    goodItem.gameObject.SetActive(true);
                    var goodsItemSimple = goodItem.GetComponent<UIKHLGItemPanel>();
                    goodsItemSimple.UpdateUIKHLG(itemList[i].m_id, numList[i].ToString());
                    // The last reward always shows the text with language id 70000038; earlier
                    // rewards show language id 60001280 only when they are select boxes.
                    if (i == itemList.Count - 1)
                    {
                        goodsItemSimple.textOptional.gameObject.SetActive(true);
                        goodsItemSimple.textOptional.text = Util.Helper.GetLanguage(70000038);
                    }
                    else
                    {
                        goodsItemSimple.textOptional.gameObject.SetActive(itemList[i].m_type == (int)Item_MainType.SELECTBOX);
                        goodsItemSimple.textOptional.text = Util.Helper.GetLanguage(60001280);
                    }
                    
                }
            }

            // Children left over from a longer earlier list are hidden rather than destroyed.
            for (int i = itemList.Count; i < horLayoutItem.childCount; i++)
            {
                horLayoutItem.GetChild(i).gameObject.SetActive(false);
            }
            
            HorizontalLayoutGroup layoutGroup = horLayoutItem.GetComponent<HorizontalLayoutGroup>();
            // Switching the layout group off and on makes it mark itself for rebuild, so the row
            // repositions after cells were shown or hidden.
            layoutGroup.enabled = false;
            layoutGroup.enabled = true;
        }

        public void OnClickBuy()
        {
            // Nothing is sent until a toggle has selected an entry through UpdateReward.
            if (selectActivityDetail != null)
            {
                FestivalPackageBuyRequest re = new FestivalPackageBuyRequest();
                re.modelId = selectActivityDetail.modelID;
                Util.Network.TCPConnection.Instance.Send(re.msgID, re);
            }
        }
    }
}
