/*
 * Drives a lucky-turntable activity panel by reading the first LuckTurntable activity from
 * VipManager, parsing recharge thresholds, roll costs and reward multipliers out of delimited
 * strings, and labelling the wheel segments. A roll click checks remaining attempts and held
 * currency, sends a draw request and enters Start, so Update spins the pointer. The server
 * response, or an 8 second timeout, sets the target angle and enters Prepared. Once 3 seconds have
 * passed the End state eases the pointer onto the target, and OnFinish shows the won item and
 * re-enables the button. Event subscriptions are added in OnShow and removed in OnHide.
 */
using System;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;

namespace UI
{
    public class UIXYDZPPanel  : UIBase
    {
        public Transform jiantou;
        public Button buttonRoll;
        public Text textNum;
        public Text textSum;
        public Button buttonHelp;
        public Transform zhuanPanItems;
        public Toggle toggle1;
        public Toggle toggle2;
        public GameObject verticalLayout1;
        public GameObject verticalLayout2;
        public Text verticalLayoutItem;

        private OperateActivity activity;
        private OperateActivityDetail activityDetail;
        /// <summary>
        /// Per-segment reward multipliers parsed from randomreward, indexed like the wheel segments
        /// and the server's result index; OnFinish multiplies the chosen one by expendNum.
        /// </summary>
        private List<decimal> awardItem;
        /// <summary>
        /// Recharge thresholds taken from the part of other before '@', indexed by attempt number.
        /// </summary>
        private string[] rechargeItem;
        /// <summary>
        /// Cost entries taken from the part of other after '@', each shaped count_id,num; the last
        /// entry's count is the attempt cap, and the entry at usedTime gives the cost of the next
        /// roll.
        /// </summary>
        private string[] expendItem; 
        private int maxTime;
        private int usedTime;
        /// <summary>
        /// Attempts currently available; a roll is refused while this is 0.
        /// </summary>
        private int remainTime;
        private int rechargeValue;

        /// <summary>
        /// Text components under zhuanPanItems, in hierarchy order, one per segment label.
        /// </summary>
        private Text[] zhuanPanTexts;
        /// <summary>
        /// Currency id and amount of the current roll's cost, set in OnStartClick and reused by
        /// OnFinish as the reward item id and base count.
        /// </summary>
        private int expendId;
        private int expendNum;
        
        /// <summary>
        /// The setter turns any angle into a target two full turns past it in the negative
        /// direction: 45 gives 45 % 360 = 45, then -45 - 720 = -765, and -405 gives abs 405, 45,
        /// then -765 as well. Because the ease starts from an angle in (-360, 0], the end phase
        /// keeps turning the same way as the spin.
        /// </summary>
        public float EndAngle
        {
            get { return _endAngle; }
            set {
                _endAngle = Mathf.Abs(value);
                _endAngle = _endAngle % 360;
                _endAngle = -_endAngle - 2 * 360;
            }
        }

        //速度（旋转可调）
        public int velocity = 1500;
        //加速时间
        private readonly float AcceleateTime = 1.0f;
        //等待最大时间超时处理
        private float _waitMaxTime = 8.0f;
        //至少需要的时间（免得一开始就跳到end状态）
        private float _minTime = 3.0f;

        public UIXYDZPPanel()
        {
            
        }

        /// <summary>
        /// Activity updates of other types arrive on the same event and are ignored here.
        /// </summary>
        private void OnActivity(OperateActivity operateActivity)
        {
            if (operateActivity.mainType != ActivityType.LuckTurntable)return;
            UpdateUI();
        }

        /// <summary>
        /// One-time setup that creates the reward list, caches the segment labels, hides the record
        /// row template and wires the buttons and tabs. toggle1 is switched on before its listener
        /// is added, so no list is filled here; UpdateUI invokes the active tab's handler once data
        /// exists.
        /// </summary>
        public override void OnLoaded()
        {
            base.OnLoaded();
            awardItem = new List<decimal>();
            zhuanPanTexts = zhuanPanItems.GetComponentsInChildren<Text>();
            verticalLayoutItem.gameObject.SetActive(false); 
            toggle1.isOn = true;
            
            buttonRoll.onClick.AddListener(() =>
            {
                OnStartClick();
            });
            
            buttonHelp.onClick.AddListener(() =>
            {
                if (activityDetail != null)
                {
                    UIManager.Instance.ShowUI("ui_explain_panel", activityDetail.banner_info);
                }
            });
            
            // The first tab lists the activity's records and the second the detail's records, and
            // each refills only when switched on and its data is loaded.
            toggle1.onValueChanged.AddListener(value =>
            {
                if (value && activity != null)
                {
                    UpdateListView(verticalLayout1, activity.winningRecordList);
                }
            });

            toggle2.onValueChanged.AddListener(value =>
            {
                if (value  && activityDetail != null)
                {
                    UpdateListView(verticalLayout2, activityDetail.winningRecordList);
                }
            });
        }

        /// <summary>
        /// Reuses the existing Text rows under parentObj, including inactive ones, hides any
        /// surplus and clones verticalLayoutItem for any shortfall. For example, 3 rows and 5
        /// records reuse 3 and add 2, while 5 rows and 3 records hide the last 2. Nothing changes
        /// until an activity has been loaded.
        /// </summary>
        private void UpdateListView(GameObject parentObj, List<WinningRecord> itemList)
        {
            var items = parentObj.GetComponentsInChildren<Text>(true);
            if (activity != null)
            {
                if (items.Length > itemList.Count)
                {
                    for (int i = itemList.Count; i < items.Length; i++)
                    {
                        items[i].gameObject.SetActive(false);
                    }
                }
                for (int i = 0; i < itemList.Count; i++)
                {
                    Text item;
                    if (i < items.Length)
                    {
                        item = items[i];
                    }
                    else
                    {
                        item = Instantiate(verticalLayoutItem);
                        Util.Helper.AddChild(parentObj.transform, item.transform);
                    }
                
                    item.gameObject.SetActive(true);
                    WinningRecord record = itemList[i];
                    string itemName = GoodsDefManager.instance.GetDataByID(record.modelId).m_name;
                    // The localized format receives the player name, the scale, the item name, and
                    // the count followed by the item name.
                    string labelVal = string.Format(Util.Helper.GetLanguage(60001293), record.name,record.scale,itemName, record.num+itemName);
                    item.text = labelVal;
                }
            }
        }

        /// <summary>
        /// Only the first LuckTurntable activity and its first detail are used. With no activity,
        /// awardItem is left empty while every other field keeps its previous value.
        /// </summary>
        private void UpdateUI()
        {
            var activityList = VipManager.instance.GetOperateActivityList(ActivityType.LuckTurntable);
            awardItem.Clear();
           
            if (activityList != null && activityList.Count > 0)
            {
                this.activity = activityList[0];
                activityDetail = activity.activityList[0];
                int.TryParse(activity.value, out rechargeValue);
                textSum.text = rechargeValue.ToString();
                // The other string is split at '@': the left part holds comma-separated recharge
                // thresholds and the right part holds semicolon-separated cost entries.
                string[] otherItem = activityDetail.other.Split('@');
                
                rechargeItem = otherItem[0].Split(',');
                expendItem = otherItem[1].Split(';');
                // The attempt cap is the count field of the last cost entry; for example, a last
                // entry of 5_1,100 gives maxTime 5.
                int.TryParse(expendItem[expendItem.Length - 1].Split('_')[0], out maxTime);
                
                // The link string is read as used_remaining, and any part that fails to parse
                // becomes 0.
                string[] linkItem = activityDetail.link.Split('_');
                int.TryParse(linkItem[0], out usedTime);
                int.TryParse(linkItem[1], out remainTime);

                // Each ';' entry contributes its first ',' field as a decimal multiplier, or 0 if
                // that field is unparsable. The same index labels zhuanPanTexts through
                // item_title, so the order of the entries must match the order of the segments.
                string[] randomRewardItem = activityDetail.randomreward.Split(';');
                for (int i = 0; i < randomRewardItem.Length; i++)
                {
                    decimal singleAwardItem;
                    decimal.TryParse(randomRewardItem[i].Split(',')[0].Trim(), out singleAwardItem);
                    awardItem.Add(singleAwardItem);
                    
                    //刷UI
                    zhuanPanTexts[i].text = String.Format(activityDetail.item_title, singleAwardItem);
                }
                textNum.text = remainTime.ToString();
                // Re-runs the active tab's handler so that its record list shows the new data.
                if (toggle1.isOn)
                    toggle1.onValueChanged.Invoke(true);
                else if(toggle2.isOn)
                    toggle2.onValueChanged.Invoke(true);
            }
        }

        /// <summary>
        /// -1 means no segment has been won; the draw response sets it, and it is reset when a roll
        /// starts and in OnFinish.
        /// </summary>
        private int resultIndex = -1;
        
        /// <summary>
        /// With status 1 the target is the centre of the won segment, measured negatively: with 8
        /// segments and index 2, (2 × 45 + 22.5) × -1 = -112.5, which EndAngle turns into -832.5.
        /// Any other status stops at 0 with resultIndex left at -1, so OnFinish shows no reward.
        /// </summary>
        private void OnResponse(LuckTurntableDrawResponse res)
        {
            float endAngle = 0;
            if (res.status == 1)
            {
                resultIndex = res.index[0];
                endAngle = (resultIndex* 360f/awardItem.Count + 360f/awardItem.Count/2f)*-1;
            }
            OnStopClick(endAngle);
        }

        private void OnFinish()
        {
            if (resultIndex != -1)
            {
                //弹出领取完成界面
                List<ItemAttribute> list = new List<ItemAttribute>();
                ItemAttribute item = new ItemAttribute();
                item.bind = false;
                // The reward is the spent currency id with a count of Ceiling(multiplier ×
                // expendNum); for example, 1.5 × 3 = 4.5 rounds up to 5.
                item.count = (int)Math.Ceiling((awardItem[resultIndex]*expendNum));
                item.id = expendId;
                item.modelId = expendId;
                list.Add(item);
                
                UIManager.Instance.ShowUI("ui_award_receive_panel", list);
            }
            resultIndex = -1;
            buttonRoll.interactable = true;
        }

        #region 轮盘监控
        public State CurState
        {
            get { return _state; }
            private set { _state = value; }
        }
        
        private void Start()
        {
            CurState = State.None;
        }

        /// <summary>
        /// None does nothing. Start and Prepared spin the pointer, ramping linearly over
        /// AcceleateTime up to velocity degrees per second, so at 0.5 seconds it turns at 750
        /// degrees per second. End eases toward EndAngle, and once within 1 degree it returns to
        /// None and calls OnFinish.
        /// </summary>
        private void Update()
        {
            if (CurState == State.None) return;
            _time += Time.deltaTime;

            if (CurState == State.End)
            {
                float speed = 2.0f;
                // A t of deltaTime × 2 closes a fixed fraction of the remaining gap each frame, so
                // the pointer slows down as it nears the target.
                _tmpAngle = Mathf.Lerp(_tmpAngle, EndAngle, Time.deltaTime * speed);
                jiantou.rotation = Quaternion.Euler(0, 0, _tmpAngle);
                if (1 >= Mathf.Abs((_tmpAngle - EndAngle)))
                {
                    CurState = State.None;
                    OnFinish();
                }
            }
            else
            {
                _factor = _time / AcceleateTime;
                _factor = _factor > 1 ? 1 : _factor;
                jiantou.Rotate(Vector3.back, _factor * velocity * Time.deltaTime, Space.Self);
            }

            // If no response arrives within _waitMaxTime seconds of the roll, the wheel is stopped
            // at angle 0 with no result.
            if (CurState == State.Start && _time > _waitMaxTime)
            {
                OnStopClick(0);
            }

            // End starts only after _minTime seconds in total, even if the response arrived
            // earlier, and the ease begins from the pointer's current angle.
            if (CurState == State.Prepared && _time > _minTime)
            {
                CurState = State.End;
                _tmpAngle = GetCurClockwiseAngle();
            }
        }

        /// <summary>
        /// Maps the pointer's z angle in [0, 360) onto (-360, 0]: z = 90 gives -(270) % 360 = -270,
        /// and z = 0 gives -360 % 360 = 0.
        /// </summary>
        private float GetCurClockwiseAngle()
        {
            return -1 * (360 - jiantou.eulerAngles.z) % 360;
        }
        
        /// <summary>
        /// With no attempts left, a tip shows either that the cap is reached or how much more must
        /// be recharged, computed as rechargeItem[usedTime + remainTime] minus rechargeValue; for
        /// example, a threshold of 300 with 120 recharged shows 180. Otherwise the cost entry at
        /// usedTime is checked against the held currency before the spin starts and the draw
        /// request is sent.
        /// </summary>
        private void OnStartClick()
        {
            if (activity != null && remainTime == 0)
            {
                if (usedTime >= maxTime)
                {
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(60001287));
                }
                else
                {
                    int nextItem = usedTime + remainTime;
                    int price;
                    int.TryParse(rechargeItem[nextItem], out price);
                    
                    Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, string.Format(Util.Helper.GetLanguage(60001286), price-rechargeValue));
                }
               
                return;
            }
            string[] expendInfo = expendItem[usedTime].Split('_')[1].Split(',');
            int.TryParse(expendInfo[0], out expendId);//消耗物品
            int.TryParse(expendInfo[1], out expendNum);//消耗数量
            //检测材料是否已满足抽奖的条件
            long nowNum = CurrencyManager.instance.GetCurrencyByType(expendId);
            if (nowNum < expendNum)
            {
                Util.SingleInstance.SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,
                    string.Format(Util.Helper.GetLanguage(60001288), expendNum));
                return;
            }
            
            // The timer and result are reset and the button is disabled, and OnFinish re-enables
            // the button.
            CurState = State.Start;
            _time = 0;
            resultIndex = -1;
            buttonRoll.interactable = false;
           
            // 向服务端发送抽奖请求
            LuckTurntableDrawRequest msg = new LuckTurntableDrawRequest();
            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.Instance.Send(msg.msgID, msg);
        }
        
        /// <summary>
        /// Stores the target and enters Prepared; Update keeps spinning until _minTime has passed
        /// before easing onto it.
        /// </summary>
        private void OnStopClick(float angle)
        {
            try
            {
                EndAngle = angle;
            }
            catch
            {
                EndAngle = 0;
            }

            CurState = State.Prepared;
        }
        
        private void OnRandomClick()
        {
            //随机终止位置
            EndAngle = UnityEngine.Random.Range(0, 360f);
            CurState = State.Prepared;
        }

        public void GoRecharge()
        {
            HideSelf();
            UIManager.Instance.ShowUI("ui_vip_panel", 0);
        }
        #endregion
        
        #region 游戏状态控制
        private Game.State _state;
        private float _endAngle;
        private float _tmpAngle;
        private float _time;
        private float _factor;
        #endregion

        /// <summary>
        /// Opens the currency panel alongside this one, subscribes to activity updates and draw
        /// responses, then fills the UI from current data; OnHide undoes each of these.
        /// </summary>
        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            UIManager.Instance.ShowUI("ui_currency_panel");
            
            GameEventManager.instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
            GameEventManager.instance.AddEvent<LuckTurntableDrawResponse>(GameEventEnum.OperateActivity_LuckTurntableDraw, OnResponse);
            UpdateUI();
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            UIManager.Instance.HideUI("ui_currency_panel");
            GameEventManager.instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
            GameEventManager.instance.RemoveEvent<LuckTurntableDrawResponse>(GameEventEnum.OperateActivity_LuckTurntableDraw, OnResponse);
        }
    }
}
