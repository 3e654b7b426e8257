/*
 * Fills one row of the damage record list. Child texts and the rank icon are found by name on
 * first use. It then writes the player's name, damage dealt, healing, damage taken and a weighted
 * total, and marks the rank with a medal sprite for the top three or a plain number below that.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Util.Resources;

namespace UI
{
    public class UIMapInstanceRecordItem : MonoBehaviour
    {
        Image iconRank;
        Text textName;
        Text textRank;
        Text textFight;
        Text textRecover;
        Text textHurt;
        Text textRating;  //总评

        /// <summary>
        /// Set after the first UpdateItem so the recursive searches in Init run only once per row.
        /// </summary>
        bool bInit = false;
        MapinstanceDef selectDef;

        void Init()
        {
            iconRank = UITools.RecursionSearch(transform, "ImageRank").GetComponent<Image>();
            textName = UITools.RecursionSearch(transform, "TextPlayerName").GetComponent<Text>();

            textRank = UITools.RecursionSearch(transform, "TextRank").GetComponent<Text>();
            textFight = UITools.RecursionSearch(transform, "TextFight").GetComponent<Text>();
            textRecover = UITools.RecursionSearch(transform, "TextRecover").GetComponent<Text>();
            textHurt = UITools.RecursionSearch(transform, "TextHurt").GetComponent<Text>();
            textRating = UITools.RecursionSearch(transform, "TextRating").GetComponent<Text>();
        }

        // Use this for initialization
        void Start()
        {
        }

        public void UpdateItem(DamageRecord record, int index)
        {
            if (!bInit)
            {
                Init();
            }

            bInit = true;
            // Renames the GameObject after the player ID so each row carries that ID in the
            // hierarchy.
            name = "mapInstanceRankItem_" + record.playerId;
            textName.text = record.name;

            textFight.text = record.releaseDamage.ToString();
            textRecover.text = record.recoverHP.ToString();
            textHurt.text = record.bearDamage.ToString();
            // Total = damage + 5 × healing + 2 × damage taken; for 1000, 200 and 300 that gives
            // 1000 + 1000 + 600 = 2600.
            textRating.text = (record.releaseDamage + record.recoverHP * 5 + record.bearDamage * 2).ToString();
            // Positions above 3 show the number and hide the icon. Positions 1–3 load a medal
            // sprite, and the load callback clears the number and shows the icon. The record panel
            // passes len + 1, so index starts at 1.
            if (index > 3)
            {
                textRank.text = index.ToString();
                iconRank.gameObject.SetActive(false);
            }
            else
            {
                string spriteName = string.Empty;
                if (index == 1)
                {
                    spriteName = "mingci_1";
                }
                else if (index == 2)
                {
                    spriteName = "mingci_2";
                }
                else if (index == 3)
                {
                    spriteName = "mingci_3";
                }
                ResourceManager.Instance.LoadSpriteAsset(spriteName, (Sprite sprite) =>
                {
                    iconRank.gameObject.SetActive(true);
                    textRank.text = string.Empty;
                    iconRank.sprite = sprite;
                }, true);
            }

        }

    }
}
