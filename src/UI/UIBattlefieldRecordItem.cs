/*
 * Fills one row of the damage table from a DamageRecord with the name, the damage dealt, healed
 * and taken, a computed rating, and a rank shown as either a number or an icon. Init looks up the
 * child references by name on the first UpdateItem and then reuses them, so the same row object
 * can be refilled by later updates.
 */
using UnityEngine.UI;
using UnityEngine;
using UIFrameWork;
using Util.Resources;
using Util.SingleInstance;
using ProtoMessage;
using Game;
using Util;

namespace UI
{
    public class UIBattlefieldRecordItem : MonoBehaviour
    {
        //Image 图像
        private Image iconRank;

        //Text 文字
        private Text textName;
        private Text textRank;
        private Text textFight;
        private Text textRecover;
        private Text textHurt;
        private Text textRating;

        /// <summary>
        /// Set after the first UpdateItem, so Init's name lookups run once per row.
        /// </summary>
        private bool bInit = false;
        private MapinstanceDef selectDef;
        private void Init()
        {
            //Icon 图标
            iconRank = UITools.RecursionSearch(transform, "ImageRank").GetComponent<Image>();

            //Text(文本)
            textName = UITools.RecursionSearch(transform, "TextPlayerName").GetComponent<Text>();
            textRank = UITools.RecursionSearch(transform, "TextRank").GetComponent<Text>();
            textFight = UITools.RecursionSearch(transform, "TextFight").GetComponent<Text>();
            textRecover = UITools.RecursionSearch(transform, "TextRecover").GetComponent<Text>();
            textHurt = UITools.RecursionSearch(transform, "TextHurt").GetComponent<Text>();
            textRating = UITools.RecursionSearch(transform, "TextRating").GetComponent<Text>();
        }

        void Start()
        {


        }

        public void UpdateItem(ProtoMessage.DamageRecord record, int index)
        {
            if(!bInit)
            {
                Init();
            }
            bInit = true;
            // Naming the GameObject after playerId makes each row distinguishable in the
            // hierarchy.
            name = "mapInstanceRankItem_" + record.playerId;
            textName.text = record.name;
            textFight.text = record.releaseDamage.ToString();
            textRecover.text = record.recoverHP.ToString();
            textHurt.text = record.bearDamage.ToString();
            // Example: 100 dealt, 10 healed and 20 taken gives 100 + 50 + 40 = 190.
            textRating.text = (record.releaseDamage + record.recoverHP * 5 + record.bearDamage*2).ToString();
            //统计评分：输出数字 +治疗数字*5 + 承受数字*2
            if(index > 3)
            {
                // Ranks from 4 upward are shown as plain numbers and the rank icon is hidden.
                textRank.text = index.ToString();
                iconRank.gameObject.SetActive(false);
            }
            else
            {
                string icon = string.Empty;
                if(index == 1)
                {
                    icon = "mingci_1";
                }
                else if (index == 2)
                {
                    icon = "mingci_2";
                }
                else if (index == 3)
                {
                    icon = "mingci_3";
                }
                // The sprite arrives through a callback, so the icon becomes visible and the rank
                // text is cleared only when loading completes. Until then the row keeps whatever
                // rank text it had before.
                SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(icon, (sprite) => 
                {
                    iconRank.gameObject.SetActive(true);
                    textRank.text = string.Empty;
                    iconRank.sprite = sprite;
                }, true);
            }
        }

        private void bal(Sprite sprite)
        {
            iconRank.gameObject.SetActive(true);
            textRank.text = string.Empty;
            iconRank.sprite = sprite;
        }
    }
}
