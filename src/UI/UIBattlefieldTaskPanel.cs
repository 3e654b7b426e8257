/*
 * Shows battlefield tasks in one of two views, picked by how many arguments reach PreShow: a
 * horizontal list of task ids from BattleManager, or the detail of one task built from a
 * ConditionInfo and a task config id. The list view is asynchronous. PreShow sends the request and
 * subscribes UpdateDestinyBattleTaskList, that handler fills the rows through ShowList, and OnHide
 * removes the subscription. The detail view is filled at once by ShowTask, which reads
 * Battle_taskDef and passes its condition and award strings to SetCondition and SetReward. The
 * list paths raise GuideEvent through OnCenter once the frame has ended.
 */
using System.Collections.Generic;
using DG.Tweening;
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
    public class UIBattlefieldTaskPanel : UIBase
    {
        #region 组件
        /// <summary>
        /// 关闭按钮
        /// </summary>
        [SerializeField]
        private Button buttonClose = null;

        /// <summary>
        /// 未领取任务列表
        /// </summary>
        [SerializeField]
        private ScrollRect listView = null;
        /// <summary>
        /// 已领取任务列表
        /// </summary>
        [SerializeField]
        private ScrollRect listViewRecieve = null;

        /// <summary>
        /// 奖励目标transform
        /// </summary>
        [SerializeField]
        private Transform rewardTran = null;

        /// <summary>
        /// 文本描述
        /// </summary>
        [SerializeField]
        private Text textDesc = null;

        /// <summary>
        /// 文本奖励数量
        /// </summary>
        [SerializeField]
        private Text textScore = null;

        /// <summary>
        ///             任务进度
        /// </summary>
        [SerializeField]
        private Text textProgress = null;

        /// <summary>
        /// 文本状态
        /// </summary>
        [SerializeField]
        private Text textState = null;

        /// <summary>
        /// 完成
        /// </summary>
        [SerializeField]
        private GameObject completed = null;

        /// <summary>
        /// 进度条
        /// </summary>
        [SerializeField]
        private GameObject progress = null;

        /// <summary>
        /// Row in the received-task list that ShowTask moves to the sibling position
        /// BattleManager.clickTaskIndex.
        /// </summary>
        [SerializeField]
        private GameObject selectedItem = null;


        #endregion



        #region 数据

        /// <summary>
        /// Config id of the task last shown by ShowTask; it is written there and not read in this
        /// class.
        /// </summary>
        private int configid = 0;

        /// <summary>
        /// 个人任务数据
        /// </summary>
        private ProtoMessage.ConditionInfo lifeTask;


        #endregion

        #region 系统函数
        /// <summary>
        /// Both lists start hidden, and the argument count re-enables one of them. One argument
        /// requests the list from the server, and its value is not read. Two arguments are a
        /// ConditionInfo and a boxed int task id for the detail view. No arguments shows the list
        /// as it stands, with no new request. Any other count leaves both lists hidden.
        /// </summary>
        public override void PreShow(UIBase _pre_ui, params object[] _args)
        {
            base.PreShow(_pre_ui, _args);
            listView.gameObject.SetActive(false);
            listViewRecieve.gameObject.SetActive(false);
            if (_args.Length == 1)
            {
                listView.gameObject.SetActive(true);
                BaseManager<BattleManager>.instance.ReqDestinyBattleTaskList();
                // The list is filled only when this response event arrives, so the handler must be
                // registered before the reply comes.
                GameEventManager.instance.AddEvent<ProtoMessage.DestinyBattleTaskListResponse>(GameEventEnum.Update_DestinyBattleTaskList, UpdateDestinyBattleTaskList);
            }
            else if (_args.Length == 2)
            {
                listViewRecieve.gameObject.SetActive(true);
                lifeTask = _args[0] as ProtoMessage.ConditionInfo;
                int taskid = (int)_args[1];
                ShowTask(lifeTask, taskid);
            }
            else if (_args.Length == 0)
            {
                listView.gameObject.SetActive(true);
                StartCoroutine(OnCenter());
            }
        }

        public override void OnLoaded()
        {
            buttonClose.onClick.AddListener(HideSelf);
        }

        private void UpdateDestinyBattleTaskList(ProtoMessage.DestinyBattleTaskListResponse msg)
        {
            ShowList(msg);
        }
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
        }

        /// <summary>
        /// Runs on every hide, whichever view was shown. It requests battle info with argument 1
        /// and removes the list handler.
        /// </summary>
        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            BaseManager<BattleManager>.instance.ReqBattleInfo(1);
            GameEventManager.instance.RemoveEvent<ProtoMessage.DestinyBattleTaskListResponse>(GameEventEnum.Update_DestinyBattleTaskList, UpdateDestinyBattleTaskList);
        }
        #endregion
        #region 排行榜
        #region 排行榜          
        /// <summary>
        /// Fills one row per task id, with rows taken by index from UITools.InstantiateChild. It
        /// then hides every child from the first unused index on, so rows left from a longer
        /// earlier list stay hidden. Content width is 95 per task: for example, 4 ids give 380.
        /// </summary>
        private void ShowList(ProtoMessage.DestinyBattleTaskListResponse msg)
        {
            int index = 0;
            foreach (int  info in msg.taskId)
            {
                Transform tran = UITools.InstantiateChild(index, listView.content, true);
                tran.gameObject.SetActive(true);
                tran.GetComponent<UIBattlefieldTaskItem>().UpdateItem(info);
                index++;
            }
            for (int i = index; i < listView.content.childCount; i++)
            {
                listView.content.GetChild(i).gameObject.SetActive(false);
            }
            listView.content.GetComponent<RectTransform>().sizeDelta = new Vector2(95 * (msg.taskId.Count), 0);
            // Turning the grid off and on makes it lay the rows out again at the new size.
            listView.content.GetComponent<GridLayoutGroup>().enabled = false;
            listView.content.GetComponent<GridLayoutGroup>().enabled = true;
            StartCoroutine(OnCenter());
        }
        #endregion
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
            // Shows current over target: curValue 3 and value 5 give "3/5".
            textProgress.text = msg.curValue + "/" + msg.value;
            // States 0 and 1 show the progress bar and state 2 shows the completed marker. Any
            // other value leaves both as they were. Each listed state sets the same localized
            // label followed by "(1/1)".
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

            // Moves the selected row to the clicked task's index, then toggles the ScrollRect so
            // it refreshes with the new order.
            selectedItem.transform.SetSiblingIndex(BaseManager<BattleManager>.instance.clickTaskIndex);
            listViewRecieve.enabled = false;
            listViewRecieve.enabled = true;
        }

        /// <summary>
        /// Splits the condition on commas. Field 0 is the condition type, field 2 is the count
        /// shown with a suffix for that type, and field 1 is not read: "2,0,30" shows 30. Fewer
        /// than three fields, or a non-numeric field, throws. An unknown type leaves both texts
        /// unchanged.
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
        /// Entries are split on semicolons, then each entry on commas. Fields 1 to 3 go to
        /// RewardItem.InitItem. An entry with only one field stops the loop before index advances,
        /// so the trailing loop hides the row just activated for it. A null or empty string changes
        /// nothing.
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
        /// <summary>
        /// Waits for the end of the frame, after the rows just built have been laid out and drawn,
        /// then raises GuideEvent.
        /// </summary>
        System.Collections.IEnumerator OnCenter()
        {
            yield return new WaitForEndOfFrame();
            GameEventManager.Instance.OnEvent(GameEventEnum.GuideEvent);
        }
    }
}
