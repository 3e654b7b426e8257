/*
 * Shows flag battle statistics for two teams. PreShow requests them from BattleManager and
 * subscribes UpdateFlagBattleStatistics. That handler sends each team's player list to the left or
 * right ScrollRect found in OnLoaded. ShowList then fills one UIFlagBattleReportItem row per
 * player. OnHide removes the subscription.
 */
using System.Collections.Generic;
using DG.Tweening;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Debug = UnityEngine.Debug;
using Text = UnityEngine.UI.Text;

namespace UI
{
    /// <summary>
    /// Row for one player. Its Text fields are looked up by child name on the first UpdateItem.
    /// </summary>
    public class UIFlagBattleReportItem : MonoBehaviour
    {
        private Text textName;
        private Text textScore;
        private Text textKill;
        private Text textSave;
        private Text textRating;
        private bool bInit;

        private void Init()
        {
            textName = UITools.RecursionSearch(transform, "TextPlayerName").GetComponent<Text>();
            textScore = UITools.RecursionSearch(transform, "TextScore").GetComponent<Text>();
            textKill = UITools.RecursionSearch(transform, "TextKill").GetComponent<Text>();
            textSave = UITools.RecursionSearch(transform, "TextSave").GetComponent<Text>();
            textRating = UITools.RecursionSearch(transform, "TextRating").GetComponent<Text>();
        }

        public void UpdateItem(ProtoMessage.FlagBattlePlayerInfo record)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            // The total is the sum of the three integrals: kills 3, protect 2 and rob 5 show 10.
            // The save text shows the protect integral and the rating text shows the rob integral.
            this.textScore.text = (record.killIntegral + record.protectFlagIntegral + record.robFlagIntegral).ToString();
            this.textName.text = record.playerName;
            this.textKill.text = record.killIntegral.ToString();
            this.textSave.text = record.protectFlagIntegral.ToString();
            this.textRating.text = record.robFlagIntegral.ToString();
        }
    }

    public class UIFlagBattleReportPanel : UIBase
    {
        [SerializeField]
        private Button buttonClose = null;
        /// <summary>
        /// Both ScrollRects are found by name in OnLoaded, not set in the inspector.
        /// </summary>
        private ScrollRect leftScrollRect = null;
        private ScrollRect rightScrollRect = null;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            BaseManager<BattleManager>.Instance.ReqFlagBattleStatistics();
            GameEventManager.instance.AddEvent<ProtoMessage.FlagBattleStatisticsResponse>(GameEventEnum.Update_FlagBattleStatistics, UpdateFlagBattleStatistics);
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
            leftScrollRect = UITools.RecursionSearch(transform, "LeftScrollView").GetComponent<ScrollRect>();
            rightScrollRect = UITools.RecursionSearch(transform, "RightScrollView").GetComponent<ScrollRect>();
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            GameEventManager.instance.RemoveEvent<ProtoMessage.FlagBattleStatisticsResponse>(GameEventEnum.Update_FlagBattleStatistics, UpdateFlagBattleStatistics);
        }

        /// <summary>
        /// Team side 2 fills the left list and every other side fills the right one. If two teams
        /// share a side, the later one overwrites the earlier.
        /// </summary>
        private void UpdateFlagBattleStatistics(ProtoMessage.FlagBattleStatisticsResponse msg)
        {
            foreach (var item in msg.flagTeamInfo)
            {
                if (item.teamSide == 2)
                {
                    ShowList(item.statistics, leftScrollRect);
                }
                else
                {
                    ShowList(item.statistics, rightScrollRect);
                }
            }

        }

        /// <summary>
        /// Rows are reused by index, and children past the last player are hidden. Content height
        /// is 52 per player, so 10 players give 520. The LayoutGroup is then toggled so it lays the
        /// rows out again.
        /// </summary>
        private void ShowList(List<ProtoMessage.FlagBattlePlayerInfo> list, ScrollRect listView)
        {
            int index = 0;
            foreach (var info in list)
            {
                Transform tran = UITools.InstantiateChild(index, listView.content, true);
                tran.gameObject.SetActive(true);
                tran.GetComponent<UIFlagBattleReportItem>().UpdateItem(info);
                index++;
            }
            for (int i = index; i < listView.content.childCount; i++)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }
            listView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 52 * (list.Count));
            var tmp = listView.content.GetComponent<LayoutGroup>();
            tmp.enabled = false;
            tmp.enabled = true;
        }
    }
}
