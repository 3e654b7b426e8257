/*
 * Shows a live two-team score board for a guild challenge. PreShow sends one result request at
 * once and starts a coroutine that repeats the request every second. It also subscribes to
 * Update_GuildChallengeResult, whose handler fills each team's header and rebuilds that team's
 * list through ShowList. OnHide unsubscribes and stops the polling. The handler uses fields cached
 * in OnLoaded, so responses must not arrive before that has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using ProtoMessage;
using Util;
using Util.Resources;
using Util.SingleInstance;
namespace UI
{
    public class UIGuildBattleReportPanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;
        private Button btnReplace;


        ScrollRect leftScrollRect;
		ScrollRect rightScrollRect;
        Text textPlayerName;
        Text textPlayerScore;
        Text textEnemyName;
        Text textEnemyScore;


        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);

            BattleManager.Instance.ReqGuildChallengeResult();
			// Any earlier polling coroutine is stopped before a new one starts, so reopening the
			// panel never leaves two pollers running.
			StopAllCoroutines();
			StartCoroutine(this.WaitForReqGuildChallengeResult());
            // This subscription is paired with the RemoveEvent in OnHide. Without that pairing, a
            // closed panel would keep receiving updates.
            SingleInstance<GameEventManager>.instance.AddEvent<GuildChallengeResultResponse>(GameEventEnum.Update_GuildChallengeResult, UpdateGuildChallengeResult);
        }


        public override void OnLoaded()
        {

            buttonClose.onClick.AddListener(HideSelf);

            leftScrollRect = UITools.RecursionSearch(transform, "LeftScrollView").GetComponent<ScrollRect>();
            rightScrollRect = UITools.RecursionSearch(transform, "RightScrollView").GetComponent<ScrollRect>();
            textPlayerName = UITools.RecursionSearch(transform, "TextName").GetComponent<Text>();
            textPlayerScore = UITools.RecursionSearch(transform, "TextScore").GetComponent<Text>();
            textEnemyName = UITools.RecursionSearch(transform, "TextEnemyName").GetComponent<Text>();
            textEnemyScore = UITools.RecursionSearch(transform, "TextEnemyScore").GetComponent<Text>();

        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            SingleInstance<GameEventManager>.instance.RemoveEvent<GuildChallengeResultResponse>(GameEventEnum.Update_GuildChallengeResult, UpdateGuildChallengeResult);
			// Stopping the coroutines here ends the once-per-second requests that PreShow started.
			StopAllCoroutines();
        }

		/// <summary>
		/// The loop has no exit of its own; it runs until a StopAllCoroutines call or deactivation
		/// of the panel halts it.
		/// </summary>
		public IEnumerator WaitForReqGuildChallengeResult()
		{
			while(true)
			{
				yield return new WaitForSeconds(1);
				BattleManager.instance.ReqGuildChallengeResult();
			}
		}

        private void UpdateGuildChallengeResult(GuildChallengeResultResponse msg)
        {
			// The team whose side is 2 fills the left header and list, and every other side value
			// fills the right one. If two teams both have a non-2 side, the later team overwrites
			// the right column.
			foreach(ChallengeTeamInfo info in msg.challengeTeamInfo){
				//左边是我方（红方）
		        if (info.teamSide == 2)
		        {
		            textPlayerName.text = info.name;
                    // The score text is the localized label, a full-width colon, and then the
                    // team's kill integral.
                    textPlayerScore.text = Helper.GetLanguage(50010194) + "：" + info.killIntegral.ToString();
		            ShowList(info.guildChallengePlayerInfo, leftScrollRect,info.teamSide);
		        }
		        //右边是敌方（蓝方）
		        else
		        {
		            textEnemyName.text = info.name;
                    textEnemyScore.text = Helper.GetLanguage(50010194) + "：" + info.killIntegral.ToString();
		            ShowList(info.guildChallengePlayerInfo, rightScrollRect, info.teamSide);
		        }
			}

        }
        /// <summary>
        /// Rows are reused by index through InstantiateChild, and children beyond the new count are
        /// deactivated. For example, if 5 rows were shown before and 3 now arrive, children 3 and 4
        /// are hidden. The content height is set to 42 per row, so 3 rows give 126. The teamside
        /// value is passed on so each row can pick its background.
        /// </summary>
        private void ShowList(List<GuildChallengePlayerInfo> list, ScrollRect listView,int teamside)
        {
            int index = 0;
            foreach (GuildChallengePlayerInfo item in list)
            {
                Transform trListItem = UITools.InstantiateChild(index, listView.content, true);
                trListItem.gameObject.SetActive(true);
                UIGuildBattleReportItem ui = trListItem.GetComponent<UIGuildBattleReportItem>();
                ui.UpdateItem(item,teamside);
                index += 1;
            }

            for (int i = index; i < listView.content.childCount; ++i)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }
            //获取真实大小应该为:y=42*list.count x=0
            listView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 42 * list.Count);
            //强制刷新
            LayoutGroup grop = listView.content.GetComponent<LayoutGroup>();
            // Turning the LayoutGroup off and on again makes it lay out the reused and hidden
            // children at once.
            grop.enabled = false;
            grop.enabled = true;
        }
    }
}
