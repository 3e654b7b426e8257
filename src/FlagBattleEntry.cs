/*
 * Prompt for entering the flag battle: a countdown label plus a button that asks for confirmation
 * before sending the entry request. SetInfo() takes the end time from the BattleManager sign entry
 * keyed FLAG_BATTLE_BUTTON and drives CountDown, which hides the panel and raises Close_Push with
 * that key when time runs out. The battle button doesn't close the panel. Only the close button
 * and the timeout do. The four-argument SetInfo only stores guild values on the instance.
 */
using System.Collections;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

public class FlagBattleEntry : MonoBehaviour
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
            if (kv.Key == InhaulCableEnum.FLAG_BATTLE_BUTTON)
            {
                // Milliseconds to seconds, for example an end time 30000 ms ahead gives 30.
                var timeDif = (kv.Value.endTime - TimeHelper.UnixTimeMSec()) * 0.001f;
                if (timeDif > 0)
                {
                    // Stops an earlier chain before starting, so only one countdown writes the
                    // label.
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
    /// Recurses once per second with duration minus one; the close happens one second after a value
    /// at or below zero is shown.
    /// </summary>
    IEnumerator CountDown(float duration, Text timeTxt)
    {
        timeTxt.text = TimeHelper.SecondToHour(duration);
        yield return new WaitForSeconds(1.0f);
        if (duration <= 0)
        {
            StopCoroutine(CountDown(duration, timeTxt));
            timeTxt.text =string.Empty;
            gameObject.SetActive(false);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.FLAG_BATTLE_BUTTON);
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
        string content = Helper.GetLanguage(50010224);
        // The callback taking a bool sends the flag battle entry request, and the second callback
        // does nothing. The two button labels come from the language table.
        UI.UITipsPanel.DoSimple(content, true, (b) =>
        {
            BaseManager<BattleManager>.instance.ReqEnterFlagBattle();
        }, () =>
        {
        },
        false, Helper.GetLanguage(60000065), Helper.GetLanguage(60000061));
    }

    public void OnClickClose()
    {
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.FLAG_BATTLE_BUTTON);
        gameObject.SetActive(false);
    }
}
