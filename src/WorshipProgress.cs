/*
 * Drives the worship button and its progress bar. A trigger event swaps the Go button for the
 * Worship button when the player enters or leaves the worship area, and tells the manager. Go
 * walks the character to the configured worship point. Worship puts the character in the collect
 * state and fills the bar over duration seconds. Each full bar sends a worship request and starts
 * again while the cached daily count allows it. Leaving the collect state, leaving the area or
 * closing stops the bar and resets it.
 */
using System;
using DG.Tweening;
using Game;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using LitJson;
using UIFrameWork;
using Util.Network;
using AI;

/// <summary>
/// 膜拜进度条
/// </summary>
public class WorshipProgress : MonoBehaviour
{
    /// <summary>
    /// Seconds needed to fill the bar once.
    /// </summary>
    private float duration = 3;
    private GameObject buttonGO, buttonWorship;
    private RectTransform effect;
    private Image progress;
    private Text countText;
    private CollectionManager.CollectionData data;
    /// <summary>
    /// The running fill tween, killed before a new one starts and whenever worship stops.
    /// </summary>
    private Tweener t;
    private WorshipDef worshipDef;

    private bool isWorking;
    /// <summary>
    /// Last worship state cached by the manager. It is null until a response has arrived, and
    /// OnClickWorship refuses to start while it is null.
    /// </summary>
    private WorshipInActionResponse _response;

    /// <summary>
    /// The trigger listener is added here and removed in OnDestroy, so it also runs while the
    /// object is disabled.
    /// </summary>
    private void Awake()
    {
        buttonGO = UITools.RecursionSearch(transform, "ButtonGO").gameObject;
        buttonWorship = UITools.RecursionSearch(transform, "ButtotWorship").gameObject;
        effect = UITools.RecursionSearch(transform, "Effect").GetComponent<RectTransform>();
        progress = UITools.RecursionSearch(transform, "Progress").GetComponent<Image>();
        countText = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();

        worshipDef = Util.BaseManager<WorshipManager>.instance.GetWorshipDef();

        buttonWorship.SetActive(false);
        ResetProgress();

        SingleInstance<GameEventManager>.instance.AddEvent<bool>(GameEventEnum.WorshipTrigger, OnWorshipTrigger);
    }

    /// <summary>
    /// Leaving the area while the bar is running ends the worship and returns the character to
    /// idle.
    /// </summary>
    private void OnWorshipTrigger(bool isEnter)
    {
        buttonGO.SetActive(!isEnter);
        buttonWorship.SetActive(isEnter);

        if (isEnter)
        {
            BaseManager<WorshipManager>.instance.RequestWorshipEnter();
        }
        else
        {
            BaseManager<WorshipManager>.instance.RequestWorshipExit();
            if (isWorking)
            {
                Over();
            }
        }
    }

    private void OnDestroy()
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent<bool>(GameEventEnum.WorshipTrigger, OnWorshipTrigger);
    }

    private void ResetProgress()
    {
        progress.fillAmount = 0;
        effect.gameObject.SetActive(false);
        countText.text = Helper.GetLanguage(60001296); // "膜拜进度:0/";
        isWorking = false;
    }

    /// <summary>
    /// Refreshes the count immediately, because the manager may already hold a response from before
    /// this object was enabled.
    /// </summary>
    private void OnEnable()
    {
        SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.WorshipUpdate, OnResponse);
        OnResponse();
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.WorshipUpdate, OnResponse);
    }

    void OnResponse()
    {
       
        _response = BaseManager<WorshipManager>.instance.response;
        if (_response != null)
        {
            // Shows done over limit after the prefix, for example 2/5.
            countText.text = Helper.GetLanguage(60001296) + _response.worshipAlreadyNum + "/" + worshipDef.m_worshipNum;
        }
    }

    /// <summary>
    /// 关闭膜拜 
    /// </summary>
    public void OnClickClose()
    {
        // If worship is running, the tween is killed before Over so its OnComplete cannot send
        // another request.
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.WORSHIP_BUTTON);
        if (isWorking)
        {
            if (t != null)
            {
                t.Kill();
            }
            Over();
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击查看膜拜奖励
    /// </summary>
    public void OnClickAward()
    {
        UIManager.Instance.ShowUI("ui_worship_panel");
    }

    /// <summary>
    /// 开始膜拜 
    /// </summary>
    public void OnClickWorship()
    {
        // Starts only if the cached response shows remaining worships, the daily limit minus those
        // already done.
        if(_response !=null&& (worshipDef.m_worshipNum - _response.worshipAlreadyNum) >0)
        {
            StartWorship();
        }
        else
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(60001289)); //"今日膜拜次数已达上限");
        }
    
    }

    /// <summary>
    /// 前往
    /// </summary>
    public void OnClickGO()
    {
        // Below the minimum level, only a tip is shown.
        if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level < worshipDef.m_minLevel)
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(901));
            return;
        }
       
        string pos = worshipDef.m_corePosition;
        // The position config is JSON with x, y and z members, each parsed as a float.
        JsonData des = JsonMapper.ToObject(pos);
        Vector3 endPoint =new Vector3();
        endPoint.x = float.Parse(des["x"].ToString());
        endPoint.y = float.Parse(des["y"].ToString());
        endPoint.z = float.Parse(des["z"].ToString());

        // Already inside the circle of radius m_radiust around that point: a tip is shown instead
        // of moving.
        Circle c =new Circle(endPoint, worshipDef.m_radiust);        bool isinside = c.Contains(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position);
        if (isinside)
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips,
                Helper.GetLanguage(60001310));
        }
        else
        {
           
           MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeStateIdle();
            BaseManager<MainCharacterAIHelper>.Instance.MoveToTargetPos(worshipDef.m_mapId,()=>endPoint, 10f, ()=>
            {
               
            });
        }
    }

    /// <summary>
    /// 膜拜 读条动效
    /// </summary>
    public void StartWorship()
    {
        // Entering the collect state first matters, because Update stops the bar as soon as the
        // character is in any other state.
        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.COLLECT_STATE);
        effect.gameObject.SetActive(true);
        Working();
    }

    /// <summary>
    /// 膜拜结束
    /// </summary>
    private void Over()
    {
        MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.ChangeState(CharacterStateType.IDLE_STATE);
        ResetProgress();
    }

    private void Update()
    {
        if (isWorking)
        {
            // Moving or any other action that leaves the collect state cancels the bar. This path
            // resets the progress but does not set the idle state.
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.GetInstance().GetState() != CharacterStateType.COLLECT_STATE)
            {
                ResetProgress();
                if (t != null)
                {
                    t.Kill();
                }
            }
        }
    }

    void Working()
    {
        progress.fillAmount = 0;
        isWorking = true;
        if (t != null)
        {
            t.Kill();
        }

        // Fills linearly from 0 to 1. The effect turns -360 degrees times the fill amount, so at
        // half it sits at -180 and makes one full turn per fill. On completion, the remaining
        // count from _response decides whether to repeat or to stop.
        t = progress.DOFillAmount(1, duration).SetEase(Ease.Linear).OnComplete(() =>
        {
            BaseManager<WorshipManager>.instance.ReqWorship();
            if (worshipDef.m_worshipNum - _response.worshipAlreadyNum > 0)
            {
                
                Working();
            }
            else
            {
                Over();
            }
        }).OnUpdate(() => { effect.localEulerAngles = -360 * progress.fillAmount * Vector3.forward; });
    }
}
