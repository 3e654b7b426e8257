/*
 * Prompt for the guild challenge application, with a countdown to the sign-up end time from the
 * BattleManager entry keyed GUILD_CHANNEL_APPLY_BUTTON. CountDown ticks once per second and on
 * expiry hides the panel and raises Close_Push with that key. The battle button opens a
 * confirmation dialog and at once dismisses this panel without waiting for the answer. The
 * application request is sent only from the dialog's callback, so it can arrive after this panel
 * is already inactive.
 */
using System.Collections;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

public class GuildBattleApplyEntry : MonoBehaviour
{
    private Button btnBattle;
    private Button btnClose;
    string guildName;
    int killLimit;
    int peopleLimit;
    long guildid;

    private void Awake()
    {
        btnBattle = transform.Find("Button").GetComponent<Button>();
        btnClose = transform.Find("BtnClose").GetComponent<Button>();
        btnBattle.onClick.AddListener(() => { OnClickBattleField(); });
        btnClose.onClick.AddListener(() => { OnClickClose(); });
    }

    public void SetInfo()
    {
        var time = transform.Find("Time").GetComponent<Text>();
        foreach (var kv in BaseManager<BattleManager>.instance.battleSignDic)
        {
            if (kv.Key == InhaulCableEnum.GUILD_CHANNEL_APPLY_BUTTON)
            {
                // Converts the millisecond gap to seconds, for example 120000 ms becomes 120.
                var timeDif = (kv.Value.endTime - TimeHelper.UnixTimeMSec()) * 0.001f;
                if (timeDif > 0)
                {
                    // Stops any earlier chain so that repeated SetInfo calls leave only one
                    // countdown.
                    StopAllCoroutines();
                    StartCoroutine(CountDown(timeDif, time));
                }
                else
                {
                    time.text = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Shows the value, waits a second, then either closes (duration at or below zero) or starts a
    /// new step with one second less.
    /// </summary>
    IEnumerator CountDown(float duration, Text timeTxt)
    {
        timeTxt.text = TimeHelper.SecondToHour(duration);
        yield return new WaitForSeconds(1.0f);
        if (duration <= 0)
        {
            StopCoroutine(CountDown(duration, timeTxt));
            timeTxt.text = string.Empty;
            gameObject.SetActive(false);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.GUILD_CHANNEL_APPLY_BUTTON);
        }
        else
        {
            StartCoroutine(CountDown(duration - 1, timeTxt));
        }
    }

    public void OnClickBattleField()
    {
        string content = Helper.GetLanguage(50010225);
        // The bool callback sends the guild challenge application, and the other callback is
        // empty.
        UI.UITipsPanel.DoSimple(content, true, (b) =>
        {
            BaseManager<BattleManager>.instance.ReqGuildChallengeApply();
        }, () =>
        {
        },
        false, Helper.GetLanguage(60000062), Helper.GetLanguage(60000080));
        // These run right after the dialog opens, not after the player answers it.
        gameObject.SetActive(false);
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.GUILD_CHANNEL_APPLY_BUTTON);
    }

    public void OnClickClose()
    {
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.GUILD_CHANNEL_APPLY_BUTTON);
        gameObject.SetActive(false);
    }
}
