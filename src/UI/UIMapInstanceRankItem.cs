/*
 * Fills one rank row from a BableStarRankInfo and its position. The GameObject is named after the
 * index, and the player name, layer and a localized rank text are set.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using ProtoMessage;

namespace UI
{
    public class UIMapInstanceRankItem : MonoBehaviour
    {
        private Image iconRank;
        private Text textName;
        private Text textRank;
        private Text textLayer;

        private bool bInit = false;

        private MapinstanceDef selectDef;

        /// <summary>
        /// Finds the child widgets with a recursive name search; the first UpdateItem call runs
        /// this once.
        /// </summary>
        private void Init()
        {
            textName = UITools.RecursionSearch(transform, "TextPlayerName").GetComponent<Text>();
            textRank = UITools.RecursionSearch(transform, "TextRank").GetComponent<Text>();
            textLayer = UITools.RecursionSearch(transform, "TextLayer").GetComponent<Text>();
            iconRank = UITools.RecursionSearch(transform, "ImageRank").GetComponent<Image>();

        }
        private void Start()
        {

        }

        public void UpdateItem(BableStarRankInfo rank,int index)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;
            name = "Item_" + index;
            textRank.text = string.Format(Helper.GetLanguage(50010099), index);
            textName.text = rank.playerName;
            textLayer.text = rank.layer.ToString();

            // An index below 4 shows the rank image and hides the text. An index of 4 or above,
            // such as 7, shows the formatted rank text instead.
            if(index >= 4)
            {
                iconRank.gameObject.SetActive(false);
                textRank.gameObject.SetActive(true);

            }else{
                iconRank.gameObject.SetActive(true);
                textRank.gameObject.SetActive(false);
            }
        }
    }
}
