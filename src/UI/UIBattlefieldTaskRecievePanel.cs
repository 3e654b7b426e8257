/*
 * Shows the detail of one received battlefield task. PreShow takes a ConditionInfo and an int task
 * config id and passes them to ShowTask, which fills in progress, state, condition text and reward
 * rows from Battle_taskDef. SetCondition parses the config's comma-separated condition string, and
 * SetReward parses the semicolon- and comma-separated award string. The logic matches the detail
 * view of UIBattlefieldTaskPanel, but there is no server request or event subscription.
 */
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
    public class UIBattlefieldTaskRecievePanel : UIBase
    {
        #region 组件
        /// <summary>
        /// 关闭按钮
        /// </summary>
        [SerializeField]
        private Button buttonClose = null;

        /// <summary>
        /// ScrollRect holding the task rows; ShowTask toggles it after it reorders selectedItem.
        /// </summary>
        [SerializeField]
        private ScrollRect listView = null;
        [SerializeField]
        private Transform rewardTran;
        [SerializeField]
        private Text textDesc;
        [SerializeField]
        private Text textScore;
        [SerializeField]
        private Text textProgress;
        [SerializeField]
        private Text textState;
        [SerializeField]
        private GameObject completed;
        [SerializeField]
        private GameObject progress;
        /// <summary>
        /// Row that ShowTask moves to BattleManager.clickTaskIndex.
        /// </summary>
        [SerializeField]
        private GameObject selectedItem;


        #endregion



        #region 数据

        /// <summary>
        /// Config id of the task last shown; it is written in ShowTask and not read here.
        /// </summary>
        private int configid = 0;

        #endregion

        #region 系统函数
        /// <summary>
        /// Only a call with exactly two arguments updates the view; any other count keeps what was
        /// last shown. The second argument must be a boxed int, or the cast throws.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            if (_args.Length == 2)
            {
                ProtoMessage.ConditionInfo lifeTask = _args[0] as ProtoMessage.ConditionInfo;
                int taskid = (int)_args[1];
                ShowTask(lifeTask, taskid);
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
        #endregion


        #region 战场任务
        /// <summary>
        /// If the id has no config, it logs the message key and returns, and the previous task
        /// stays on screen.
        /// </summary>
        private void ShowTask(ProtoMessage.ConditionInfo msg, int id)
        {
            Battle_taskDef task = Battle_taskDefManager.instance.GetDataByID(id);

            if (task == null)
            {
                Debug.Log("不存在战场任务id：" + msg.key);
                return;
            }
            configid = task.m_id;
            // curValue 3 and value 5 show "3/5".
            textProgress.text = msg.curValue + "/" + msg.value;
            // States 0 and 1 show the progress bar and state 2 shows the completed marker; other
            // values leave both alone. Each listed state sets the same localized label followed by
            // "(1/1)".
            switch (msg.state)
            {
                case 0:
                    progress.gameObject.SetActive(true);
                    completed.gameObject.SetActive(false);
                    textState.text = string.Format(Util.Helper.GetLanguage(50010197) + "({0}/1)", 1);
                    break;
                case 1:
                    progress.gameObject.SetActive(true);
                    completed.gameObject.SetActive(false);
                    textState.text = string.Format(Util.Helper.GetLanguage(50010197) + "({0}/1)", 1);
                    break;
                case 2:
                    progress.gameObject.SetActive(false);
                    completed.gameObject.SetActive(true);
                    textState.text = string.Format(Util.Helper.GetLanguage(50010197) + "({0}/1)", 1);
                    break;
                default:
                    break;
            }
            SetCondition(task.m_conditions);

            SetReward(task.m_award, rewardTran);

            // Turning the ScrollRect off and on after the reorder makes it refresh.
            selectedItem.transform.SetSiblingIndex(BaseManager<BattleManager>.instance.clickTaskIndex);
            listView.enabled = false;
            listView.enabled = true;
        }

        /// <summary>
        /// Field 0 is the condition type and field 2 is the displayed count; field 1 is not read.
        /// "2,0,30" shows 30 with the suffix for that type. Fewer than three fields, or a
        /// non-numeric field, throws.
        /// </summary>
        private void SetCondition(string condition)
        {
            string[] str = condition.Split(',');
            int taskstyle = int.Parse(str[0]);
            int fightvalue = int.Parse(str[2]);
            switch (taskstyle)
            {
                case (int)BattleTaskConditionType.BattleTaskType_KillPlayer:
                    textDesc.text = Helper.GetLanguage(50010175);
                    textScore.text = fightvalue + Util.Helper.GetLanguage(50010179);
                    break;
                case (int)BattleTaskConditionType.BattleTaskType_KillRobot:
                    textDesc.text = Util.Helper.GetLanguage(50010176);
                    textScore.text = fightvalue + Util.Helper.GetLanguage(50010180);
                    break;
                case (int)BattleTaskConditionType.BattleTaskType_RobFlag:
                    textDesc.text = Helper.GetLanguage(50010177);
                    textScore.text = fightvalue + Util.Helper.GetLanguage(50010180);
                    break;
                case (int)BattleTaskConditionType.BattleTaskType_ProtectFlag:
                    textDesc.text = Helper.GetLanguage(50010178);
                    textScore.text = fightvalue + Util.Helper.GetLanguage(50010181);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fields 1 to 3 of each comma-separated entry build a RewardItem. An entry with only one
        /// field ends the loop, and the row activated for it is hidden by the trailing loop. A null
        /// or empty string keeps the old rows.
        /// </summary>
        private void SetReward(string rewardStr, Transform tran)
        {
            int index = 0;
            if (!string.IsNullOrEmpty(rewardStr))
            {
                var arr = Helper.SplitConfigStringBySemicolon(rewardStr);
                foreach (var item in arr)
                {
                    Transform itemTran = UITools.InstantiateChild(index, tran, true);
                    itemTran.gameObject.SetActive(true);
                    var tmp = Helper.SplitConfigStringByComma(item);
                    if (tmp.Length == 1)
                    {
                        break;
                    }
                    RewardItem info = new RewardItem();
                    info.InitItem(tmp[1], tmp[2], tmp[3]);
                    itemTran.GetComponent<UIItemCircle>().UpdateInfo(info);
                    index++;
                }
                for (int i = index; i < tran.childCount; i++)
                {
                    tran.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        #endregion
    }
}
