/*
 * Shows a countdown for a world question event and a button that requests the question list from
 * the server. While enabled, the entry listens for the list response. The response opens the
 * answer panel with the question model IDs, hides this entry and marks its inhaul cable as type 2.
 * When the countdown reaches zero, the entry hides itself and raises Close_Push.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;

public class WorldAnswerEntry : MonoBehaviour
{
    private Text time;

    /// <summary>
    /// Running countdown, kept so that a new Show can stop the previous one first.
    /// </summary>
    private Coroutine timer;

    void Awake()
    {
        time = transform.Find("Time").GetComponent<Text>();
        UIEventListener.Get(transform.Find("Button").gameObject).OnClick = (go) =>
        {
            WorldQuestionListRequest request = new WorldQuestionListRequest();
            SingleInstance<TCPConnection>.Instance.Send(MID.WorldQuestionListReq, request);
        };
    }

    private void OnEnable()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent<WorldQuestionListResponse>(GameEventEnum.WorldQuestionListResponse, OnMessageWorldAnswer);
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<WorldQuestionListResponse>(GameEventEnum.WorldQuestionListResponse, OnMessageWorldAnswer);
    }

    /// <summary>
    /// Closes an open answer panel before restarting the countdown from the pushed message.
    /// </summary>
    public void Show(WorldQuestionPushResponse msg)
    {
        if (timer != null)
            StopCoroutine(timer);
        
        CheckOpenPanel();
        timer = StartCoroutine(CountDownWorld(time, msg));
        UIEventListener.Get(transform.Find("Button").gameObject).OnClick = (go) =>
        {
            WorldQuestionListRequest request = new WorldQuestionListRequest();
            SingleInstance<TCPConnection>.Instance.Send(MID.WorldQuestionListReq, request);
        };
    }

    private void CheckOpenPanel()
    {
        if (UIManager.Instance.IsShowPanel("ui_world_answer_panel"))
        {
            UIManager.Instance.HideUI("ui_world_answer_panel");
        }
    }

    /// <summary>
    /// Counts down one second per step from msg.countDown, showing minutes and seconds: 125 shows
    /// "02:05". TimeSpan.Minutes drops whole hours, so 3700 shows "01:40". A value of zero or less
    /// skips the loop and closes at once.
    /// </summary>
    IEnumerator CountDownWorld(Text t, WorldQuestionPushResponse msg)
    {
        int time = msg.countDown;

        while (time > 0)
        {
           
            TimeSpan ts = new TimeSpan(0, 0, time);
            t.text = string.Format("{0:00}:{1:00}", ts.Minutes, ts.Seconds);
            yield return new WaitForSeconds(1);
            time--;
        }
        gameObject.SetActive(false);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.QUESTION_WORLD);
    }

    /// <summary>
    /// Question model IDs are sent to the answer panel in the order the server lists them.
    /// </summary>
    void OnMessageWorldAnswer(WorldQuestionListResponse obj)
    {
        List<int> QuestionIDList = new List<int>();
        foreach (WorldQuestion item in obj.question)
        {
            QuestionIDList.Add(item.modelId);
        }
        UIManager.Instance.ShowUI("ui_world_answer_panel", QuestionIDList);
        gameObject.SetActive(false);
        BattleSignInfo tmpInhau = BaseManager<BattleManager>.instance.GetInhaulCable(InhaulCableEnum.QUESTION_WORLD);
        tmpInhau.type = 2;//0普通1帮会2世界
    }
    /// <summary>
    /// 关闭答题按钮
    /// </summary>
    public void OnClickClose()
    {
        gameObject.SetActive(false);
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.QUESTION_WORLD);
    }
}
