/*
 * Row of the flag battle end screen: its Text widgets are found by name on the first UpdateItem,
 * then each call writes the player's name, kill, protect-flag and rob-flag points and their total.
 */
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;

namespace UI
{
    public class UIBattlefieldEndItem : MonoBehaviour
    {
        private Text textName;
        private Text textScore;
        private Text textKill;
        private Text textSave;
        private Text textRating;

        private bool bInit = false;

        void Init()
        {
            textName = UITools.RecursionSearch(transform, "TextPlayerName").GetComponent<Text>();
            textScore = UITools.RecursionSearch(transform, "TextScore").GetComponent<Text>();
            textKill = UITools.RecursionSearch(transform, "TextKill").GetComponent<Text>();
            textSave = UITools.RecursionSearch(transform, "TextSave").GetComponent<Text>();
            textRating = UITools.RecursionSearch(transform, "TextRating").GetComponent<Text>();
        }

        public void UpdateItem(ProtoMessage.FlagBattlePlayerInfo record)
        {
            // Lookups run only on the first call; later calls reuse the cached Text references.
            if (!bInit)
            {
                Init();
            }
            bInit = true;

            // The total is the sum of the three point fields, e.g. 10 kill, 5 protect and 3 rob
            // show 18.
            textScore.text = (record.killIntegral + record.protectFlagIntegral + record.robFlagIntegral).ToString() ;
            textName.text = record.playerName;
            textKill.text = record.killIntegral.ToString();
            textSave.text = record.protectFlagIntegral.ToString();
            textRating.text = record.robFlagIntegral.ToString();
        }
    }
}
