/*
 * Keeps the gift entry button shown only while at least one pack has a config. It also shows a
 * countdown to the earliest pack end time. It refreshes on the list-update and single-pack events,
 * which stay subscribed from Awake until OnDestroy. When a new pack arrives, it opens a tips
 * dialog whose confirm button leads to the gift panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using SceneManager = Game.SceneManager;

//常驻 邂逅礼包入口按钮
public class UIEncounterButton : MonoBehaviour
{
    private Button Btn;
    private Text CountDown;

    private void Awake()
    {
        Btn = GetComponent<Button>();
        CountDown = UITools.RecursionSearch(transform.transform, "CountDown").GetComponent<Text>();
        GameEventManager.instance.AddEvent(GameEventEnum.EncounterGiftsUpdate, CheckActive);
        GameEventManager.instance.AddEvent<ProtoMessage.TriggerPacks>(GameEventEnum.TriggerEncounterGifts,CheckActive);
        Btn.onClick.AddListener(OnBtnClick);
        
    }
    
    private void OnEnable()
    {
        CheckActive();
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    private void OnDestroy()
    {
        GameEventManager.instance.RemoveEvent(GameEventEnum.EncounterGiftsUpdate, CheckActive);
        GameEventManager.instance.RemoveEvent<ProtoMessage.TriggerPacks>(GameEventEnum.TriggerEncounterGifts,CheckActive);
    }

    //检测按钮显示状态
    private void CheckActive()
    {
        var packs = BaseManager<EncounterManager>.instance.GetTriggerPacks();
        // Hiding the button fires OnDisable, which stops any running countdown.
        gameObject.SetActive(packs.Count>0);
        if (packs.Count > 0)
        {
            // StartCoroutine cannot run on an inactive object, so the countdown is started only
            // when the button is really visible.
            if (gameObject.activeInHierarchy)
            {
                SetCountDown(packs);
            }
            BaseManager<EncounterManager>.Instance.CheckTriggerPack();
            // Red points are recomputed first, then the UpdatePoint event is raised so listeners
            // read the fresh data.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.UpdatePoint,TrackPointType.C_EncounterGift);
        }
    }

    //礼包刷新
    private void CheckActive(ProtoMessage.TriggerPacks _Pack)
    {
        CheckActive();
        // The refresh runs before the dialog, so the button is already visible when the tips panel
        // opens.
        TriggerNewGift(_Pack);
    }
    
    //设置倒计时显示
    private void SetCountDown(List<EncounterManager.TriggerPackData> _Packs)
    {
        
        // After sorting in ascending order, index 0 holds the pack that ends soonest. The list is
        // non-empty here, because CheckActive checks the count.
        _Packs.Sort((a,b) =>a.EndTime.CompareTo(b.EndTime));
        StopAllCoroutines();
        StartCoroutine(StartCountDown(_Packs[0].EndTime));
    }

    private IEnumerator StartCountDown(long _time)
    {
        CountDown.gameObject.SetActive(true);
        // EndTime is in milliseconds, while the server time is in seconds and is scaled by 1000.
        long RestTime = _time - TimeHelper.GetServerUnixTime()*1000;
        while (RestTime>0)
        {
            CountDown.text = UIHelp.ShowTime(RestTime);
            yield return new WaitForSeconds(1f);
            // The remaining time is decremented per tick rather than read again from the clock.
            // For example, 3500 ms left shows 3500, 2500, 1500 and 500, then the label hides.
            RestTime-=1000;
        }
        CountDown.gameObject.SetActive(false);
    }

    private void OnBtnClick()
    {
        //打开界面 礼包界面
        UIManager.Instance.HideUI("ui_chat_panel", false);
        UIManager.Instance.HideUI("ui_main_panel", false);
        UIManager.Instance.ShowUI("ui_EncounterGift_Panel");
    }
    
    //触发新的礼包


    private void TriggerNewGift(ProtoMessage.TriggerPacks _Pack)
    {
        var def = SingleInstance<TriggerPacksDefManager>.instance.GetDataByID(_Pack.modelId);
        if (def!= null)
        {
            Action<bool> sureCallback = (bool bol) =>
            {
                OnBtnClick();
            };
        
            Action cancelCallback = () =>
            {
            };

            // The message template gets def.m_hint and def.m_title in that order. Confirming opens
            // the gift panel, and cancelling does nothing.
            UIManager.Instance.ShowUI("ui_tips_panel", 1, String.Format(Helper.GetLanguage(50010477), def.m_hint, def.m_title), sureCallback, cancelCallback,false, Helper.GetLanguage(50010070), Helper.GetLanguage(60000080));
        }
    }
}
