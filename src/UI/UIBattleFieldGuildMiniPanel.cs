/*
 * Runs the small guild battle panel, which shows the win condition, the own and target scores, the
 * countdown and the holder of each challenge site. On enable it subscribes to newest state pushes
 * and fills the condition from global definition 124. It also resets both scores to 0 and writes
 * every configured site name with an empty state. Each later push overwrites the scores, names and
 * states. Update refreshes the countdown each frame on the fight map, and disabling unsubscribes
 * from the push.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using Util;
using Util.SingleInstance;
using ProtoMessage;
using System.Collections.Generic;

namespace UI
{
    // 行会场景小界面
    public class UIBattleFieldGuildMiniPanel : MonoBehaviour
    {
        [SerializeField]
        Text textLeftTime;
        [SerializeField]
        Text textCondition;
        [SerializeField]
        Text textCurScore;
        [SerializeField]
        Text textOtherScore;
        [SerializeField]
        Text[] textState;
        [SerializeField]
        Text[] textName;

        // 战斗倒计时
        ServerUnixTimeCounter battleCounter;

        void Awake()
        {
            // Runs once when the component is created: it makes the parent of the target score
            // text visible before any data arrives.
            textOtherScore.transform.parent.gameObject.SetActive(true);
        }

        void OnEnable()
        {
            // 行会战场有实时响应
            SingleInstance<GameEventManager>.instance.AddEvent<GuildChallengeNewestResponse>(GameEventEnum.Update_GuildChallengeNewest, UpdateGuildChallengeNewest);

            // The definition's value is used as a string and is put into the condition text
            // unchanged.
            string score = SingleInstance<GlobalDefManager>.instance.GetDataByID(124).m_value;
            textCondition.text = string.Format(Helper.GetLanguage(50010318), score);

            // Taken again on every enable, so the countdown follows whatever end time the battle
            // manager holds at that moment.
            battleCounter = BaseManager<BattleManager>.instance.EndTime;
            textCurScore.text = "0";
            textOtherScore.text = "0";

            Dictionary<int, GuildChallengeSiteDef> guildChallengeSiteDefs = SingleInstance<GuildChallengeSiteDefManager>.instance.data;

            // Copies the dictionary values into a list so they can be indexed. Row i of textName
            // and textState then shows the i-th site in the dictionary's enumeration order.
            List<GuildChallengeSiteDef> siteDefs = new List<GuildChallengeSiteDef>();
            foreach (var site in guildChallengeSiteDefs)
            {
                siteDefs.Add(site.Value);
            }

            for (int i = 0; i < siteDefs.Count; ++i)
            {
                textName[i].text = siteDefs[i].m_name + ":";
                // States stay blank until the first push reports who holds each site.
                textState[i].text = string.Empty;
            }
        }

        void OnDisable()
        {
            SingleInstance<GameEventManager>.instance.RemoveEvent<GuildChallengeNewestResponse>(GameEventEnum.Update_GuildChallengeNewest, UpdateGuildChallengeNewest);
        }

        // 更新数据
        void UpdateGuildChallengeNewest(GuildChallengeNewestResponse msg)
        {
            textCurScore.text = msg.integral.ToString();
            textOtherScore.text = msg.targetIntegral.ToString();
            // The push decides the rows: site i of its list fills row i and replaces the config
            // name written on enable. Rows beyond the list's count keep their earlier text.
            for (int i = 0; i < msg.challengeSiteList.Count; ++i)
            {
                textName[i].text = msg.challengeSiteList[i].name + ":";
                // teamSide 0 selects the first state text, the main character's own TeamSide the
                // second, and any other value the third. For example, with the own side 1, a site
                // with side 2 gets the third text.
                if (msg.challengeSiteList[i].teamSide == 0)
                {
                    textState[i].text = Helper.GetLanguage(50010319);
                }
                else if (msg.challengeSiteList[i].teamSide == MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.TeamSide)
                {
                    textState[i].text = Helper.GetLanguage(50010320);
                }
                else
                {
                    textState[i].text = Helper.GetLanguage(50010321);
                }
            }
        }
        // 点击离开战场
        public void OnClickLeaveBattleField()
        {
            // A confirmation dialog comes first; only its callback sends the leave request.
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

        void UpdateBattleFieldTime()
        {
            if (SingleInstance<SceneManager>.instance.CurSceneType == Map_Type.Fight_Map)
            {
                if (battleCounter == null)
                {
                    return;
                }
                // A negative remaining time clears the text. Outside the fight map the text is
                // left as it was.
                if (battleCounter.GetRemainTime() >= 0)
                {
                    textLeftTime.text = battleCounter.GetRemainTimeString();
                }
                else
                {
                    textLeftTime.text = string.Empty;
                }
            }
        }

        public void OnClickReport()
        {
            UIManager.Instance.ShowUI("ui_guildbattle_report_panel");
        }
    }//end of class
}
