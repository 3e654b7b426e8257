/*
 * Fills one player row of the guild battle result detail. It looks up its six Text children on the
 * first UpdateItem call and caches them. Each call writes the name, kills, deaths, guild post,
 * level and fight value from the player info.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using Util;
using Util.SingleInstance;
namespace UI
{
    public class UIGuildBattleResultDetailItem : MonoBehaviour
    {
        private Text textName;
        private Text textLevel;
        private Text textFight;
        private Text textCareer;
        private Text textKill;
        private Text textDeath;
        private bool bInit;

        void Init()
        {
            textName = UITools.RecursionSearch(transform, "TextName").GetComponent<Text>();
            textKill = UITools.RecursionSearch(transform, "TextKill").GetComponent<Text>();
            textDeath = UITools.RecursionSearch(transform, "TextDeath").GetComponent<Text>();
            textCareer = UITools.RecursionSearch(transform, "TextCareer").GetComponent<Text>();
            textFight = UITools.RecursionSearch(transform, "TextFight").GetComponent<Text>();
            textLevel = UITools.RecursionSearch(transform, "TextLevel").GetComponent<Text>();
        }

        public void UpdateItem(ProtoMessage.GuildChallengePlayerInfo info, int teamside)
        {
            if (!bInit)
            {
                Init();
            }
            // The flag is set after Init so that only the first call searches the hierarchy.
            bInit = true;
            textName.text = info.name;
            textKill.text = info.killNumber.ToString();
            textDeath.text = info.deathNumber.ToString();
            // The post field holds a number, which StringMananger turns into the displayed post
            // name.
            textCareer.text = SingleInstance<StringMananger>.instance.GetGuildPostName(info.member_post);
            textLevel.text = info.member_level.ToString();
            textFight.text = info.member_fight.ToString();
        }

    }
}
