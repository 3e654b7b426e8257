/*
 * Fills one row of a flag-battle player table from a FlagBattlePlayerInfo. The first UpdateItem
 * call finds the named child Image and Text components and caches them. Every call then writes the
 * player's name, the three integral values and their sum, and loads a career icon asynchronously
 * into the cached Image.
 */
using ProtoMessage;
using Util;
using Util.Resources;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
namespace UI
{
    public class UIBattlefieldFlagRecordItem : MonoBehaviour
    {
        private Image iconCareer;
        private Text textName;
        private Text textScore;
        private Text textKill;
        private Text textSave;
        private Text textRating;
        private bool bInit = false;

        /// <summary>
        /// Runs once per instance: UpdateItem guards it with bInit, so later updates reuse the
        /// cached references instead of searching the hierarchy again.
        /// </summary>
        private void Init()
        {
            iconCareer = UITools.RecursionSearch(transform, "Career").GetComponent<Image>();
            textName = UITools.RecursionSearch(transform, "TextPlayerName").GetComponent<Text>();
            textScore = UITools.RecursionSearch(transform, "TextScore").GetComponent<Text>();
            textKill = UITools.RecursionSearch(transform, "TextKill").GetComponent<Text>();
            textSave = UITools.RecursionSearch(transform, "TextSave").GetComponent<Text>();
            textRating = UITools.RecursionSearch(transform, "TextRating").GetComponent<Text>();

        }

        public void UpdateItem(FlagBattlePlayerInfo record)
        {
            if(!bInit)
            {
                Init();
            }
            bInit = true;
            // The score column is the sum of the three integrals, e.g. 3 + 2 + 5 shows 10. The
            // Rating column shows robFlagIntegral alone.
            textScore.text = (record.killIntegral + record.protectFlagIntegral + record.robFlagIntegral).ToString();
            textName.text = record.playerName;            
            textKill.text = record.killIntegral.ToString();
            textSave.text = record.protectFlagIntegral.ToString();
            textRating.text = record.robFlagIntegral.ToString();

            // The career is set to Warrior, not taken from the record, so every row loads that
            // icon. The callback assigns the sprite whenever loading finishes.
            Career_Type career = Career_Type.Warrior;
            string iconName = GameDefine.GetCareerIconName2(career);
            ResourceManager.Instance.LoadSpriteAsset(iconName, sprite => { iconCareer.sprite = sprite; }, true);

        }

    }
}
