/*
 * Builds the end-of-instance result screen from a finish response. PreShow fills three things: the
 * damage rank list, the whole rank-to-reward table, and the local player's own rank and reward
 * row. It then starts a countdown text that ticks once per second. ShowRankList records the local
 * player's position in myRank and ends by calling ShowMyReward, which reads that value. Every list
 * fills rows by passing the row index to UITools.InstantiateChild and deactivates the children
 * after the last filled row. The two helper MonoBehaviours are row scripts on those children, and
 * each looks up its own widgets once, on its first update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using ProtoMessage;
using Util.SingleInstance;
using Util;
using Game;

namespace UI
{
    public class UIConquerDemonEndPanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;
        /// <summary>
        /// These widgets are not serialized. OnLoaded finds them by child name, and PreShow uses
        /// them, so OnLoaded has to fill them first.
        /// </summary>
        private ScrollRect rankScrollRect;
        private ScrollRect rewardScrollRect;
        private Text textMyRank;
        private Transform myRewardTran;
        private Text textLeave;

        /// <summary>
        /// Holds the 1-based position of the local player in the last shown rank list. ShowMyReward
        /// reads it.
        /// </summary>
        private int myRank;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // The screen is rebuilt only when exactly one argument is passed. The `as` cast turns
            // an argument of any other type into null.
            if (_args.Length == 1)
            {
                var msg = _args[0] as ZhengTaoTianMoInstanceFinishResponse;
                ShowRankList(msg);
                ShowRewardList();
                var time = BaseManager<MapInstanceData>.instance.GetResultShowTime();
                // Each countdown tick starts a new coroutine on this component. Stopping all of
                // them cancels a chain left from an earlier show, which would otherwise keep
                // overwriting textLeave.
                StopAllCoroutines();
                StartCoroutine(CountDown(time));
            }
        }

        /// <summary>
        /// Each step writes the remaining seconds and waits one second. It then clears the text
        /// when the count has reached zero, or starts a new step with one second less. Example:
        /// duration 2 shows 2, then 1, then 0, and clears the text about three seconds after the
        /// start.
        /// </summary>
        private System.Collections.IEnumerator CountDown(int duration)
        {
            textLeave.text = string.Format(Helper.GetLanguage(50010347), duration);
            yield return new WaitForSeconds(1);
            if (duration <= 0)
            {
                StopCoroutine(CountDown(duration));
                textLeave.text = string.Empty;
            }
            else
            {
                StartCoroutine(CountDown(duration - 1));
            }
        }

        /// <summary>
        /// The names searched here have to match child names in the panel's prefab. The close
        /// button hides the panel through HideSelf.
        /// </summary>
        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
            rankScrollRect = UITools.RecursionSearch(transform, "ScrollViewRank").GetComponent<ScrollRect>();
            rewardScrollRect = UITools.RecursionSearch(transform, "ScrollViewReward").GetComponent<ScrollRect>();
            textMyRank = UITools.RecursionSearch(transform, "TextMyRank").GetComponent<Text>();
            textLeave = UITools.RecursionSearch(transform, "TextLeave").GetComponent<Text>();
            myRewardTran = UITools.RecursionSearch(transform, "MyRewardTran");
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }

        private void ShowRankList(ZhengTaoTianMoInstanceFinishResponse msg)
        {
            int count = 0;
            myRank = 0;
            // Rows follow the order of msg.rank. The displayed rank is the position count+1, not a
            // value taken from the message.
            foreach (var info in msg.rank)
            {
                var tran = UITools.InstantiateChild(count, rankScrollRect.content, true);
                tran.gameObject.SetActive(true);
                tran.GetComponent<UIConquerDemonEndRankItem>().UpdateItem(info, count + 1);
                // myRank stays 0 when the local player is not in the list; it is reset at the
                // start of each show.
                if (info.playerId == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.id)
                {
                    myRank = count + 1;
                }
                count++;
            }

            // Children past the filled rows are left over from an earlier, longer list and are
            // hidden.
            for (int i = count; i < rankScrollRect.content.childCount; i++)
            {
                rankScrollRect.content.GetChild(i).gameObject.SetActive(false);
            }

            // The content is 700 wide and each row is 75 high, so 8 entries give a height of 600
            // for the scroll view to scroll over.
            rankScrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(700, msg.rank.Count * 75);

            var grid = rewardScrollRect.content.GetComponent<GridLayoutGroup>();
            grid.enabled = false;
            grid.enabled = true;

            // This call has to come after the loop, because ShowMyReward reads the myRank it sets.
            ShowMyReward();
        }

        private void ShowRewardList()
        {
            // Rows follow the manager's iteration order. Because the row number is only the
            // position, that order decides which rows get the top-three icon.
            var data = SingleInstance<Tianmo_rank_awardDefManager>.instance.data;
            int count = 0;
            foreach (var kc in data)
            {
                var tran = UITools.InstantiateChild(count, rewardScrollRect.content, true);
                tran.gameObject.SetActive(true);
                tran.GetComponent<UIConquerDemonEndRewardItem>().UpdateItem(kc.Value, count + 1);
                count++;
            }

            for (int i = count; i < rewardScrollRect.content.childCount; i++)
            {
                rewardScrollRect.content.GetChild(i).gameObject.SetActive(false);
            }

            // Each row is 75 high: 5 table entries give a content height of 375.
            rewardScrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(700, data.Count * 75);

            var grid = rewardScrollRect.content.GetComponent<GridLayoutGroup>();
            grid.enabled = false;
            grid.enabled = true;
        }

        /// <summary>
        /// The reward string is split on semicolons into entries, and each entry is split on
        /// commas. Fields 1 to 3 go to RewardItem.InitItem, so an entry needs at least four fields.
        /// </summary>
        private void ShowMyReward()
        {
            textMyRank.text = string.Format(Helper.GetLanguage(50010348), myRank);
            var reward = BaseManager<MapInstanceData>.instance.GetTianMoRewardByRank(myRank);
            int count = 0;
            // When the reward string is empty, the children from an earlier show are left
            // unchanged.
            if (!string.IsNullOrEmpty(reward))
            {
                var sum = Helper.SplitConfigStringBySemicolon(reward);
                foreach (var item in sum)
                {
                    var tran = UITools.InstantiateChild(count, myRewardTran, true);
                    tran.gameObject.SetActive(true);
                    var re = Helper.SplitConfigStringByComma(item);
                    // An entry with a single field ends the loop. Its child was already activated,
                    // but count was not incremented, so the hide loop below deactivates it along
                    // with any later children.
                    if (re.Length == 1) break;
                    var r = new RewardItem();
                    r.InitItem(re[1], re[2], re[3]);
                    tran.GetComponent<UIItemCircle>().UpdateInfo(r);
                    count++;
                }
                for (int i = count; i < myRewardTran.childCount; i++)
                {
                    myRewardTran.GetChild(i).gameObject.SetActive(false);
                }
                // The width counts every entry at 65 each, including any after an early break: 3
                // entries give 195 by 100.
                myRewardTran.GetComponent<RectTransform>().sizeDelta = new Vector2(sum.Length * 65, 100);
                var grid = myRewardTran.GetComponent<GridLayoutGroup>();
                grid.enabled = false;
                grid.enabled = true;
            }
        }

        /// <summary>
        /// This only asks MapInstanceData to request leaving the instance. The panel is not hidden
        /// here.
        /// </summary>
        public void OnClickLeave()
        {
            BaseManager<MapInstanceData>.instance.ReqLeaveMapInstance();
        }
    }

    /// <summary>
    /// Fills one row of the damage rank list. UpdateItem gets the entry and its 1-based position.
    /// </summary>
    public class UIConquerDemonEndRankItem : MonoBehaviour
    {
        private Text textRank;
        private Text textName;
        private Text textHurt;
        private Text textLevel;
        private Text textFight;
        private Image iconRank;

        /// <summary>
        /// Set after the first UpdateItem so that the name lookups in Init run only once per row
        /// object.
        /// </summary>
        private bool bInit;

        private void Init()
        {
            textName = UITools.RecursionSearch(transform, "TextName").GetComponent<Text>();
            textHurt = UITools.RecursionSearch(transform, "TextHurt").GetComponent<Text>();
            textLevel = UITools.RecursionSearch(transform, "TextLevel").GetComponent<Text>();
            textFight = UITools.RecursionSearch(transform, "TextFight").GetComponent<Text>();
            textRank = UITools.RecursionSearch(transform, "TextRank").GetComponent<Text>();
            iconRank = UITools.RecursionSearch(transform, "IconRank").GetComponent<Image>();
        }

        public void UpdateItem(ZhengTaoTianMoHurtRankInfo info, int rank)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            // Positions 1 to 3 show the rank icon with empty text. From position 4 on, the number
            // is shown as text instead.
            if (rank <= 3)
            {
                iconRank.gameObject.SetActive(true);
                textRank.text = string.Empty;
            }
            else
            {
                iconRank.gameObject.SetActive(false);
                textRank.text = rank.ToString();
            }
            textName.text = info.playerName;
            textHurt.text = info.demage.ToString();
            textLevel.text = info.level.ToString();
            textFight.text = info.fight.ToString();
        }
    }

    /// <summary>
    /// Fills one row of the reward table with a rank label and the reward icons for that entry.
    /// </summary>
    public class UIConquerDemonEndRewardItem : MonoBehaviour
    {
        private Transform rewardTran;
        private Text textRank;
        private Image iconRank;

        private bool bInit;

        private void Init()
        {
            rewardTran = UITools.RecursionSearch(transform, "RewardItems");
            textRank = UITools.RecursionSearch(transform, "TextRank").GetComponent<Text>();
            iconRank = UITools.RecursionSearch(transform, "IconRank").GetComponent<Image>();
        }

        public void UpdateItem(Tianmo_rank_awardDef def, int rank)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            // An entry covering a single rank is shown like a damage row: an icon for positions up
            // to 3, a number otherwise. Here rank is the row's position, not def.m_rank_start.
            if (def.m_rank_start == def.m_rank_end)
            {
                if (rank <= 3)
                {
                    iconRank.gameObject.SetActive(true);
                    textRank.text = string.Empty;
                }
                else
                {
                    iconRank.gameObject.SetActive(false);
                    textRank.text = rank.ToString();
                }
            }
            else
            {
                iconRank.gameObject.SetActive(false);
                textRank.gameObject.SetActive(true);
                // A range entry hides the icon and formats language entry 50010349 with start and
                // end, for example 4 and 10.
                textRank.text = string.Format(Helper.GetLanguage(50010349), def.m_rank_start, def.m_rank_end);
            }
            ShowReward(def.m_award);
        }

        /// <summary>
        /// Parses the award string the same way ShowMyReward does. Each entry needs at least four
        /// comma-separated fields, and a single-field entry stops the parsing.
        /// </summary>
        private void ShowReward(string rewardStr)
        {
            int count = 0;
            if (!string.IsNullOrEmpty(rewardStr))
            {
                var sum = Helper.SplitConfigStringBySemicolon(rewardStr);
                foreach (var item in sum)
                {
                    var tran = UITools.InstantiateChild(count, rewardTran, true);
                    tran.gameObject.SetActive(true);
                    var re = Helper.SplitConfigStringByComma(item);
                    if (re.Length == 1) break;
                    var r = new RewardItem();
                    r.InitItem(re[1], re[2], re[3]);
                    tran.GetComponent<UIItemCircle>().UpdateInfo(r);
                    count++;
                }
                for (int i = count; i < rewardTran.childCount; i++)
                {
                    rewardTran.GetChild(i).gameObject.SetActive(false);
                }
                // The width is 65 per semicolon entry, so 2 entries give 130 by 100.
                rewardTran.GetComponent<RectTransform>().sizeDelta = new Vector2(sum.Length * 65, 100);
                var grid = rewardTran.GetComponent<GridLayoutGroup>();
                grid.enabled = false;
                grid.enabled = true;
            }
        }
    }
}
