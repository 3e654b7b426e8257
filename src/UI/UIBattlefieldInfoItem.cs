/*
 * Drives one row of a battle task list. UpdateItem takes a Battle_taskDef id, stores its m_id,
 * renders the condition text and score target, lays out the reward icons, and labels the button
 * from curState. UpdateBattleIntegralAwardGet marks the row claimed when a response carries the
 * same config id. OnClickRecieve sends the accept request for the stored id, so UpdateItem must
 * run before either of them has a meaningful id to work with.
 */
using Util;
using Util.Resources;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Game;
using ProtoMessage;

namespace UI
{
    public class UIBattlefieldInfoItem : MonoBehaviour
    {
        private Transform rewardTran;
        private Text textBtn;
        private Text textDesc;
        private Text textScore;
        private int curState = 0;//0,未完成，1，已完成，可领取，2，已完成，已领取
        private int configid;
        private bool bInit = false;
        private void Init()
        {
            textBtn = UITools.RecursionSearch(transform, "Text").GetComponent<Text>();
            textDesc = UITools.RecursionSearch(transform, "TextDesc").GetComponent<Text>();
            textScore = UITools.RecursionSearch(transform, "TextScore").GetComponent<Text>();
            rewardTran = UITools.RecursionSearch(transform, "RewardItems");
        }

        /// <summary>
        /// Only the row whose stored configid matches reacts and the others ignore the response, so
        /// one message can be handed to every row.
        /// </summary>
        private void UpdateBattleIntegralAwardGet(BattleIntegralAwardGetResponse msg)
        {
            if (msg.configId == configid)
            {
                textBtn.text = Helper.GetLanguage(50010069);
                curState = 2;
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public void UpdateItem(int defid)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            Battle_taskDef def = Battle_taskDefManager.instance.GetDataByID(defid);
            configid = def.m_id;   
            SetCondition(def.m_conditions);
            SetReward(def.m_award,rewardTran);     
            // States 0 and 1 get the same label; only state 2 uses a different text. curState is
            // not reset by this method, so a state set earlier by UpdateBattleIntegralAwardGet
            // persists across later calls.
            switch (curState)
            {
                case 0:
                    textBtn.text = Helper.GetLanguage(50010071);
                    break;
                case 1:
                    textBtn.text = Helper.GetLanguage(50010071);
                    break;
                case 2:
                    textBtn.text = Helper.GetLanguage(50010069);
                    break;
            }
        }

        /// <summary>
        /// Expects at least three comma-separated integers: field 0 selects the description, field
        /// 2 is the target, and field 1 is not read. For "37,0,500" the description comes from
        /// 50010176 and the score text is "500" followed by the 50010180 text. Types other than 36
        /// to 39 leave both texts as they were.
        /// </summary>
        private void SetCondition(string condition)
        {
            string[] strs = condition.Split(',');
            int type = int.Parse(strs[0]);
            int score = int.Parse(strs[2]);
            switch (type)
            {
                case 36:
                    textDesc.text = Helper.GetLanguage(50010175);
                    textScore.text =  score +Helper.GetLanguage(50010179);
                    break;
                case 37:
                    textDesc.text = Helper.GetLanguage(50010176);
                    textScore.text = score + Helper.GetLanguage(50010180);
                    break;
                case 38:
                    textDesc.text = Helper.GetLanguage(50010177);                    
                    textScore.text = score + Helper.GetLanguage(50010180);                   
                    break;
                case 39:
                    textDesc.text = Helper.GetLanguage(50010178);                    
                    textScore.text = score + Helper.GetLanguage(50010181);
                    break;
            }
        }

        /// <summary>
        /// Each semicolon-separated entry is split by commas, and fields 1, 2 and 3 become the
        /// RewardItem; an entry with a single field ends the loop. Children from index i onward are
        /// then deactivated, so only as many icons as parsed entries stay shown. An empty string
        /// leaves the children untouched.
        /// </summary>
        private void SetReward(string rewardStr, Transform tran) //设置多个掉落物品
        {
            int i = 0;
            if (!string.IsNullOrEmpty(rewardStr))
            {
                string[] awards = Helper.SplitConfigStringBySemicolon(rewardStr);
                foreach (string award in awards)
                {
                    Transform item = UITools.InstantiateChild(i, tran, true);
                    item.gameObject.SetActive(true);
                    string[] itemStr = Helper.SplitConfigStringByComma(award);
                    if (itemStr.Length == 1)
                        break;
                    RewardItem reward;
                    reward = new RewardItem();
                    reward.InitItem(itemStr[1], itemStr[2], itemStr[3]);
                    item.GetComponent<UIItemCircle>().UpdateInfo(reward);

                    i++;
                }
                for (int j = i; j < tran.childCount; j++)
                {
                    tran.GetChild(j).gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// 领取
        /// </summary>
        public void OnClickRecieve()
        {
            // Uses the configid cached by the last UpdateItem call.
            BattleManager.instance.ReqDestinyBattleTaskAccept(configid);
        }


    }
}
