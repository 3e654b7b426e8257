/*
 * Shows a battlefield status panel that, while enabled, asks the server for battle statistics
 * every three seconds and writes the reply's person count, points, rank and award count into its
 * text fields. Awake looks up one fixed goods definition and loads its icon into iconGet
 * asynchronously. OnEnable subscribes to the statistics event and starts the polling coroutine,
 * and OnDisable stops it and unsubscribes, so replies update the panel only while it is active.
 * The leave button asks for confirmation before sending the leave request, and the report button
 * requests the ranking.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Util.Resources;
using ProtoMessage;
using Util;
using Game;

namespace UI
{
    public class UIBattlefieldLifeMiniPanel : MonoBehaviour
    {
        [SerializeField]
        private Image iconGet;
        [SerializeField]
        private Text textNum;
        [SerializeField]
        private Text textPoint;
        [SerializeField]
        private Text textRank;
        [SerializeField]
        private Text textAwardNum;
        [SerializeField]
        private Text textFirst;


        private void Awake()
        {
            int itemId = 3000092;
            GoodsDef itemChunkTel = GoodsDefManager.instance.GetDataByID(itemId);
            ResourceManager.instance.LoadSpriteAsset(itemChunkTel.m_icon, (Sprite sprite) =>
            {
                iconGet.sprite = sprite;
            });


        }

        void OnEnable()
        {
            GameEventManager.instance.AddEvent<DestinyBattleStatisticsResponse>(Game.GameEventEnum.Update_DestinyBattleStatisticsInfo, UpdateDestinyBattleStatisticsInfo);

            // Stopping any running coroutine first means only one polling loop can exist after
            // repeated enables.
            StopAllCoroutines();
            StartCoroutine(WaitForBattleFlagInfo());
        }

        void OnDisable()
        {
            StopAllCoroutines();
            GameEventManager.instance.RemoveEvent<DestinyBattleStatisticsResponse>(Game.GameEventEnum.Update_DestinyBattleStatisticsInfo, UpdateDestinyBattleStatisticsInfo);
        }

        public IEnumerator WaitForBattleFlagInfo()
        {
            while (true)
            {
                // The request goes out at once on each pass and then waits three seconds; replies
                // arrive through the event handled by UpdateDestinyBattleStatisticsInfo, not as a
                // return value.
                BattleManager.instance.ReqDestinyBattleStatistics();

                yield return new WaitForSeconds(3);
            }
        }

        public void OnClickLeave()
        {
            // The leave request is sent from the dialog's callback, which ignores its bool
            // argument.
            UITipsPanel.DoSimple(Helper.GetLanguage(50010332), true, (bool b) => 
            {
                BattleManager.instance.ReqLeaveBattleField();
            },
            null,false,  Helper.GetLanguage(50010162), Helper.GetLanguage(50010183));
        }

        public void OnClickReport()
        {
            BattleManager.Instance.ReqDestinyBattleRanking();

        }

        private void UpdateDestinyBattleStatisticsInfo(DestinyBattleStatisticsResponse msg)
        {
            textNum.text = msg.personNumber.ToString();
            textPoint.text = msg.integral.ToString();
            textRank.text = msg.selfRank.ToString();
            textAwardNum.text = msg.awardCount.ToString();



        }
    }
}
