/*
 * Shows the rank reward table as a scrolling list, one row per entry of the
 * Tianmo_rank_awardDefManager data. The list is rebuilt every time the panel is about to show.
 * UIConquerDemonRewardItem renders one row: a rank icon, a number or a rank range, followed by
 * that entry's reward icons parsed from its award string.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Util.SingleInstance;
using ProtoMessage;
using Util;
using Game;

namespace UI
{
    public class UIConquerDemonRewardPanel : UIBase {
        [SerializeField]
        private Button buttonClose;
        /// <summary>
        /// Found by name in OnLoaded. PreShow uses it, so OnLoaded has to run first.
        /// </summary>
        private ScrollRect scrollRect;

        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            // The list is rebuilt on every show, so changes in the table data appear the next time
            // the panel opens.
            ShowList();
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
            scrollRect = UITools.RecursionSearch(transform, "ScrollView").GetComponent<ScrollRect>();
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }

        private void ShowList() {
            var data = SingleInstance<Tianmo_rank_awardDefManager>.instance.data;
            int count = 0;
            foreach (var kc in data)
            {
                var tran = UITools.InstantiateChild(count, scrollRect.content, true);
                tran.gameObject.SetActive(true);
                tran.GetComponent<UIConquerDemonRewardItem>().UpdateItem(kc.Value, count+1);
                count++;
            }

            // Children after the last filled row come from an earlier, longer list and are hidden.
            for (int i = count; i < scrollRect.content.childCount; i++)
            {
                scrollRect.content.GetChild(i).gameObject.SetActive(false);
            }

            // Each row is 90 high, so 6 table entries give a content height of 540.
            scrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, data.Count * 90);

            // Switching the layout group off and on makes Unity lay out the new rows again.
            var grid = scrollRect.content.GetComponent<GridLayoutGroup>();
            grid.enabled = false;
            grid.enabled = true;
        }
    }

    public class UIConquerDemonRewardItem : MonoBehaviour
    {
        private Transform rewardTran;
        private Text textRank;
        private Image iconRank;

        /// <summary>
        /// Makes the widget lookups in Init run only on the first UpdateItem for this row object.
        /// </summary>
        private bool bInit;

        private void Init()
        {
            textRank = UITools.RecursionSearch(transform, "TextRank").GetComponent<Text>();
            iconRank = UITools.RecursionSearch(transform, "IconRank").GetComponent<Image>();
            rewardTran = UITools.RecursionSearch(transform, "RewardItems");
        }

        public void UpdateItem(Tianmo_rank_awardDef def, int rank)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            // A single-rank entry shows an icon for row positions 1 to 3 and a number after that.
            // A range entry shows formatted start and end values instead.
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
                textRank.text = string.Format(Helper.GetLanguage(50010349), def.m_rank_start, def.m_rank_end);
            }
            ShowReward(def.m_award);
        }

        /// <summary>
        /// Splits the award on semicolons, then each entry on commas. Fields 1 to 3 build the
        /// RewardItem, so every entry needs at least four fields.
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
                    // A single-field entry ends the loop. The child it activated is not counted,
                    // so the hide loop below deactivates it.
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
                // The width counts all entries at 65 each: 4 entries give 260 by 100.
                rewardTran.GetComponent<RectTransform>().sizeDelta = new Vector2(sum.Length * 65, 100);
                var grid = rewardTran.GetComponent<GridLayoutGroup>();
                grid.enabled = false;
                grid.enabled = true;
            }
        }
    }
}
