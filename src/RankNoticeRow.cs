/*
 * Fills one ranking row. Places 1 to 3 show an icon from rankIconAry with a matching background,
 * and later places show the number with the fourth background.
 */
using DG.Tweening;
using Game;
using ProtoBuf;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;

public class RankNoticeRow : MonoBehaviour
{
    [SerializeField] private Image mRankIcon;
    [SerializeField] private Text mRankNum;
    [SerializeField] private Text mRoleName;
    [SerializeField] private Text mNum;

    public Sprite[] bgAry;
    public Sprite[] rankIconAry;

    public void InitUI()
    {
    }

    public void Refresh(OpenServiceRanking data)
    {
        int type = 0;
        if (data.sort <= 3)
        {
            mRankIcon.gameObject.SetActive(true);
            mRankNum.gameObject.SetActive(false);
            int index = data.sort - 1;
            // A sort of 0 or below is clamped to the first icon.
            if (index < 0)
            {
                index = 0;
            }

            mRankIcon.sprite = rankIconAry[index];
            type = index;
        }
        else
        {
            mRankIcon.gameObject.SetActive(false);
            mRankNum.gameObject.SetActive(true);
            mRankNum.text = data.sort.ToString();
            type = 3;
        }

        Image bg = GetComponent<Image>();
        // bgAry needs four entries and rankIconAry three. Sort 2 uses icon 1 and background 1;
        // sort 7 uses background 3.
        bg.sprite = bgAry[type];
        mRoleName.text = data.name;
        mNum.text = data.rankingVaule.ToString();
    }
}
