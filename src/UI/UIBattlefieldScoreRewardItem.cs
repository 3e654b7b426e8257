/*
 * Displays one score-reward tier and its claim button. UpdateItem looks up the tier by config id,
 * lays out its reward items, and sets the button text and sprite from the server status 0, 1 or 2.
 * Clicking sends a claim request. The reply arrives through the shared event, and UpdateGetAward
 * switches only the row whose id matches to state 2. The subscription made in Init lasts until the
 * row is destroyed.
 */
using UnityEngine.UI;
using UnityEngine;
using UIFrameWork;
using Util.Resources;
using Util.SingleInstance;
using ProtoMessage;
using Game;
using Util;

namespace UI
{
    public class UIBattlefieldScoreRewardItem : MonoBehaviour
    {
        private Transform rewardTran; 

        private Text textBtn;
        private Text textScore;
        private Image btnState;

        /// <summary>
        /// Holds the button state: 0 and 1 share a sprite but show different texts, and 2 uses the
        /// other sprite; 2 is also the value that a matching claim response sets.
        /// </summary>
        private int curState = 0;

        private int configid;

        private bool bInit = false;

        private void Init()
        {
            textBtn = UITools.RecursionSearch(transform, "Text").GetComponent<Text>();
            textScore = UITools.RecursionSearch(transform, "TextScore").GetComponent<Text>();

            rewardTran = UITools.RecursionSearch(transform, "RewardItems");

            btnState = UITools.RecursionSearch(transform, "BtnRecieve").GetComponent<Image>();

            // Subscribes once per row in Init; every row receives every claim response and filters
            // by its own config id. OnDestroy removes it.
            SingleInstance<GameEventManager>.instance.AddEvent<ProtoMessage.BattleIntegralAwardGetResponse>(GameEventEnum.Update_BattleIntegralAwardGet, new System.Action<BattleIntegralAwardGetResponse>(UpdateGetAward));
        }

        private void OnDestroy()
        {
            // Removes the handler added in Init. A new delegate for the same instance method
            // compares equal under delegate equality, so it matches the one that was added.
            SingleInstance<GameEventManager>.instance.RemoveEvent<ProtoMessage.BattleIntegralAwardGetResponse>(GameEventEnum.Update_BattleIntegralAwardGet, new System.Action<BattleIntegralAwardGetResponse>(UpdateGetAward));
        }

        private void UpdateGetAward(BattleIntegralAwardGetResponse msg)
        {
            // Every row receives every claim response, so this id check limits the change to the
            // claimed tier.
            if (msg.configId == configid)
            {
                textBtn.text = Helper.GetLanguage(50010069);
                curState = 2;
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("anniu01_hui", (sprite) =>
                {
                    btnState.sprite = sprite;
                }, true);
            }
        }

        public void UpdateItem(IntegralAwardInfo info)
        {
            if(!bInit)
            {
                Init();
            }
            bInit = true;
            configid = info.configId;
            curState = info.status;
            name = string.Format("Item_{0}", configid);
            Battle_integral_awardDef def = SingleInstance<Battle_integral_awardDefManager>.instance.GetDataByID(info.configId);
            // The rewards come from the config record, not from the message; only the id and
            // status are taken from info.
            SetReward(def.m_award, rewardTran);
            // Shows the tier's required score with a localized suffix appended, e.g. 500 followed
            // by the text of 50010194.
            textScore.text = def.m_integral + Helper.GetLanguage(50010194);

            // A status other than 0, 1 or 2 leaves the button text and sprite from this row's
            // previous use.
            switch (curState)
            {
                case 0:
                    textBtn.text = Helper.GetLanguage(50010075);
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("anniu01_huang", (sprite) =>
                    {
                        btnState.sprite = sprite;
                    }, true);
                    break;
                case 1:
                    textBtn.text = Helper.GetLanguage(50010071);
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("anniu01_huang", (sprite) =>
                    {
                        btnState.sprite = sprite;
                    }, true);
                    break;
                case 2:
                    textBtn.text = Helper.GetLanguage(50010069);
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset("anniu01_hui", (sprite) =>
                    {
                        btnState.sprite = sprite;
                    }, true);
                    break;
            }
        }

        public void SetReward(string rewardStr, Transform tran)
        {
            int visibleItemNum = 0;
            if (!string.IsNullOrEmpty(rewardStr))
            {
                // The reward string holds semicolon-separated entries of comma-separated fields.
                // Fields 1 to 3 feed RewardItem and field 0 is not read, so each entry needs at
                // least four fields.
                string[] itemArr = Helper.SplitConfigStringBySemicolon(rewardStr);
                for (int i = 0; i < itemArr.Length; i++)
                {
                    var trs = UITools.InstantiateChild(visibleItemNum, tran, true);
                    trs.gameObject.SetActive(true);
                    string[] item_id_num = Helper.SplitConfigStringByComma(itemArr[i]);
                    // A single-field entry ends the loop. Its row was already activated, but
                    // visibleItemNum was not advanced, so the hiding loop below hides that row
                    // again.
                    if (item_id_num.Length == 1)
                    {
                        break;
                    }
                    RewardItem itemp;
                    itemp = new RewardItem();
                    itemp.InitItem(item_id_num[1], item_id_num[2], item_id_num[3]);
                    trs.GetComponent<UIItemCircle>().UpdateInfo(itemp);
                    visibleItemNum++;
                }
                // Rows beyond the filled count are hidden rather than destroyed. With a null or
                // empty string none of this runs, and the earlier rows stay as they were.
                int listChildCnt = tran.childCount;
                for (int i = visibleItemNum; i < listChildCnt; i++)
                {
                    tran.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        public void OnClickRecieve()
        {
            // Sent whatever curState is; the row changes only when the matching response event
            // arrives.
            BaseManager<BattleManager>.instance.ReqBattleIntegralAwardGet(configid);
        }
    }
}
