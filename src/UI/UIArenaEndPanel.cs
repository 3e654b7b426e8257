/*
 * Shows the result of one arena challenge and counts down to leaving the battle. PreShow takes the
 * result response as its first argument and an optional flag as its second. It creates a fresh
 * timer and fills in the win or lose view and the reward icons. Update then refreshes the
 * countdown every frame. Once the battle manager's result time has passed, it hides the panel,
 * first sending a leave request unless the flag was set. The close button only hides the panel,
 * while OnClickLeave also asks to leave.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class UIArenaEndPanel : UIBase
    {
        [SerializeField]
        private Button buttonClose;
        [SerializeField]
        private Transform rewardTran;
        [SerializeField]
        private Text textRank;//名次
        [SerializeField]
        private Text textLeave;//剩余时间
        [SerializeField]
        private GameObject victory;//胜利
        [SerializeField]
        private GameObject failure;//失败
        private int myRank; //我的排名
        /// <summary>
        /// Recreated in PreShow, so the countdown in Update measures time since this panel was last
        /// shown.
        /// </summary>
        private FloatTimeCounter resultCounter;
        private bool isAutoLeave = false;//如果是系统自动传送回来的，之后不在发送请求
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            resultCounter = new FloatTimeCounter();
            // When there is no second argument the flag is reset to false, so a value from an
            // earlier showing does not carry over.
            if (_args.Length >= 2)
            {
                isAutoLeave = (bool)_args[1];
            }
            else
            {
                isAutoLeave = false;
            }

            if (_args.Length >= 1)
            {
                ArenaOneResultResponse response = _args[0] as ArenaOneResultResponse;
                this.ShowRewardList(response);
            }
        }

        private void Update()
        {
            if (resultCounter.GetPassTime() < BattleManager.instance.GetResultTime())
            {
                // Remaining seconds are the result time minus the elapsed time truncated to whole
                // seconds. With a result time of 10 and 3.6 seconds passed, (int)3.6 is 3, so 7 is
                // shown.
                textLeave.text = string.Format(Util.Helper.GetLanguage(50010162) + "({0}) ", BattleManager.instance.GetResultTime() - (int)resultCounter.GetPassTime());
            }
            else if (!isAutoLeave)
            {
                // The countdown has run out without the auto-leave flag, so this panel sends the
                // leave request itself before closing.
                BattleManager.instance.ReqLeaveBattleField();
                HideSelf();
            }
            else
            {
                HideSelf();
            }
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
        }

        /// <summary>
        /// 展示随机物品
        /// </summary>
        private void ShowRewardList(ArenaOneResultResponse msg)
        {
            string rewardStr = string.Empty;
            if (msg.victory)
            {
                // Only the first award row of the matching type is used; an empty list leaves the
                // reward string empty and every reward slot hidden.
                List<Arena_awardDef> awardDefs = ArenaManager.Instance.GetArenaRewardByType(Arena_Reward_Type.Chanllenge_Win);
                if (awardDefs.Count > 0)
                {
                    rewardStr = awardDefs[0].m_award;
                }
                victory.SetActive(true);
                failure.SetActive(false);
                textRank.text = string.Format(Helper.GetLanguage(50010161), msg.rank);
            }
            else
            {
                List<Arena_awardDef> awardDefs = ArenaManager.Instance.GetArenaRewardByType(Arena_Reward_Type.Chanllenge_Lose);
                if (awardDefs.Count > 0)
                {
                    rewardStr = awardDefs[0].m_award;
                }
                victory.SetActive(false);
                failure.SetActive(true);
                textRank.text = Helper.GetLanguage(60000588);
            }
            SetReward(rewardStr);
        }

        public void SetReward(string rewardStr)
        {
            int index = 0;
            if (string.IsNullOrEmpty(rewardStr) == false)
            {
                // Entries are split by semicolon and then each by comma. Fields 1 to 3 go to the
                // reward item and field 0 is not read, so an entry needs at least four fields.
                string[] items = Helper.SplitConfigStringBySemicolon(rewardStr);
                foreach (string str in items)
                {
                    var item = UITools.InstantiateChild(index, rewardTran);
                    item.gameObject.SetActive(true);
                    string[] configData = Util.Helper.SplitConfigStringByComma(str);
                    //此处容错不足，仅支持单品
                    if (configData.Length == 1)
                    {
                        // A one-field entry ends the loop without advancing index, so the loop
                        // below hides the slot just activated along with all later slots.
                        break;
                    }
                    RewardItem reward = new RewardItem();
                    reward.InitItem(configData[1], configData[2], configData[3]);
                    item.GetComponent<UIItemCircle>().UpdateInfo(reward);
                    index++;
                }
            }

            // Hides every slot from the first unused index onward, so icons from an earlier,
            // longer reward list do not remain visible.
            for (int i = index; i < rewardTran.childCount; i++)
            {
                rewardTran.GetChild(i).gameObject.SetActive(false);
            }
        }

        public void OnClickLeave()
        {
            BattleManager.instance.ReqLeaveBattleField();
            HideSelf();
        }

    }
}
