/*
 * Shows one battlefield task row with a description and target built from the task's condition
 * string, its reward items and a button. UpdateItem reads the task config by id and fills the row.
 * Clicking sends an accept request for that id and stores the row's sibling position on
 * BattleManager. curState starts at 0, and only UpdateBattleIntegralAwardGet changes it, to 2,
 * when a response names this task's id.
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
    public class UIBattlefieldTaskItem : MonoBehaviour
    {
        private Transform rewardTran;
        private Text textBtn;
        private Text textDesc;
        private Text textScore;

        private int curState = 0;

        private int configid = 0;

        private bool bInit = false;
        private void Init()
        {
            //Text(文本)
            textBtn = UITools.RecursionSearch(transform, "Text").GetComponent<Text>();
            textDesc = UITools.RecursionSearch(transform, "TextDesc").GetComponent<Text>();
            textScore = UITools.RecursionSearch(transform, "TextScore").GetComponent<Text>();

            rewardTran = UITools.RecursionSearch(transform, "RewardItems");
        }

        private void UpdateBattleIntegralAwardGet(BattleIntegralAwardGetResponse msg)
        {
            // Only a response carrying this row's id changes the button text and state.
            if (msg.configId == configid)
            {
                textBtn.text = Helper.GetLanguage(50010069); ;
                curState = 2;
            }
        }

        public void UpdateItem(int defid)
        {
            if(!bInit)
            {
                Init();
            }
            bInit = true;
            Battle_taskDef def = SingleInstance<Battle_taskDefManager>.instance.GetDataByID(defid);
            configid = def.m_id;
            SetCondition(def.m_conditions);
            SetReward(def.m_award, rewardTran);
            // States 0 and 1 show the same text. UpdateItem does not reset curState, so a refilled
            // row keeps the state it reached earlier.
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

        private void SetCondition(string condition)
        {
            // The condition is comma-separated: field 0 is the type, field 2 the target amount,
            // and field 1 is not read. Example: "37,0,10" shows the type-37 description and "10"
            // followed by the suffix of 50010180.
            string[] args = condition.Split(',');
            int type = int.Parse(args[0]);
            int target = int.Parse(args[2]);

            // Only types 36 to 39 set the texts; any other type leaves the previous description
            // and score.
            switch (type)
            {
                case 36:
                    textDesc.text = Helper.GetLanguage(50010175);
                    textScore.text = target + Helper.GetLanguage(50010179);
                    break;
                case 37:
                    textDesc.text = Helper.GetLanguage(50010176);
                    textScore.text = target + Helper.GetLanguage(50010180);
                    break;
                case 38:
                    textDesc.text = Helper.GetLanguage(50010177);
                    textScore.text = target + Helper.GetLanguage(50010180);
                    break;
                case 39:
                    textDesc.text = Helper.GetLanguage(50010178);
                    textScore.text = target + Helper.GetLanguage(50010181);
                    break;
            }
        }

        private void SetReward(string rewardStr, Transform tran)
        {
            int visibleItemNum = 0;
            if (!string.IsNullOrEmpty(rewardStr))
            {
                // Rewards use the same entry format as the other battlefield rows. A single-field
                // entry stops the loop and its row is hidden again below, and every other entry
                // needs at least four comma fields.
                string[] itemArr = Helper.SplitConfigStringBySemicolon(rewardStr);
                for (int i = 0; i < itemArr.Length; i++)
                {
                    var trs = UITools.InstantiateChild(visibleItemNum, tran, true);
                    trs.gameObject.SetActive(true);
                    string[] item_id_num = Helper.SplitConfigStringByComma(itemArr[i]);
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
                int listChildCnt = tran.childCount;
                for (int i = visibleItemNum; i < listChildCnt; i++)
                {
                    tran.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        public void OnClickRecieve()
        {
            BaseManager<BattleManager>.instance.ReqDestinyBattleTaskAccept(configid);
            // Records this row's position among its siblings on the manager after the request is
            // sent.
            BaseManager<BattleManager>.instance.clickTaskIndex = transform.GetSiblingIndex();
        }
    }
}
