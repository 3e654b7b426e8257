/*
 * Arena lobby panel. PreShow asks ArenaManager for arena info. OnShow subscribes UpdateArenaInfo
 * to Update_ArenaInfo and asks for the challenge players, and OnHide removes that subscription.
 * Each info response rewrites the remaining-challenge count and both ranks, then rebuilds the row
 * of win-count reward boxes. The public click handlers open other arena panels by name through
 * UIManager.
 */
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
namespace UI
{
    public class UIArenaPanel : UIBase
    {

        [SerializeField]
        private Text text1V1RemainCount;
        [SerializeField]
        private Text text1V1Rank;
        [SerializeField]
        private Text text1V1TopRank;
        [SerializeField]
        private GridLayoutGroup victoryLayout;
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // The info request goes out in PreShow, but the subscription is added in OnShow.
            // UpdateArenaInfo therefore only receives responses raised after OnShow has run.
            BaseManager<Game.ArenaManager>.Instance.ReqArenaInfo();
        }
        public override void OnLoaded()
        {

        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            SingleInstance<Game.GameEventManager>.instance.AddEvent<ArenaInfoResponse>(Game.GameEventEnum.Update_ArenaInfo, UpdateArenaInfo);

            BaseManager<Game.ArenaManager>.Instance.ReqArenaOneChallengePlayers();
        }

        public override void OnHide(UIBase _next_ui)
        {
            SingleInstance<Game.GameEventManager>.instance.RemoveEvent<ArenaInfoResponse>(Game.GameEventEnum.Update_ArenaInfo, UpdateArenaInfo);
        }


        private void UpdateArenaInfo(ArenaInfoResponse msg)
        {
            // Produces the localized label followed by remaining/max, for example 3/5.
            text1V1RemainCount.text = string.Format(Helper.GetLanguage(50010164)+"：{0}/{1}", msg.oneRemainCount, msg.oneMaxCount);
            text1V1TopRank.text = Helper.GetLanguage(50010165) + "："+msg.oneTopRank;
            text1V1Rank.text = Helper.GetLanguage(50010166) + "：" + msg.oneCurrentRank ;
            // i counts the box items shown. num counts boxes whose status is 1 or more.
            int i = 0;
            int num = 0;
            float x = 0;

            foreach (var data in msg.awardInfo)
            {
                // Item i under the layout is taken and activated, so the item at each index is
                // rewritten on every response.
                var item = UITools.InstantiateChild(i, victoryLayout.transform);
                item.gameObject.SetActive(true);
                SetWinRewardInfo(data.configId, data.status, item);
                i++;
                if (data.status>=1)
                {
                    num++;
                }
            }
            // Maps the count of boxes with status 1 or more to x: 1 gives 0, 2 gives 0.5, 3 gives
            // 1. Any other count leaves x at 0.
            switch (num)
            {
                case 1:
                    x = 0;
                    break;
                case 2:
                    x = 0.5f;
                    break;
                case 3:
                    x = 1.0f;
                    break;
            }
            // Children past the last used index are hidden, so leftovers from a longer earlier
            // list do not show.
            for (int j = i; j < victoryLayout.transform.childCount; j++)
            {
                victoryLayout.transform.GetChild(j).gameObject.SetActive(false);
            }
            // Each box takes 125 units of width, so 4 boxes make the layout 500 by 100.
            victoryLayout.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(125*i,100);
            // Turning the layout group off and on again makes it lay out the children at the new
            // size.
            victoryLayout.GetComponent<LayoutGroup>().enabled = false;
            victoryLayout.GetComponent<LayoutGroup>().enabled = true;
        }

        /// <summary>
        /// Fills one box from its Battle_flag_box_award config. Click listeners are cleared before
        /// one is added, so a reused item does not pile up handlers. The Recieved marker shows only
        /// for the Recieved status. The animator state is 2 for CanRecieve, 0 for NoComplete and 1
        /// for Recieved, and any other status leaves it unchanged.
        /// </summary>
        private void SetWinRewardInfo(int id,int status, Transform tf)
        {
            var def = SingleInstance<Battle_flag_box_awardDefManager>.instance.GetDataByID(id);
            tf.Find("Text").GetComponent<Text>().text = string.Format(Helper.GetLanguage(50010167), def.m_victory_count);
            int index = id;
            tf.Find("BoxIcon").GetComponent<Button>().onClick.RemoveAllListeners();
            tf.Find("BoxIcon").GetComponent<Button>().onClick.AddListener(() => { OnClickRecieveBoxReward(id); });
            var got = tf.Find("Recieved").gameObject;
            got.SetActive(status == (int)Box_State.Recieved ? true : false);
            Animator animator = UITools.RecursionSearch(tf, "BoxIcon").GetComponent<Animator>();
            if (status == (int)Box_State.CanRecieve)
            {
                animator.SetInteger("state", 2);
            }
            else if (status == (int)Box_State.NoComplete)
            {
                animator.SetInteger("state", 0);
            }
            else if (status == (int)Box_State.Recieved)
            {
                animator.SetInteger("state", 1);
            }

        }

        /// <summary>
        /// Passes the id as the single argument that UIArenaWinRewardPanel.PreShow reads as a
        /// config id.
        /// </summary>
        private void OnClickRecieveBoxReward(int id)
        {
            UIManager.Instance.ShowUI("ui_arena_win_reward_panel", id);
        }
        public void OnClickEnter1V1()
        {
            UIManager.Instance.ShowUI("ui_arena_fighter_select_panel");
        }
        public void OnClickReport()
        {
            UIManager.Instance.ShowUI("ui_arena_report_panel");
        }
        public void OnClickRankReward()
        {
            UIManager.Instance.ShowUI("ui_arena_rank_reward_panel");
        }
        public void OnClickWinReward()
        {
            // No argument is passed here, so the win reward panel's PreShow skips SetReward.
            UIManager.Instance.ShowUI("ui_arena_win_reward_panel");
        }
        public void OnClickShop()
        {
            // The shop type is passed as the panel argument.
            UIManager.Instance.ShowUI("ui_shop_panel", (int)ShopType.JjcIntegralShop);
        }
    }
}
