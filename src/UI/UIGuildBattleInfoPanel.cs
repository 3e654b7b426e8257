/*
 * Shows the guild challenge results panel. Showing it sends a battle info request and adds a
 * handler for the response event, and hiding it removes that handler. When the response arrives,
 * the first three places get the names from the message, and a language-table placeholder is used
 * for any empty name. The schedule rows are then filled from the message. The first-round matchups
 * and the winner positions of each later round, up to the current one, are filled from
 * BattleManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using System.Collections.Generic;

using ProtoMessage;
using Game;
using Util;

namespace UI
{
    public class UIGuildBattleInfoPanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;

        [SerializeField]
        private Text textFirst;
        [SerializeField]
        private Text textSecond;
        [SerializeField]
        private Text textThird;

        [SerializeField]
        private ScrollRect listView;

        [SerializeField]
        private Text[] textSecondRounds;

        [SerializeField]
        private Text[] textThirdRounds;

        [SerializeField]
        private Text[] textFouthRounds;

        [SerializeField]
        private Text[] textFiveRounds;

        [SerializeField]
        private UIGuildBattleInfoTimeItem[] itemTimeList;

        public UIGuildBattleInfoPanel()
        {
        }

        /// <summary>
        /// The handler is added here and removed in OnHide, so responses update the panel only
        /// between showing and hiding.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params System.Object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            BattleManager.instance.ReqGuildChallengeBattleInfo();
            GameEventManager.instance.AddEvent<GuildChallengeBattleInfoResponse>(Game.GameEventEnum.Update_GuildChallengeBattleInfo, UpdateGuildChallengeBattleInfo);
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
        }

        public override void OnShow(UIBase _pre_ui, params System.Object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            GameEventManager.instance.RemoveEvent<GuildChallengeBattleInfoResponse>(Game.GameEventEnum.Update_GuildChallengeBattleInfo, UpdateGuildChallengeBattleInfo);
        }

        /// <summary>
        /// Each of the three places falls back to the same language entry when its name is null or
        /// empty.
        /// </summary>
        private void UpdateGuildChallengeBattleInfo(GuildChallengeBattleInfoResponse msg)
        {
            if (!string.IsNullOrEmpty(msg.championName))
            {
                textFirst.text = msg.championName;
            }
            else
            {
                textFirst.text = Helper.GetLanguage(50010203);
            }

            if (!string.IsNullOrEmpty(msg.runnerUpName))
            {
                textSecond.text = msg.runnerUpName;
            }
            else
            {
                textSecond.text = Helper.GetLanguage(50010203);
            }

            if (!string.IsNullOrEmpty(msg.secondRunnerUpName))
            {
                textThird.text = msg.secondRunnerUpName;
            }
            else
            {
                textThird.text = Helper.GetLanguage(50010203);
            }
            ShowList(msg);
        }

        private void ShowList(GuildChallengeBattleInfoResponse msg)
        {
            int num = 0;
            // Schedule rows are filled only when the entry count is between 1 and the number of
            // time items; otherwise the rows keep whatever they showed before. Example: 3 entries
            // and 5 items update items 0 to 2 and hide items 3 and 4.
            if (msg.challengeBattleTimeInfo.Count <= itemTimeList.Length && msg.challengeBattleTimeInfo.Count > 0)
            {
                for (int n = 0; n < msg.challengeBattleTimeInfo.Count; n++)
                {
                    itemTimeList[n].UpdateItem(msg.challengeBattleTimeInfo[n]);
                }
                for (int i = msg.challengeBattleTimeInfo.Count; i < itemTimeList.Length; i++)
                {
                    itemTimeList[i].gameObject.SetActive(false);
                }
            }

            // First-round items come from a child named "Items" under the scroll content. Each
            // item is reset with Init before the round-one entries are written to them in order.
            Transform trans = listView.content.Find("Items");
            UIGuildBattleInfoItem[] items = trans.GetComponentsInChildren<UIGuildBattleInfoItem>();

            foreach (var va in items)
            {
                va.Init();
            }

            // Entry jjj of round one goes to item jjj.
            for (int jjj = 0; jjj < BattleManager.Instance.GetCurRoundChallengeInfo(1).Count; jjj++)
            {
                items[jjj].UpdateItem(BattleManager.Instance.GetCurRoundChallengeInfo(1)[jjj]);
            }

            // Rounds 2 to 5 are filled cumulatively. With curRound 3, rounds 2 and 3 are set, and
            // the round 4 and 5 text arrays are left as they were.
            if (BattleManager.instance.curRound >= 2)
            {
                SetRound(2, textSecondRounds);
            }
            if(BattleManager.instance.curRound >= 3)
            {
                SetRound(3, textThirdRounds);
            }
            if (BattleManager.instance.curRound >= 4)
            {
                SetRound(4, textFouthRounds);
            }
            if (BattleManager.instance.curRound >= 5)
            {
                SetRound(5, textFiveRounds);
            }
             
        }

        /// <summary>
        /// Writes the position index of each winner id for the round into the texts in list order,
        /// then clears the remaining slots. If there are more winners than texts, nothing is
        /// written. Example: 2 winners and 4 texts put positions in texts 0 and 1 and empty texts 2
        /// and 3.
        /// </summary>
        private void SetRound(int round, Text[] texts)
        {
            List<long> winnerIds = BattleManager.instance.GetWinnerIds(round);
            int n = 0;
            if(texts.Length >= winnerIds.Count)
            {
                foreach(var a in winnerIds)
                {
                    texts[n].text = BattleManager.instance.GetPosIndexByID(a).ToString();
                    n++;
                }
                for(int j = n; j < texts.Length; j++)
                {
                    texts[j].text = string.Empty;
                }
            }
        }
    }
}
