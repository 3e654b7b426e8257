/*
 * Shows a paged ranking list of up to 50 rows plus the player's own rank. OnEnable resets to page
 * 1 and requests it. Each Ranking_Rush_Server event merges the received rows into rankList by
 * sort, then syncs the children of mContent to that list. Scrolling near the bottom after a drag
 * raises page and requests again, and a reply with no new rows takes page back.
 */
using System.Collections.Generic;
using Game;
using ProtoMessage;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.SingleInstance;


public class RankNotice : MonoBehaviour
{
    [SerializeField] private Button mCloseMask;
    [SerializeField] private Text mRank;
    [SerializeField] GameObject mContent;
    [SerializeField] private RankNoticeRow mRow;
    [SerializeField] private Text mSelfRanking;


    public int page = 1;
    public int rowCount = 50;
    public int type;

    public int index;

    public List<OpenServiceRanking> rankList = new List<OpenServiceRanking>();

    public void InitUI()
    {
        mCloseMask.onClick.AddListener(() => { OnClickCloseMask(mCloseMask); });
    }

    public ScrollRect scrollRectContent;
    /// <summary>
    /// Set when a drag begins and cleared when a load fires, so at most one page request goes out
    /// per drag.
    /// </summary>
    public bool isCanLoadMore;
    public RectTransform verticalLayoutGroup;

    private void Awake()
    {
        InitUI();
        mRow.gameObject.SetActive(false);

        UIEventDragListener.Get(scrollRectContent.gameObject)._OnBeginDrag =
            ((GameObject x) =>
            {
                isCanLoadMore = true;
            });
        scrollRectContent.onValueChanged.AddListener((Vector2 vector2) =>
        {
            // posY is content height minus viewport height, which is the scroll offset at the
            // bottom. Heights of 1200 and 400 give 800, so a request fires once the content's y
            // passes 770.
            float y = verticalLayoutGroup.gameObject.GetComponent<RectTransform>().sizeDelta.y;
            float posY = y - scrollRectContent.GetComponent<RectTransform>().sizeDelta.y;
            if (isCanLoadMore)
            {
                if (verticalLayoutGroup.transform.localPosition.y > posY - 30)
                {
                    isCanLoadMore = false;
                    page++;
                    RequestRank();
                }
            }
        });
    }

    private void OnEnable()
    {
        // The title is picked by index from a comma-separated localized list.
        mRank.text = Helper.GetLanguage(50010097).Split(',')[index];
        rankList.Clear();
        page = 1;
        GameEventManager.instance.AddEvent<ResOpenServiceRankingMessage>(GameEventEnum.Ranking_Rush_Server,
            OnActivity);
        RequestRank();
    }

    private void OnDisable()
    {
        GameEventManager.instance.RemoveEvent<ResOpenServiceRankingMessage>(GameEventEnum.Ranking_Rush_Server,
            OnActivity);
    }

    //更新
    public void OnActivity(ResOpenServiceRankingMessage rankData)
    {
        // Only logs when two rows share a sort but have different names. The break leaves just the
        // inner loop, and nothing is removed.
        for (int i = 0; i < rankData.rankingList.Count; i++)
        {
            for (int j = 0; j < rankData.rankingList.Count; j++)
            {
                if (rankData.rankingList[i].sort == rankData.rankingList[j].sort &&
                    rankData.rankingList[i].name != rankData.rankingList[j].name)
                {
                    Debug.Log("出现相同排名: " + rankData.rankingList[i].sort + " " + rankData.rankingList[i].name);
                    break;
                }
            }
        }

        List<OpenServiceRanking> newRanks = new List<OpenServiceRanking>();
        bool isAdd = false;
        foreach (var item in rankData.rankingList)
        {
            isAdd = false;
            int i = 0;
            // A row whose sort already exists replaces the stored row in place; only unseen sorts
            // are appended.
            foreach (var cur in rankList)
            {
                if (cur.sort == item.sort)
                {
                    isAdd = true;
                    rankList[i] = item;
                    break;
                }

                i++;
            }

            if (!isAdd)
            {
                newRanks.Add(item);
            }
        }

        // With nothing new, page steps back (never below 1), so the next scroll asks for the same
        // page again.
        if (newRanks.Count <= 0)
        {
            page--;
            if (page == 0)
            {
                page = 1;
            }
        }

        rankList.AddRange(newRanks);

        // Keeps only the first 50 rows.
        if (rankList.Count >= 50)
        {
            int count = rankList.Count - 50;
            rankList.RemoveRange(50, count);
        }

        int totalCount = mContent.transform.childCount;
        int newCount = rankList.Count;
        int showCount = 0;
        // Walks the larger of the existing child count and the list size, so leftover rows get
        // hidden.
        if (totalCount > newCount)
        {
            showCount = totalCount;
        }
        else
        {
            showCount = newCount;
        }

        long selfId = MainCharacterBase.instance.mInfo.id;
        string selfName = MainCharacterBase.instance.mInfo.Name;
        int selfSort = -1;
        for (int i = 0; i < showCount; i++)
        {
            OpenServiceRanking cur = null;
            Transform tr = null;
            if (i >= totalCount && i < newCount)
            {
                // New rows are parented under the template's parent and then fetched from mContent
                // by index, so the two must be the same object.
                tr = GameObject.Instantiate(mRow.gameObject).transform;
                tr.SetParent(mRow.transform.parent);
                tr.localScale = Vector3.one;
            }

            if (i < totalCount && i >= newCount || newCount == 0)
            {
                tr = mContent.transform.GetChild(i);
                tr.gameObject.SetActive(false);
                continue;
            }
            else if (i < newCount)
            {
                cur = rankList[i];
                tr = mContent.transform.GetChild(i);
                RankNoticeRow row = tr.GetComponent<RankNoticeRow>();
                row.Refresh(cur);

                // The player's own rank is matched by name; -1 means the player is not in the
                // list.
                if (selfName == cur.name)
                {
                    selfSort = cur.sort;
                }

                tr.name = i.ToString();
                tr.gameObject.SetActive(true);
            }
        }

        if (selfSort == -1)
        {
            mSelfRanking.text = Helper.GetLanguage(50010420);
        }
        else
        {
            mSelfRanking.text = string.Format(Helper.GetLanguage(50010099), selfSort);
        }
    }

    public void RequestRank()
    {
        // Sends the type and the current page under ReqOpenServiceRanking.
        ResOpenServiceRankingMessage rankData = new ResOpenServiceRankingMessage();
        rankData.msgID = MID.ReqOpenServiceRanking;
        rankData.type = type;
        rankData.page = page;
        TCPConnection.instance.Send(MID.ReqOpenServiceRanking, rankData);
    }

    private void OnClickCloseMask(Button go)
    {
        this.gameObject.SetActive(false);
    }
}
