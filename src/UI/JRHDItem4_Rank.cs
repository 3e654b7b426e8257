/*
 * Fills one leaderboard row with rank, name and score. A rank up to 3 is shown as a sprite named
 * "jrhd_num" plus the rank, loaded asynchronously, and any higher rank is shown as text.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using UIFrameWork;
using ProtoMessage;
using Util.Resources;
namespace UI
{
    /// <summary>
    /// 节日活动 item 
    /// </summary>
    public class JRHDItem4_Rank : MonoBehaviour
    {
        /// <summary>
        /// 我的排名的图片
        /// </summary>
        public Image imageNum;
        /// <summary>
        /// 我的排名
        /// </summary>
        public Text textNum;
        /// <summary>
        /// 我的名字
        /// </summary>
        public Text textName;
        /// <summary>
        /// 我的积分
        /// </summary>
        public Text textScore;
        public void UpdateUI(FestivalRank rank)
        {
            // For example, rank 2 requests sprite "jrhd_num2", shows the image and hides the
            // number text.
            if(rank.rank <=3)
            {
                ResourceManager.instance.LoadSpriteAsset("jrhd_num" + rank.rank.ToString(), btf);
                imageNum.gameObject.SetActive(true);
                textNum.gameObject.SetActive(false);
            }
            else
            {
                imageNum.gameObject.SetActive(false);
                textNum.gameObject.SetActive(true);
            }
            // The text is written even when it is hidden, so it is already correct if the row is
            // reused for a rank above 3.
            textNum.text = rank.rank.ToString();
            textName.text = rank.name;
            textScore.text = rank.integral.ToString();
        }
        /// <summary>
        /// Callback for LoadSpriteAsset; it puts the sprite on imageNum whenever the load finishes.
        /// </summary>
        private void btf(Sprite sprite)
        {
            imageNum.sprite = sprite;
        }
    }
}
