/*
 * Prompt for entering the guild battle, with a countdown to the end time from the BattleManager
 * sign entry keyed GUILD_CHANNEL_BUTTON. CountDown ticks once per second and, at or below zero,
 * hides the panel and raises Close_Push with that key. The battle button asks for confirmation and
 * then requests entry with argument 4, leaving the panel open. The close button hides it and
 * raises the same event. The four-argument SetInfo only stores guild values on the instance.
 */
using System.Collections;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

public class GuildBattleEntry : MonoBehaviour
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
        btnBattle.onClick.AddListener(() => { OnClickBattleField();  });
        btnClose.onClick.AddListener(() => { OnClickClose(); });
    }

    public void SetInfo()
    {
        var time = transform.Find("Time").GetComponent<Text>();
        foreach (var kv in BaseManager<BattleManager>.instance.battleSignDic)
        {
            if (kv.Key == InhaulCableEnum.GUILD_CHANNEL_BUTTON)
            {
                // Milliseconds to seconds, for example 45000 ms ahead gives 45.
                var timeDif = (kv.Value.endTime - TimeHelper.UnixTimeMSec()) * 0.001f;
                if (timeDif > 0)
                {
                    // Keeps a single countdown running when SetInfo is called again.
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
    /// Counts down by starting a new coroutine each second; a value at or below zero shown on
    /// screen leads to closing one second later.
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
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.GUILD_CHANNEL_BUTTON);
        }
        else
        {
            StartCoroutine(CountDown(duration - 1, timeTxt));
        }
    }

    public void SetInfo(string name, int kill, int people, long id)
    {
        guildName = name;
        killLimit = kill;
        peopleLimit = people;
        guildid = id;
    }

    public void OnClickBattleField()
    {
        string content = Helper.GetLanguage(50010215);
        // The bool callback requests guild battle entry with argument 4, and the other callback
        // does nothing.
        UI.UITipsPanel.DoSimple(content, true, (b) =>
        {
            BaseManager<BattleManager>.instance.ReqEnterGuildBattle(4);
        }, () =>
        {
        },
        false, Helper.GetLanguage(60000065), Helper.GetLanguage(60000061));
    }

    public void OnClickClose()
    {
        gameObject.SetActive(false);
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.GUILD_CHANNEL_BUTTON);
    }
}
