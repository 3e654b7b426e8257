/*
 * Fills one damage-rank row: on its first UpdateItem it finds its child text and image by name,
 * then shows the player's name and either the rank icon or the rank number.
 */
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace UI
{
    public class UIConquerDemonMiniItem : MonoBehaviour
    {
        private Text textRank;
        private Text textName;
        private Image iconRank;

        /// <summary>
        /// Set after the first UpdateItem, so the name lookups in Init run only once.
        /// </summary>
        private bool bInit = false;

        void Init()
        {
            textRank = UITools.RecursionSearch(transform, "TextRank").GetComponent<Text>();
            textName = UITools.RecursionSearch(transform, "TextName").GetComponent<Text>();
            iconRank = UITools.RecursionSearch(transform, "IconRank").GetComponent<Image>();
        }

        public void UpdateItem(ZhengTaoTianMoHurtRankInfo info, int rank)
        {
            if (!bInit)
            {
                Init();
            }
            bInit = true;

            textName.text = info.playerName;

            // Ranks up to 3, including 0 or below, show iconRank and hide the number; no sprite is
            // chosen here, so the icon keeps its existing sprite. Rank 4 and higher show the
            // number instead, e.g. "4".
            if (rank <= 3)
            {
                iconRank.gameObject.SetActive(true);
                textRank.gameObject.SetActive(false);
            }
            else
            {
                iconRank.gameObject.SetActive(false);
                textRank.gameObject.SetActive(true);
                textRank.text = rank.ToString();
            }
        }
    }
}
