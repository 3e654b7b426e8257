/*
 * Shows the daily and lifetime arena rank-reward lists. OnShow subscribes to
 * Update_ArenaOneCarerrRank and then requests the rank data, and OnHide removes the subscription.
 * When the event fires, both lists are rebuilt from the ArenaManager reward configs of each type,
 * one UIArenaRankRewardItem per config.
 */
using ProtoMessage;
using System;
using System.Collections.Generic;
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
namespace UI
{
    public class UIArenaRankRewardPanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;
        [SerializeField]
        private ScrollRect everyDayScrollRect;
        [SerializeField]
        private ScrollRect lifeScrollRect;
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
        }
        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // The subscription is added before the request so the resulting event is caught.
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Update_ArenaOneCarerrRank, UpdateArenaOneCarerrRank);
            BaseManager<ArenaManager>.Instance.ReqArenaOneCarerrRank();
        }
        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Update_ArenaOneCarerrRank, UpdateArenaOneCarerrRank);
        }

        private void UpdateArenaOneCarerrRank()
        {
            ShowEveryDayReward();
            ShowLifeReward();
        }

        /// <summary>
        /// Each row gets its 1-based position, which UIArenaRankRewardItem uses to show rank icons
        /// on rows 1 to 3. Rows past the list are hidden. The content height is 112 per config, so
        /// 5 configs give 560. The grid is then turned off and on to lay out again.
        /// </summary>
        private void ShowEveryDayReward()
        {
            List<Arena_awardDef> list = BaseManager<ArenaManager>.instance.GetArenaRewardByType(Arena_Reward_Type.EveryDay);
            int i = 0;
            foreach (var data in list)
            {
                var item = UITools.InstantiateChild(i, everyDayScrollRect.content);
                item.gameObject.SetActive(true);
                
                item.GetComponent<UIArenaRankRewardItem>().UpdateItem(data,i+1);
                i++;
            }
            for (int j = i; j < everyDayScrollRect.content.childCount; j++)
            {
                everyDayScrollRect.content.GetChild(j).gameObject.SetActive(false);
            }
            everyDayScrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 112 * (list.Count));
            var grouplayout = everyDayScrollRect.content.GetComponent<GridLayoutGroup>();
            grouplayout.enabled = false;
            grouplayout.enabled = true;
        }

        /// <summary>
        /// Same steps as ShowEveryDayReward, applied to the Life configs and the lifetime scroll
        /// view.
        /// </summary>
        private void ShowLifeReward()
        {
            List<Arena_awardDef> list = BaseManager<ArenaManager>.instance.GetArenaRewardByType(Arena_Reward_Type.Life);
            int i = 0;
            foreach (var data in list)
            {
                var item = UITools.InstantiateChild(i, lifeScrollRect.content);
                item.gameObject.SetActive(true);
                item.GetComponent<UIArenaRankRewardItem>().UpdateItem(data,i + 1);
                i++;
            }
            for (int j = i; j < lifeScrollRect.content.childCount; j++)
            {
                lifeScrollRect.content.GetChild(j).gameObject.SetActive(false);
            }
            lifeScrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 112 * (list.Count));
            var grouplayout = lifeScrollRect.content.GetComponent<GridLayoutGroup>();
            grouplayout.enabled = false;
            grouplayout.enabled = true;
        }
    }
}
