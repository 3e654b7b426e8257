/*
 * Push entry for a timed battle event. Its main button opens the battlefield panel, while its
 * close button hides the entry and raises Close_Push for DESTINY_BATTLE_BUTTON. SetInfo reads the
 * event end time from BattleManager's sign-up data and starts a one-second countdown. When the
 * countdown runs out, it hides the entry and raises the same Close_Push event.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using UnityEngine.UI;
using System.Collections;
using Game;
using UIFrameWork;

public class BattleFieldEntry : MonoBehaviour
{
    private Button btnBattle;
    private Button btnClose;
    void Awake()
    {
        btnBattle = transform.Find("Button").GetComponent<Button>();
        btnClose = transform.Find("BtnClose").GetComponent<Button>();
        btnBattle.onClick.AddListener(() =>
        {
            OnClickBattleField();
        });

        btnClose.onClick.AddListener(() =>
        {
            OnClickClose();
        });
    }

    public void SetInfo()
    {
        Text time = transform.Find("Time").GetComponent<Text>();
        foreach (KeyValuePair<InhaulCableEnum, BattleSignInfo> info in Util.BaseManager<BattleManager>.instance.battleSignDic)
        {
            if (info.Key == InhaulCableEnum.DESTINY_BATTLE_BUTTON)
            {
                // endTime and UnixTimeMSec are in milliseconds and the difference is scaled to
                // seconds, so an end 90,000 ms from now gives 90.
                float duration = (info.Value.endTime - TimeHelper.UnixTimeMSec()) * .001f;
                if (duration > 0)
                {
                    // Any running countdown is stopped first so repeated SetInfo calls don't stack
                    // timers on the same label.
                    StopAllCoroutines();
                    StartCoroutine(CountDown(duration, time));
                }
                else
                {
                    time.text = string.Empty;
                }
            }
        }
    }
    /// <summary>
    /// Each step shows the remaining time, waits one second, then starts a fresh coroutine with one
    /// second less. With 2 it shows 2, then 1, then 0, and one second after showing 0 it takes the
    /// closing branch.
    /// </summary>
    IEnumerator CountDown(float duration, Text timeTxt)
    {
        timeTxt.text = TimeHelper.SecondToHour(duration);
        yield return new WaitForSeconds(1);
        if (duration <= 0)
        {
            StopCoroutine(CountDown(duration, timeTxt));
            timeTxt.text = string.Empty;
            gameObject.SetActive(false);
            GameEventManager.Instance.OnEvent<InhaulCableEnum>(GameEventEnum.Close_Push, InhaulCableEnum.DESTINY_BATTLE_BUTTON);
        }
        else
        {
            StartCoroutine(CountDown(duration - 1, timeTxt));
        }
    }
    public void OnClickBattleField()
    {
        UIFrameWork.UIManager.Instance.ShowUI("ui_battlefield_panel");
    }
    public void OnClickClose()
    {
        gameObject.SetActive(false);
        GameEventManager.Instance.OnEvent<InhaulCableEnum>(GameEventEnum.Close_Push, InhaulCableEnum.DESTINY_BATTLE_BUTTON);
    }
}
