/*
 * Fills one ranked row of the destiny battle report. Child components are cached on the first
 * UpdateItem call. Each call sets the stripe background, the rank, the name, the fight value, the
 * level and the kill integral.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
namespace UI
{
    public class UILifeBattleReportItem : MonoBehaviour
    {

        private Text textName;
        private Text textRank;
        private Text textFight;
        private Text textLevel;
        private Text textScore;
        private GameObject Bg;

        private bool bInit;

        void Init()
        {
            textName = UITools.RecursionSearch(transform, "TextPlayerName").GetComponent<Text>();
            textRank = UITools.RecursionSearch(transform, "TextRank").GetComponent<Text>();
            textFight = UITools.RecursionSearch(transform, "TextFight").GetComponent<Text>();
            textLevel = UITools.RecursionSearch(transform, "TextLevel").GetComponent<Text>();
            textScore = UITools.RecursionSearch(transform, "TextScore").GetComponent<Text>();
            Bg = UITools.RecursionSearch(transform, "ImageBg").gameObject;
        }

        public void UpdateItem(ProtoMessage.DestinyPlayerInfo info, int rank)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            // The panel passes 1-based ranks, so rows 2, 4, 6 and so on show the background and
            // odd ranks do not.
            if ((rank) % 2 == 0)
            {
                Bg.SetActive(true);
            }
            else
            {

                Bg.SetActive(false);
            }
            textRank.text = rank.ToString();
            textName.text = info.name;
            textFight.text = info.member_fight.ToString();
            textLevel.text = info.member_level.ToString();
            textScore.text = info.killIntegral.ToString();
        }

    }
}
