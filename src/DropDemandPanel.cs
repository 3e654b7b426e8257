/*
 * Lists dropped items the player can claim, with one row per DropShakeNumberInfo. When the player
 * closes the panel after a tip countdown, it reports every visible row as given up. Show stores
 * the drop id that the close path later passes to DropItemManager. A result message from the event
 * manager hides this panel and hands the message to the DropReward panel. That listener stays
 * attached from Awake to OnDestroy, while the area-refresh listener is attached only while the
 * panel is enabled.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using System;
using System.Collections.Generic;
using UIFrameWork;
using UI;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 掉落需求面板
/// </summary>
public class DropDemandPanel : MonoBehaviour
{
    private ScrollRect scroll;
    private GameObject close;

    private DropRewardPanel _rewardPanel;
    private long id; //当前掉落id

    void Awake()
    {
        scroll = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        // The result panel is searched for under the parent rather than under this panel, so it
        // sits beside it in the hierarchy.
        _rewardPanel = UITools.RecursionSearch(transform.parent, "DropReward").GetComponent<DropRewardPanel>();
        close = UITools.RecursionSearch(transform, "Close").gameObject;

        // Registered in Awake and removed in OnDestroy, so results are handled even while this
        // panel is inactive.
        SingleInstance<GameEventManager>.Instance.AddEvent<DropShakeNumberResultListResponse>(GameEventEnum.DropShakeNumberListResult, OpenRewardPanel);
    }

    void Start()
    {
        UIEventListener.Get(close).OnClick = g =>
        {
            // The tip shows a three-second countdown; the first two callbacks build the same
            // give-up list and hide this panel, and the last one only hides the tips panel.
            UITipsPanel.DoCountDown(Helper.GetLanguage(1350028), 3
                , () =>
                {
                    List<DropShakeNumber> list = new List<DropShakeNumber>();
                    for (int i = 0; i < scroll.content.childCount; i++)
                    {
                        DemandItem item = scroll.content.GetChild(i).GetComponent<DemandItem>();
                        if (item != null && item.gameObject.activeSelf)
                        {
                            // isNeed 0 marks the item as given up; inactive leftover rows are
                            // skipped, so only items from the latest Show are reported.
                            DropShakeNumber number = new DropShakeNumber();
                            number.isNeed = 0;
                            number.itemId = item.info.itemId;
                            list.Add(number);
                        }
                    }
                    DropItemManager.Instance.AddGiveup(id, list);
                    gameObject.SetActive(false);
                }
                , Helper.GetLanguage(60000062), Helper.GetLanguage(60000080),
                () =>
                {
                    List<DropShakeNumber> list = new List<DropShakeNumber>();
                    for (int i = 0; i < scroll.content.childCount; i++)
                    {
                        DemandItem item = scroll.content.GetChild(i).GetComponent<DemandItem>();
                        if (item != null && item.gameObject.activeSelf)
                        {
                            DropShakeNumber number = new DropShakeNumber();
                            number.isNeed = 0;
                            number.itemId = item.info.itemId;
                            list.Add(number);
                        }
                        
                    }
                    DropItemManager.Instance.AddGiveup(id, list);
                    gameObject.SetActive(false);
                },
                () => { UIManager.Instance.HideUI("ui_tips_panel"); });
        };
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so area updates are handled only while the panel
        // is visible.
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.UpdateAreaDropItem, UpdateArea);
    }

    void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.UpdateAreaDropItem, UpdateArea);
    }

    void OnDestroy()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<DropShakeNumberResultListResponse>(GameEventEnum.DropShakeNumberListResult, OpenRewardPanel);
    }

    void OpenRewardPanel(DropShakeNumberResultListResponse msg)
    {
        gameObject.SetActive(false);
        _rewardPanel.gameObject.SetActive(true);
        _rewardPanel.Show(msg);
    }

    /// <summary>
    /// Recounts the visible rows after drop items change: with none left the panel hides itself,
    /// with more than three the scroll area is resized, and one to three rows leave the area
    /// unchanged.
    /// </summary>
    void UpdateArea()
    {
        int count = 0;
        for (int i = 0; i < scroll.content.childCount; i++)
        {
            if (scroll.content.GetChild(i).gameObject.activeSelf)
            {
                ++count;
            }
        }

        if (count == 0)
        {
            gameObject.SetActive(false);
        }

        if (count > 3)
        {
            UITools.SetScrollViewArea(scroll, count);
        }
    }

    public void Show(DropShakeNumberListResponse msg)
    {
        id = msg.id;
        List<DropShakeNumberInfo> list = msg.info;
        int index = 0;
        foreach (var info in list)
        {
            // Fills one row per info at its index; rows past the count are hidden below, so 2
            // infos with 5 existing children leave children 2 to 4 inactive.
            Transform trans = UITools.InstantiateChild(index, scroll.content);
            trans.gameObject.SetActive(true);
            // Each row gets the shared countdown, the drop id and the total count along with its
            // own info.
            trans.GetComponent<DemandItem>().Show(info, msg.countDown, msg.id, list.Count);
            index++;
        }

        for (int i = index; i < scroll.content.childCount; i++)
        {
            scroll.content.GetChild(i).gameObject.SetActive(false);
        }

        if (index > 3)
        {
            UITools.SetScrollViewArea(scroll, index);
        }
    }
}
