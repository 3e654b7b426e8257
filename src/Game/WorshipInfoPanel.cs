/*
 * Shows worship progress, lucky draw counts, total experience, bonus info and a countdown to the
 * worship end time. Awake caches the Text children by name and the worship definition. OnEnable
 * subscribes to the update and level up events, resets the countdown and fills the panel once.
 * Update then ticks the countdown down every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

namespace Game
{
    public class WorshipInfoPanel : MonoBehaviour
    {
        Text textEndTime;
        Text textWorshipNUm;
        Text textLuckDrawNum;
        Text textExp;
        Text textInfo;

        WorshipDef worshipDef;
        float countTime;

        void Awake()
        {
            worshipDef = BaseManager<WorshipManager>.instance.GetWorshipDef();
            textEndTime = UITools.RecursionSearch(transform, "TextEndTime").GetComponent<Text>();
            textWorshipNUm = UITools.RecursionSearch(transform, "TextWorshipNUm").GetComponent<Text>();
            textLuckDrawNum = UITools.RecursionSearch(transform, "TextLuckDrawNum").GetComponent<Text>();
            textExp = UITools.RecursionSearch(transform, "TextExp").GetComponent<Text>();
            textInfo = UITools.RecursionSearch(transform, "TextInfo").GetComponent<Text>();
        }

        void OnEnable()
        {
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.WorshipUpdate, UpdateUI);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.MainCharacterLevelUp, LevelUp);

            // Zeroing here lets the next UpdateUI reseed the countdown from the server end time.
            countTime = 0f;
            UpdateUI();
            LevelUp();
        }

        void OnDisable()
        {
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.WorshipUpdate, UpdateUI);
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.MainCharacterLevelUp, LevelUp);
        }

        void LevelUp()
        {
            // Fills the language string with the definition's exp interval and the current
            // per-tick exp. It reruns on level up because the value from AddOneExp may change with
            // level.
            textInfo.text = string.Format(Helper.GetLanguage(60001302), worshipDef.m_expAddTime, BaseManager<WorshipManager>.instance.AddOneExp());
        }

        void UpdateUI()
        {
            var response = BaseManager<WorshipManager>.instance.response;

            if (response != null)
            {
                textWorshipNUm.text = response.worshipAlreadyNum + "/" + worshipDef.m_worshipNum;
                textLuckDrawNum.text = response.luckDrawAlreadyNum + "/" + response.luckDrawTotalNum;
                textExp.text = Helper.NumberFormatW(response.totalExp);

                // Seeds only while the countdown is within 0.1 of zero, so later WorshipUpdate
                // events leave a running countdown alone. For example, endTime 1000 and UnixTime
                // 400 give 600.
                if (Mathf.Abs(countTime) < 0.1f)
                {
                    countTime = response.endTime - TimeHelper.UnixTime();
                }
               
            }


        }

        void Update()
        {
            // Counts down by frame time; once it reaches zero or below, the label is cleared.
            if (countTime > 0)
            {
                countTime -= Time.deltaTime;
                textEndTime.text = TimeHelper.SecondToHour(countTime);
            }
            else
            {
                textEndTime.text = string.Empty;
            }
        }
    }
}
