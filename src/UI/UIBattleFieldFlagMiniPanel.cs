/*
 * Shows the player's own flag battle score breakdown and the battle countdown. On enable it takes
 * the battle manager's end time counter, subscribes to single battle updates, and starts a
 * coroutine that requests those statistics every 3 seconds. The responses arrive through the event
 * and fill the four score texts. Update refreshes the countdown each frame while the scene is the
 * fight map. Disabling unsubscribes and stops the polling, so requests are sent only while the
 * panel is active.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using Util;
using Util.SingleInstance;
using ProtoMessage;

namespace UI
{
    // 急行军场景界面
    public class UIBattleFieldFlagMiniPanel : MonoBehaviour
    {
        [SerializeField]
        Text textTime;
        [SerializeField]
        Text textScore;
        [SerializeField]
        Text textKill;
        [SerializeField]
        Text textSave;
        [SerializeField]
        Text textRating;

        ServerUnixTimeCounter battleCounter;

        void OnEnable()
        {
            battleCounter = BaseManager<BattleManager>.instance.EndTime;
            // 急行军只有积分更新响应
            SingleInstance<GameEventManager>.instance.AddEvent<FlagBattleSingleResponse>(GameEventEnum.Update_FlagBattleSingle, UpdateFlagBattleSingle);
            // Clears any loop still running before a new one starts, so enabling the panel leaves
            // a single request loop.
            StopAllCoroutines();
            StartCoroutine(WaitForBattleFlagInfo());
        }

        void OnDisable()
        {
            SingleInstance<GameEventManager>.instance.RemoveEvent<FlagBattleSingleResponse>(GameEventEnum.Update_FlagBattleSingle, UpdateFlagBattleSingle);
            StopAllCoroutines();
        }

        // 更新个人积分
        void UpdateFlagBattleSingle(FlagBattleSingleResponse msg)
        {
            // The total is the sum of the three parts shown below it, e.g. kill 10 + protect 5 +
            // rob 3 shows 18.
            textScore.text = (msg.statistics.killIntegral + msg.statistics.protectFlagIntegral + msg.statistics.robFlagIntegral).ToString();
            textKill.text = msg.statistics.killIntegral.ToString();
            textSave.text = msg.statistics.protectFlagIntegral.ToString();
            textRating.text = msg.statistics.robFlagIntegral.ToString();
        }

        // 获取个人战场战况的请求。只有个人积分
        public IEnumerator WaitForBattleFlagInfo()
        {
            // The loop has no exit of its own; StopAllCoroutines in OnDisable or OnEnable ends it.
            while (true)
            {
                BaseManager<BattleManager>.instance.ReqFlagBattleSingle();
                yield return new WaitForSeconds(3);
            }
        }
        // 离开战场点击
        public void OnClickLeaveBattleField()
        {
            // The leave request is sent only from the dialog's callback, not by the click itself.
            UITipsPanel.DoSimple(
                Helper.GetLanguage(50010317),
                true,
                b =>
                {
                    BaseManager<BattleManager>.instance.ReqLeaveBattleField();
                },
                null,
                false,
                Helper.GetLanguage(50010162),
                Helper.GetLanguage(50010183));
        }

        void Update()
        {
            UpdateBattleFieldTime();
        }

        // 更新倒计时
        void UpdateBattleFieldTime()
        {
            if (SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Fight_Map)
            {
                // If the battle manager had no counter when the panel was enabled, the time text
                // is left untouched.
                if (battleCounter == null)
                {
                    return;
                }
                // A negative remaining time blanks the text; zero still shows the formatted time.
                // Outside the fight map the text keeps its last value.
                if (battleCounter.GetRemainTime() >= 0)
                {
                    textTime.text = battleCounter.GetRemainTimeString();
                }
                else
                {
                    textTime.text = string.Empty;
                }
            }
        }

        // 点击战报
        public void OnClickReport()
        {
            UIManager.Instance.ShowUI("ui_flagbattle_report_panel");
        }
    }
}
