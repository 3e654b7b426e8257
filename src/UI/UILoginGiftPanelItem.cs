/*
 * One day cell in the login gift list. It shows the day number from login_limit and a red dot when
 * status is 2. The caller moves the highlight between cells with Select and NoSelect, which swap
 * the frame sprite between normalSP and selectSP.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;
using UIFrameWork;
using ProtoMessage;
using Game;
using DG.Tweening;


namespace UI
{
    /// <summary>
    /// 登陆有礼
    /// </summary>
    public class UILoginGiftPanelItem : MonoBehaviour
    {
        /// <summary>
        /// 图片条框
        /// </summary>
        public Image imageQuality;
        /// <summary>
        /// 图片
        /// </summary>
        public Image imageIcon;
        /// <summary>
        /// 第几天
        /// </summary>
        public Text textDay;
        /// <summary>
        /// 物品名称
        /// </summary>
        public Text textName;
        /// <summary>
        /// 物品数量
        /// </summary>
        public Text textCount;
        /// <summary>
        /// 已领取图片标记
        /// </summary>
        public GameObject imageAlready;
        /// <summary>
        /// 红点
        /// </summary>
        public GameObject imageRed;

        /// <summary>
        /// These are the frame sprites assigned to imageQuality.
        /// </summary>
        public Sprite normalSP;
        public Sprite selectSP;
        public Sprite alreadySP;


        public void UpdateUI(OperateActivityDetail def,int status)
        {
            textDay.text = string.Format(Helper.GetLanguage(50010408), def.login_limit);

            imageRed.SetActive(status == 2);
            // Only status 1 resets the frame to normalSP. Other statuses keep the current sprite,
            // including selectSP from an earlier Select.
            if (status == 1)
            {
                imageQuality.sprite = normalSP;
            }
        }


        /// <summary>
        /// Only swaps the frame sprite; the caller decides which cell is selected.
        /// </summary>
        public void Select()
        {
            imageQuality.sprite = selectSP;
        }

        public void NoSelect()
        {
            imageQuality.sprite = normalSP;
        }
    }
}
