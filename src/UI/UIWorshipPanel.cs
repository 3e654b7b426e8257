/*
 * Lucky-draw wheel. OnLoaded fills the wheel and the reward list from the worship definition's
 * config strings. OnShow subscribes to the draw and update events and refreshes counts and winner
 * records from WorshipManager's latest response. Clicking roll checks the draw limits, sends a
 * draw request and starts spinning the pointer. The draw response, or an eight-second timeout,
 * sets the target angle; after at least three seconds, Update eases the pointer onto it and
 * OnFinish shows the won item and re-enables the roll button.
 */
using Game;
using System;
using System.Collections.Generic;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using ProtoMessage;
using Util;
using Util.SingleInstance;


namespace UI
{
    public class UIWorshipPanel: UIBase
    {
        /// <summary>
        /// Pointer transform that Update rotates around its z axis.
        /// </summary>
        public Transform jiantou;
        public Button buttonRoll;
        public Transform zhuanPan;

        public ScrollRect scrollRectRecords;
        public ScrollRect scrollRectItems;
        public Text textNum;
        public Button buttonGet;

        public Button buttonWelfare;
        /// <summary>
        /// In degrees per second once the ramp ends; halfway through AcceleateTime the pointer
        /// turns at 750.
        /// </summary>
        public int velocity = 1500;     //匀速阶段的速度
        private readonly float AcceleateTime = 1f; //加速时间

        /// <summary>
        /// Seconds in Start state before Update stops waiting for a response and stops at angle 0.
        /// </summary>
        private float _waitMaxTime = 8f;
        /// <summary>
        /// Minimum spin time: Prepared only becomes End once _time exceeds this.
        /// </summary>
        private float _minTime = 3f;

        private WorshipDef worshipDef;
        /// <summary>
        /// Wheel entries from the turntable config, split on semicolons. A response index selects
        /// one, and their count sets the slice angle.
        /// </summary>
        private string[] awardItem;

        WorshipInActionResponse _response;

        /// <summary>
        /// Winning entry index, or -1 when no prize is to be shown.
        /// </summary>
        private int resultIndex = -1;

        State _state;       
        float _endAngle;        
        float _tmpAngle;
        /// <summary>
        /// Seconds since the roll click; reset in OnStartClick.
        /// </summary>
        float _time;
        float _factor;

        #region API

        public State CurState
        {
            get { return this._state; }

            private set
            {
                this._state = value;
            }
        }

        public float EndAngle
        {
            get { return this._endAngle; }
            set
            {
                // Normalizes the value to a negative target at least two turns past zero. 90
                // becomes -810, and -450 also gives -810 because the sign is dropped first. The
                // extra -720 lets the easing keep turning in the same decreasing direction.
                this._endAngle = Mathf.Abs(value);
                this._endAngle %= 360f;
                this._endAngle = -_endAngle - 720; //逆时针减减
            }
        }
        #endregion

        //转动：到位，减速，匀速，加速
        #region Unity Event
        void Start()
        {
            CurState = State.None;
            
        }

        // Update is called once per frame
        void Update()
        {
            if (CurState == State.None)
                return;
            _time += Time.deltaTime;
            if (CurState == State.End)
            {
                float endRotateSpeed = 2;
                // The lerp factor is 2 × deltaTime, so at 60 fps about 3% of the remaining gap is
                // covered per frame. The spin ends once the pointer is within one degree.
                _tmpAngle = Mathf.Lerp(_tmpAngle, this.EndAngle,Time.deltaTime* endRotateSpeed);
                jiantou.rotation = Quaternion.Euler(0, 0, _tmpAngle);
                if (1 >= Mathf.Abs(_tmpAngle - EndAngle))
                {                   
                    CurState = State.None;
                    OnFinish();                    
                }                
            }
            else
            {
                // Speed ramps linearly up to velocity over AcceleateTime, then stays constant.
                _factor = _time / AcceleateTime;
                _factor = _factor > 1 ? 1 : _factor;
                jiantou.Rotate(Vector3.back, _factor*velocity * Time.deltaTime, Space.Self);
            }

            if (this.CurState == State.Start)
            {
                // No response within _waitMaxTime: stop on angle 0 with resultIndex still -1, so
                // OnFinish shows no prize.
                if (this._time > this._waitMaxTime)
                {
                   
                    this.OnStopClick(0);
                }
            }
            if (this.CurState == State.Prepared)
            {
                if (this._time > this._minTime)
                {                    
                    this.CurState = State.End;                    
                    // Easing starts from the pointer's current angle, mapped into the range (-360,
                    // 0], so it lies above the negative target.
                    _tmpAngle = GetCurClockwiseAngle();
                }
            }
        }      
        #endregion
        private float GetCurClockwiseAngle()
        {
            // Multiplication binds before %. A z of 300 gives -60 % 360 = -60, and a z of 0 gives
            // -360 % 360 = 0.
            return -1 * (360 - this.jiantou.eulerAngles.z) % 360;
        }

        public override void OnLoaded()
        {
            base.OnLoaded();
            worshipDef = Util.BaseManager<WorshipManager>.instance.GetWorshipDef();
            awardItem = worshipDef.m_turntableReward.Split(';');
                        
            UIKHLGItemPanel[] items =zhuanPan.GetComponentsInChildren<UIKHLGItemPanel>();
            // Slots pair with wheel entries by index, so the config needs at least as many entries
            // as there are slots. Field 1 is parsed as the item id and field 2 is passed through;
            // the effect object is hidden when field 6 is "1".
            for (int i = 0; i < items.Length; i++)
            {
                var array = awardItem[i].Split(',');
                int id;
                int.TryParse(array[1],out id);
                items[i].UpdateUIKHLG(id, array[2],null);                
                GameObject luckyObj=items[i].transform.Find("FX_ui_scjm_hongkuang").gameObject;
                luckyObj.SetActive(array[6] != "1");
            }

            var rewardList = worshipDef.m_worshipReward.Split(';');
            for (int i = 0; i < rewardList.Length; i++)
            {
                // Rows come from UITools.InstantiateChild by index; children beyond the list
                // length are hidden afterwards.
                var item = UITools.InstantiateChild(i, scrollRectItems.content);
                item.gameObject.SetActive(true);
                var array = rewardList[i].Split(',');
                int id;
                int.TryParse(array[1], out id);
                item.GetComponent<UIKHLGItemPanel>().UpdateUIKHLG(id, array[2],null);
            }
            for (int i = rewardList.Length; i < scrollRectItems.content.childCount; i++)
            {
                scrollRectItems.content.GetChild(i).gameObject.SetActive(false);
            }


            buttonRoll.onClick.AddListener(OnStartClick);
            buttonGet.onClick.AddListener(OnClickGet);
            buttonWelfare.onClick.AddListener(OnClickWelfare);
        }

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui,_args);
            UIManager.Instance.ShowUI("ui_currency_panel");
            GameEventManager.instance.AddEvent<WorshipLuckDrawResponse>(GameEventEnum.WorshipLuckDraw,OnResponse);
            // Both handlers are removed again in OnHide, so each show holds one subscription.
            GameEventManager.instance.AddEvent(GameEventEnum.WorshipUpdate, UpdateUI);
            UpdateUI();            
        }

        public override void OnHide(UIBase _next_ui)
        {
            base.OnHide(_next_ui);
            UIManager.Instance.HideUI("ui_currency_panel");
            GameEventManager.instance.RemoveEvent<WorshipLuckDrawResponse>(GameEventEnum.WorshipLuckDraw, OnResponse);
            GameEventManager.instance.RemoveEvent(GameEventEnum.WorshipUpdate,UpdateUI);
        }

       

        
        private void UpdateUI()
        {
            _response = Util.BaseManager<WorshipManager>.instance.response;
            if (_response != null)
            {
                // A claimable reward clears the count and shows the get button. Otherwise the text
                // shows used and remaining draws: a limit of 10 with 3 used gives 3 and 7. Zero
                // remaining clears the text.
                if (_response.isReward)
                {
                    this.textNum.text = string.Empty;
                    buttonGet.gameObject.SetActive(true);
                }
                else
                {
                    var num = worshipDef.m_luckDrawNum - _response.luckDrawAlreadyNum;
                    if (num == 0)
                    {
                        this.textNum.text = string.Empty;
                        buttonGet.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.textNum.text = string.Format(Util.Helper.GetLanguage(60001309),_response.luckDrawAlreadyNum , num);
                        buttonGet.gameObject.SetActive(false);
                    }
                }
                buttonWelfare.gameObject.SetActive(_response.welfareRewardList.Count > 0);
                //滚动栏
                var records = _response.winningRecordList;
                for (int i = 0; i < records.Count; i++)
                {
                    var item = UITools.InstantiateChild(i, scrollRectRecords.content);
                    item.gameObject.SetActive(true);
                    var data = records[i];
                    var goodsDef = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(data.modelId);
                    item.GetComponent<Text>().text = string.Format(Util.Helper.GetLanguage(60001304),data.name, goodsDef.m_name,data.num.ToString());
                }
                for (int i = records.Count; i < scrollRectRecords.content.childCount; i++)
                {
                    scrollRectRecords.content.GetChild(i).gameObject.SetActive(false);
                }
                VerticalLayoutGroup layout = scrollRectRecords.content.GetComponent<VerticalLayoutGroup> ();
                // Toggling the layout group forces the record list to lay out again after rows
                // change.
                layout.enabled = false;
                layout.enabled = true;
            }
        }

        public void OnClickGet()
        {
            Util.BaseManager<WorshipManager>.instance.RequestWorshipReward();
        }

        public void OnClickWelfare()
        {
            UIManager.Instance.ShowUI("ui_worship_welfare_panel");
        }

        private void OnStartClick()
        {
            if (_response == null)
                return;
            // Both the configured limit and the server's total must exceed the draws used; either
            // failing check shows a tip without spinning.
            if (_response.luckDrawAlreadyNum >= worshipDef.m_luckDrawNum)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(60001287));
                return;
            }
            if (_response.luckDrawAlreadyNum >= _response.luckDrawTotalNum)
            {
                GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Util.Helper.GetLanguage(60001303));
                return;
            }
            CurState = State.Start;
            _time = 0;
            resultIndex = -1;
            // Roll stays disabled until OnFinish, so a second draw cannot start mid-spin.
            buttonRoll.interactable = false;
            BaseManager<WorshipManager>.instance.ReqWorshipLuckDraw();
        }

        private void OnResponse(WorshipLuckDrawResponse res)
        {
            float angle = 0f;
            if (res.status == 1)
            {
                resultIndex = res.index;
                // Slice angle from the index: with 8 wheel entries, index 3 gives -135, which
                // EndAngle turns into -855. A status other than 1 stops at 0 with no prize.
                angle = resultIndex * 360f / awardItem.Length * -1f;
            }
            OnStopClick(angle);
        }

        void OnFinish()
        {
            if (resultIndex != -1)
            {
                List<ProtoMessage.ItemAttribute> attriList = new List<ProtoMessage.ItemAttribute>();
                ProtoMessage.ItemAttribute attri = new ProtoMessage.ItemAttribute();
                // Field 1 of the won entry is used as both id and model id, and field 2 as the
                // count; fields that fail to parse become 0.
                string[] item = awardItem[resultIndex].Split(',');
                int modelid;
                int.TryParse(item[1], out modelid);
                int num;
                int.TryParse(item[2], out num);
                attri.bind = false;
                attri.count = num;
                attri.id = modelid;
                attri.modelId = modelid;
                attriList.Add(attri);
                UIManager.Instance.ShowUI("ui_award_receive_panel", attriList);
            }
            // Reset so a later stop without a valid response shows nothing.
            resultIndex = -1;
            buttonRoll.interactable = true;
        }

        
        void OnStopClick(float angle)
        {
            // Both paths end in Prepared; the fallback target is 0.
            try
            {
                this.EndAngle = angle;
                CurState = State.Prepared;
            }
            catch
            {
                this.EndAngle = 0;
                CurState = State.Prepared;
            }
        }
    }
}
