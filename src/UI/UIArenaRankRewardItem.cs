/*
 * One row of an arena rank-reward list. The first UpdateItem call finds the child widgets and
 * subscribes to award-claim responses. Each UpdateItem writes the rank text, the reward icons and
 * a claim button whose label and sprite follow the state ArenaManager reports for the config id. A
 * claim response carrying the same config id turns the button grey. Clicking the button sends a
 * claim request for that id.
 */
using ProtoMessage;
using Game;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;
namespace UI
{
    public class UIArenaRankRewardItem:MonoBehaviour
    {
        Transform rewardTran;
        private Text textBtn;
        private Text textRank;
        private Image btnState;
        private Image iconRank;

        private int curState;
        /// <summary>
        /// Id of the config last shown. UpdateGetAward compares incoming responses against it.
        /// </summary>
        private int configid;
        private bool bInit;
        void Init()
        {
            textRank = UITools.RecursionSearch(transform,"TextRank").GetComponent<Text>();
            rewardTran = UITools.RecursionSearch(transform, "RewardItems");
            btnState = UITools.RecursionSearch(transform, "BtnRecieve").GetComponent<Image>();
            textBtn = UITools.RecursionSearch(btnState.transform, "Text").GetComponent<Text>();
            iconRank = UITools.RecursionSearch(transform, "IconRank").GetComponent<Image>();

            // Because Init runs only once per instance, each item subscribes a single time.
            SingleInstance<GameEventManager>.instance.AddEvent<BattleIntegralAwardGetResponse>(GameEventEnum.Update_BattleIntegralAwardGet, UpdateGetAward);
        }

        void UpdateGetAward(BattleIntegralAwardGetResponse msg)
        {
            // Every item receives every claim response, and only the row whose configid matches
            // reacts.
            if (msg.configId == configid)
            {
                textBtn.text = Helper.GetLanguage(50010069);
                // Switches to the same label and grey sprite as the CantReceive case in
                // UpdateItem.
                curState = (int)ReciveBtnState.CantReceive;// 2;
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("anniu01_hui", (sprite) =>
               {
                   btnState.sprite = sprite;
               },true);
               
            }
        }
        public void UpdateItem(Arena_awardDef def,int index)
        {
            // bInit is set after the check, so Init and its event subscription happen only on the
            // first call.
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            configid = def.m_id;
            curState = BaseManager<ArenaManager>.Instance.GetRewardState(def.m_id);
            gameObject.name = string.Format("Item_{0}", configid);
            // A single-rank config such as 1 to 1 uses the one-number template. A range such as 4
            // to 10 uses the two-number template.
            if (def.m_rank_start==def.m_rank_end)
            {
                textRank.text = string.Format(Helper.GetLanguage(50010168), def.m_rank_start);
            }
            else
            {
                textRank.text = string.Format(Helper.GetLanguage(50010169), def.m_rank_start, def.m_rank_end);
            }
            SetReward(def.m_award, rewardTran);
            // CanReceive and Received both use the yellow sprite and differ only in their label. A
            // state outside the three cases leaves the button unchanged.
            switch (curState)
            {
                case (int)ReciveBtnState.CanReceive:
                    textBtn.text = Helper.GetLanguage(50010075);
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("anniu01_huang", (sprite) =>
                    {
                        btnState.sprite = sprite;
                    },true);
                    break;
                case (int)ReciveBtnState.Received:
                    textBtn.text = Helper.GetLanguage(50010071);
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("anniu01_huang", (sprite) =>
                    {
                        btnState.sprite = sprite;
                    },true);
                    break;
                case (int)ReciveBtnState.CantReceive:
                    textBtn.text = Helper.GetLanguage(50010069);
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("anniu01_hui", (sprite) =>
                    {
                        btnState.sprite = sprite;
                    },true);
                    break;
            }

            // index is the 1-based row position passed by the panel, so only the first three rows
            // show the rank icon.
            if (index<=3)
            {
                iconRank.gameObject.SetActive(true);
            }
            else
            {
                iconRank.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Entries are separated by semicolons and fields by commas. Fields 1 to 3 of each entry go
        /// to RewardItem.InitItem, and field 0 is not read, so "a,b,c,d;e,f,g,h" yields two icons.
        /// A one-field entry stops parsing, and its already activated item is hidden by the loop
        /// below because i was not advanced. For a null or empty string, the children are left as
        /// they were.
        /// </summary>
        public void SetReward(string rewardStr, Transform tran)
        {
            int i = 0;
            if (!string.IsNullOrEmpty(rewardStr))
            {
                string[] split = Helper.SplitConfigStringBySemicolon(rewardStr);
                foreach (var str in split)
                {
                    var item = UITools.InstantiateChild(i, tran);
                    item.gameObject.SetActive(true);
                    string[] array = Helper.SplitConfigStringByComma(str);
                    if (array.Length==1)
                    {
                        break;
                    }
                    RewardItem data = new RewardItem();
                    data.InitItem(array[1],array[2],array[3]);
                    item.GetComponent<UIItemCircle>().UpdateInfo(data);
                    i++;
                }
                for (int j = i; j < tran.childCount; j++)
                {
                    tran.GetChild(j).gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The request is sent whatever curState holds.
        /// </summary>
        public void OnClickRecieve()
        {
            BaseManager<ArenaManager>.Instance.ReqArenaOneGetCarerrAward(configid);
        }
    }
}
