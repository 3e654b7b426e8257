/*
 * Shows the worship welfare rewards as one item row per reward and closes the panel once the
 * reward list is empty. OnShow subscribes UpdateUI to the WorshipUpdate event and draws once right
 * away. OnHide removes that subscription, so the panel only redraws while it is shown.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class UIWorshipWelfarePanel: UIBase
    {

        public ScrollRect scrollRectItems;

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            GameEventManager.instance.AddEvent(GameEventEnum.WorshipUpdate, UpdateUI);
            UpdateUI();
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            GameEventManager.instance.RemoveEvent(GameEventEnum.WorshipUpdate, UpdateUI);
        }

        public void OnClickGetAll()
        {
            WorshipManager.instance.RequestWorshipCollectionWelfare();
        }
        private void UpdateUI()
        {
            WorshipInActionResponse rewardData = WorshipManager.instance.response;
            if (rewardData == null)
            {
                return;
            }

            // An empty reward list closes the panel instead of leaving an empty grid on screen.
            if (rewardData.welfareRewardList.Count == 0)
            {
                HideSelf();
                return;
            }

            for (int i = 0; i < rewardData.welfareRewardList.Count; i++)
            {
                // Child i under the content is fetched or created by UITools, so repeated updates
                // reuse the same rows rather than stacking new ones.
                Transform itemTs = UITools.InstantiateChild(i, scrollRectItems.content);
                itemTs.gameObject.SetActive(true);
                UIWorshipWelfareItemPanel item = itemTs.GetComponent<UIWorshipWelfareItemPanel>();
                item.UpdateUI(rewardData.welfareRewardList[i]);
            }

            // 隐藏多余
            for (int i = rewardData.welfareRewardList.Count; i < scrollRectItems.content.childCount; i++)
            {
                scrollRectItems.content.GetChild(i).gameObject.SetActive(false);
            }
            // 排序刷新
            GridLayoutGroup layout = scrollRectItems.content.GetComponent<GridLayoutGroup>();
            // Turning the grid layout off and on again makes it lay out the changed set of active
            // children straight away.
            layout.enabled = false;
            layout.enabled = true;
        }
    }
}
