/*
 * Runs a countdown for the flag battle application prompt and closes the prompt when it expires or
 * the player acts. SetInfo reads the end time from the BattleManager sign entry keyed
 * FLAG_BATTLE_APPLY_BUTTON. CountDown updates the label once per second. Timeout, the apply button
 * and the close button each hide the panel and raise Close_Push with that same key. SetInfo must
 * be called while the object is active, because it starts a coroutine.
 */
using System.Collections;
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

public class FlagBattleApplyEntry : MonoBehaviour
{
    private Button btnBattle;
    private Button btnClose;

    private void Awake()
    {
        btnBattle = transform.Find("Button").GetComponent<Button>();
        btnClose = transform.Find("BtnClose").GetComponent<Button>();
        btnBattle.onClick.AddListener(() => { OnClickBattleFieldApply(); });
        btnClose.onClick.AddListener(() => { OnClickClose(); });
    }

    public void SetInfo()
    {
        var time = transform.Find("Time").GetComponent<Text>();
        foreach (var kv in BaseManager<BattleManager>.instance.battleSignDic)
        {
            if (kv.Key == InhaulCableEnum.FLAG_BATTLE_APPLY_BUTTON)
            {
                // endTime and the current time are in milliseconds; multiplying by 0.001 gives
                // seconds, for example 90000 ms ahead becomes 90.
                var timeDif = (kv.Value.endTime - TimeHelper.UnixTimeMSec()) * 0.001f;
                if (timeDif > 0)
                {
                    // Clears any running countdown so repeated SetInfo calls don't stack chains.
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
    /// Each step starts a fresh coroutine with one second less instead of looping. Example: 2
    /// shows, then 1, then 0, and one second after 0 is shown the panel closes.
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
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.FLAG_BATTLE_APPLY_BUTTON);
        }
        else
        {
            StartCoroutine(CountDown(duration - 1, timeTxt));
        }
    }

    public void OnClickBattleFieldApply()
    {
        // Opens the battlefield panel with argument 1 and then dismisses this prompt.
        UIManager.Instance.ShowUI("ui_battlefield_panel", 1);
        gameObject.SetActive(false);
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.FLAG_BATTLE_APPLY_BUTTON);
    }

    public void OnClickClose()
    {
        gameObject.SetActive(false);
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Close_Push, InhaulCableEnum.FLAG_BATTLE_APPLY_BUTTON);
    }
}
