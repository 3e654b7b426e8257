/*
 * Drives the overlay shown inside an instance. OnShow reads the end and enter counters from
 * MapInstanceData, picks which extra panels to reveal by instance type, and subscribes to game
 * events that OnHide later unsubscribes. Update polls the end counter every frame to refresh the
 * remaining-time text, and hides the panel once the time runs out. For Sky_Tower, a coroutine
 * requests base info every three seconds until StopAllCoroutines is called. Damage-record and
 * info-change events arrive through GameEventManager: the first refreshes the record rows, and the
 * second rewrites the layer tip text after timed delays.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using UI;
using Util;
using Util.SingleInstance;
using DG.Tweening;
using ProtoMessage;
using System.Collections.Generic;
using System.Collections;

namespace Game
{
    /// <summary>
    /// 副本相关信息
    /// </summary>
    public class UIMapInstanceInfoPanel : UIBase
    {
        [Header("通用部分")]
        [SerializeField] private RectTransform m_arrow;
        [SerializeField]
        private Text m_time;
        [SerializeField]
        private Text m_countDown;
        [SerializeField] private Text textLayerTip;

        [SerializeField]
        private RectTransform timePanel;
        [SerializeField]
        private GameObject tianMoPanel;
        [SerializeField]
        private Text textTianMoTime;

        
        /// <summary>
        /// Counter for the instance end time, fetched from MapInstanceData in OnShow. Update calls
        /// GetRemainTime and GetRemainTimeString on it every frame.
        /// </summary>
        private ServerUnixTimeCounter m_counter;
        private ServerUnixTimeCounter m_enterCounter;

        /// <summary>
        /// 记录
        /// </summary>
        [Header("副本记录部分")]
        [SerializeField]
        private TeamDamageInfoLabel[] m_nodes;
        /// <summary>
        /// Container for the damage-record rows. ShowInfo and OnClickBaseInfo reveal it; HideInfo
        /// and OnClickGuanKaInfo hide it.
        /// </summary>
        [SerializeField]
        private RectTransform m_recordPanel;

        /// <summary>
        /// The countdown panel is shown by Update only in the last 20 seconds of a
        /// definition-type-12 instance. It is hidden by HideInfo, by expiry and by layer changes.
        /// </summary>
        [Header("通天塔部分")]
        [SerializeField]
        private RectTransform m_countDownPanel;

        /// <summary>
        /// Layer tip panel. It is hidden at the start of OnShow and when the instance finishes, and
        /// OnShow shows it again only for QianKunLian.
        /// </summary>
        [SerializeField] private RectTransform m_TipPanel;

        /// <summary>
        /// True while the record view is expanded. OnShow sets it to false right after HideInfo, so
        /// the first OnTimeButton press expands the view.
        /// </summary>
        private bool m_bOpen = true;

       

        public override void OnShow(UIBase _pre_ui, params object[] _args)
        {
            base.OnShow(_pre_ui, _args);
            // Start collapsed: HideInfo hides the record and countdown panels and turns the arrow,
            // and m_bOpen is set to match that state.
            HideInfo();
            m_bOpen = false;
            // The counters are fetched again on every show, so each instance entered uses its own
            // end time.
            m_counter = Util.BaseManager<MapInstanceData>.instance.EndTime;
            m_enterCounter = Util.BaseManager<MapInstanceData>.instance.EnterTime;
            m_TipPanel.gameObject.SetActive(false);
            tianMoPanel.SetActive(false);
            if (Util.BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Sky_Tower)
            {
                // Stop any earlier polling loop first, so showing the panel twice does not leave
                // two three-second request loops running.
                StopAllCoroutines();
                StartCoroutine(WaitForReqBabelBaseInfo());
            }
            else if (Util.BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.QianKunLian)
            {
                // Format the tip with the layer currently stored in MapInstanceData. Later layer
                // changes rewrite this text in UpdateMapInstanceInfoChange.
                textLayerTip.text = string.Format(Util.Helper.GetLanguage(50010358), BaseManager<MapInstanceData>.instance.layer);
                m_TipPanel.gameObject.SetActive(true);
            }else if (Util.BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.TianMo)
            {
                tianMoPanel.SetActive(true);
            }
            else if (Util.BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.XianMoJie)
            {
            }
             // Each AddEvent here has a matching RemoveEvent in OnHide. Keep the two lists paired
             // so no handler stays bound after the panel hides.
             SingleInstance<GameEventManager>.Instance.AddEvent<MapInstanceDamageRecordResponse>(GameEventEnum.Update_MapInstance_DamageRecord, UpdateMapInstanceDamageRecord);
            SingleInstance<GameEventManager>.Instance.AddEvent<MapInstanceInfoChangeResponse>(GameEventEnum.MapInstanceInfoChange, UpdateMapInstanceInfoChange);
            SingleInstance<GameEventManager>.instance.AddEvent<bool>(GameEventEnum.BtnSystemOpenUpdate, BtnSystemOpenUpdate);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.ReconnectSocketSuccess, ReconnectSuccessUpdate);
            SingleInstance<GameEventManager>.instance.AddEvent<bool>(GameEventEnum.Fashion_Open_State, FashionOpenState);
            SingleInstance<GameEventManager>.Instance.AddEvent<MapInstanceFinishResponse>(GameEventEnum.Update_MapInstanceFinish, UpdateMapInstanceFinish);
        }

        public override void OnHide(UIBase _next_ui)
        {
            SingleInstance<GameEventManager>.Instance.RemoveEvent<MapInstanceDamageRecordResponse>(GameEventEnum.Update_MapInstance_DamageRecord, UpdateMapInstanceDamageRecord);
            SingleInstance<GameEventManager>.Instance.RemoveEvent<MapInstanceInfoChangeResponse>(GameEventEnum.MapInstanceInfoChange, UpdateMapInstanceInfoChange);
            SingleInstance<GameEventManager>.instance.RemoveEvent<bool>(GameEventEnum.BtnSystemOpenUpdate, BtnSystemOpenUpdate);
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.ReconnectSocketSuccess, ReconnectSuccessUpdate);
            // Besides unsubscribing, OnHide clears the stored event id and event id list in
            // MapInstanceData.
            Util.BaseManager<MapInstanceData>.instance.eventid = 0;
            Util.BaseManager<MapInstanceData>.instance.eventids.Clear();
            SingleInstance<GameEventManager>.instance.RemoveEvent<bool>(GameEventEnum.Fashion_Open_State, FashionOpenState);
            SingleInstance<GameEventManager>.Instance.RemoveEvent<MapInstanceFinishResponse>(GameEventEnum.Update_MapInstanceFinish, UpdateMapInstanceFinish);
        }

        /// <summary>
        /// Hides the layer tip when the instance finish message arrives.
        /// </summary>
        private void UpdateMapInstanceFinish(MapInstanceFinishResponse msg)
        {
            m_TipPanel.gameObject.SetActive(false);
        }

        private void FashionOpenState(bool bopen)
        {
            if (Util.BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.XianMoJie && bopen)
            {
            }
        }

        private void ReconnectSuccessUpdate()
        {
            StartCoroutine(WaitForReconnect());
        }

        /// <summary>
        /// Waits five seconds after a reconnect, then requests the instance event again. It uses
        /// the stored eventid when that is positive, and otherwise the first event id from
        /// TriggerManager. Sky_Tower instances skip the request.
        /// </summary>
        private IEnumerator WaitForReconnect()
        {
            yield return new WaitForSeconds(5);
            int eventid = BaseManager<MapInstanceData>.instance.eventid > 0 ? BaseManager<MapInstanceData>.instance.eventid : TriggerManager.instance.GetFirstEventID();
            if (Util.BaseManager<MapInstanceData>.instance.CurMapinstanceType != MapInstanceType.Sky_Tower)
            {
                TriggerManager.instance.ReqMapInstanceEvent(eventid);
            }
        }

        private void BtnSystemOpenUpdate(bool isSystemOpen)
        {
            // Hides the time panel while the system buttons are open, and shows it otherwise.
            timePanel.gameObject.SetActive(!isSystemOpen);
        }

        /// <summary>
        /// Runs every frame while the panel is active. While the remaining time is zero or more, it
        /// refreshes the time texts. For definition type 12 it also shows the countdown panel with
        /// a localized suffix once 20 seconds or less remain, so 15 seconds left shows it and 25
        /// leaves it as it was. Once the remaining time goes negative, it writes 00:00 and hides
        /// the panel.
        /// </summary>
        private void Update()
        {
            if (m_counter.GetRemainTime() >= 0)
            {
                m_time.text = m_counter.GetRemainTimeString();
                if(Util.BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.TianMo)
                {
                   // TianMo also shows the same remaining time in its own panel, after a localized
                   // prefix and a full-width colon.
                   textTianMoTime.text = Util.Helper.GetLanguage(50010359) + "："+ m_counter.GetRemainTimeString();
                }
                if (BaseManager<MapInstanceData>.instance.m_curDef != null && BaseManager<MapInstanceData>.instance.m_curDef.m_type == 12)
                {

                    if (m_counter.GetRemainTime() <= 20)
                    {
                        m_countDownPanel.gameObject.SetActive(true);
                        m_countDown.text = m_counter.GetRemainTimeString() + Helper.GetLanguage(50020008);
                    }
                    else if (m_counter.GetRemainTime() <= 0)
                    {
                        m_countDownPanel.gameObject.SetActive(false);
                        m_countDown.text = "00:00";
                    }
                }
            }
            else
            {
                m_countDownPanel.gameObject.SetActive(false);
                m_time.text = "00:00";
                HideSelf();
            }
        }

        /// <summary>
        /// 离开副本按钮
        /// </summary>
        public void OnLeaveButton()
        {
            // MoZu_Chief uses its own confirmation text; every other instance type uses the common
            // one.
            string str = string.Empty;
            if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.MoZu_Chief)
            {
                str = Helper.GetLanguage(50010361);
            }
            else
            {
                str = Helper.GetLanguage(50010322);
            }

            // Opens a confirmation tip. Its callback hides this panel and then sends the leave
            // request through MapInstanceData.
            UITipsPanel.DoSimple( str, true,
            (b) =>
            { HideSelf(); BaseManager<MapInstanceData>.instance.ReqLeaveMapInstance(); }, null,false,Helper.GetLanguage(50010323),Helper.GetLanguage(50010183));
        }

        /// <summary>
        /// 隐藏/显示 个人信息button
        /// </summary>
        public void OnTimeButton()
        {
            // Toggles between the expanded view, which also requests fresh damage records, and the
            // collapsed view.
            m_bOpen = !m_bOpen;
            if (m_bOpen)
            {
                ShowInfo();
            }
            else
            {
                HideInfo();
            }
        }

        /// <summary>
        /// 单人信息
        /// </summary>
        public void OnClickBaseInfo()
        {
            // Shows the record panel and stops all coroutines on this component, which ends the
            // base-info polling loop.
            m_recordPanel.gameObject.SetActive(true);
            StopAllCoroutines();
        }

        /// <summary>
        /// 关卡信息
        /// </summary>
        public void OnClickGuanKaInfo()
        {
            // Hides the record panel and starts polling base info every three seconds.
            m_recordPanel.gameObject.SetActive(false);
            StartCoroutine(WaitForReqBabelBaseInfo());
        }

        /// <summary>
        /// Loops forever: it sends a base-info request, then waits three seconds. The loop ends
        /// only when StopAllCoroutines runs or the GameObject is deactivated.
        /// </summary>
        public IEnumerator WaitForReqBabelBaseInfo()
        {
            while(true)
            {
                BaseManager<MapInstanceData>.instance.ReqBabelBaseInfo();
                yield return new WaitForSeconds(3);
            }
        }

        //==============================================================
        private void HideInfo()
        {
            m_recordPanel.gameObject.SetActive(false);
            m_countDownPanel.gameObject.SetActive(false);
            // A 180-degree turn about Y marks the collapsed state; ShowInfo turns the arrow back
            // to zero.
            m_arrow.localRotation = Quaternion.Euler(0, 180, 0);
        }
        private void ShowInfo()
        {
            //展示副本记录信息
            BaseManager<MapInstanceData>.instance.ReqMapInstanceDamageRecord();
            // The call above only requests the records. The rows themselves change in
            // UpdateMapInstanceDamageRecord.
            m_recordPanel.gameObject.SetActive(true);
            m_arrow.localRotation = Quaternion.Euler(0, 0, 0);
        }

        private void UpdateBabelBaseInfo(BabelBaseInfoResponse msg)
        {
            
        }

        /// <summary>
        /// Acts only when the reported layer is above zero. After 1.5 seconds it adds a
        /// WaterWaveEffect to the main camera for Sky_Tower and Gold, and hides the countdown panel
        /// if it is showing. Two seconds after that, 3.5 seconds after the message, it rewrites the
        /// layer tip with the new layer: QianKunLian uses one localized format, and every other
        /// type uses another.
        /// </summary>
        private void UpdateMapInstanceInfoChange(MapInstanceInfoChangeResponse msg)
        {
            if (msg.mapInstanceInfo.layer > 0)
            {
                Helper.AddDelayAction(1.5f, ()=>{
                    if(BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Sky_Tower || BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.Gold)
                    {
                        Camera.main.gameObject.AddComponent<WaterWaveEffect>();
                    }
                    if (m_countDownPanel.gameObject.activeInHierarchy)
                    {
                      m_countDownPanel.gameObject.SetActive(false);
                    }
                    Helper.AddDelayAction(2f, () => {
                         if (BaseManager<MapInstanceData>.instance.CurMapinstanceType == MapInstanceType.QianKunLian)
                        {
                            textLayerTip.text = string.Format(Util.Helper.GetLanguage(50010358), msg.mapInstanceInfo.layer);
                        }
                        else
                        {
                            
                            textLayerTip.text = string.Format(Util.Helper.GetLanguage(50010362), msg.mapInstanceInfo.layer);
                            Helper.AddDelayAction(3f, () => { 
                                 
                                });
                        }
                       
                    });
                });
                
            }
            
        }

        /// <summary>
        /// Returns early on an empty list, leaving the rows as they were. Otherwise row i shows
        /// record i, and rows past the record count are hidden. With 5 rows and 3 records, rows 0
        /// to 2 are filled and rows 3 and 4 are hidden. Records beyond the row count are not shown.
        /// </summary>
        private void UpdateMapInstanceDamageRecord(MapInstanceDamageRecordResponse msg)
        {
            if (msg.damageRecords.Count == 0)
            {
                return;
            }
            var count = msg.damageRecords.Count;
            for (int i = 0; i < m_nodes.Length; i++)
            {
                if (i < count)
                {
                    m_nodes[i].gameObject.SetActive(true);
                    // The job value is cast to Career_Type. releaseDamage, bearDamage and
                    // recoverHP go to both SetPlayer and SetInfo.
                    m_nodes[i].SetPlayer((Career_Type)msg.damageRecords[i].job, 
                        msg.damageRecords[i].name,
                        msg.damageRecords[i].releaseDamage,
                        msg.damageRecords[i].bearDamage,
                        msg.damageRecords[i].recoverHP);
                    m_nodes[i].SetInfo(msg.damageRecords[i].releaseDamage, 
                        msg.damageRecords[i].bearDamage, 
                        msg.damageRecords[i].recoverHP);
                }
                else
                    m_nodes[i].gameObject.SetActive(false);
            }
        }

        public void OnClickAdd()
        {
            // Opens ui_get_ways_panel, passing 3200013 as its argument.
            UIManager.Instance.ShowUI("ui_get_ways_panel", 3200013);
        }
    }
}
