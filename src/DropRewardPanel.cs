/*
 * Shows the outcome of a drop roll: DropRewardPanel lays out one DropRewardItem per result and
 * closes itself after a five-second countdown or when Close is clicked. Closing sends
 * DropShakeNumberResultCloseRequest over the TCP connection and decrements DropItemManager's
 * IsRewardingForFB counter. Each item loads its quality frame and icon asynchronously and builds a
 * line of text from the result's isNeed value.
 */
using DG.Tweening;
using Game;
using ProtoMessage;
using System.Collections;
using System.Collections.Generic;
using UIFrameWork;
using UI;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Resources;
using UnityEngine;
using UnityEngine.UI;
using Sequence = DG.Tweening.Sequence;

/// <summary>
/// 需求结果item
/// </summary>
public class DropRewardItem : MonoBehaviour
{
    private Image quality;
    private Image icon;
    private Text name;
    private Text desc;
    private Text myDesc;

    void Awake()
    {
        quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        name = UITools.RecursionSearch(transform, "Name").GetComponent<Text>();
        desc = UITools.RecursionSearch(transform, "Desc").GetComponent<Text>();
        myDesc = UITools.RecursionSearch(transform, "MyDesc").GetComponent<Text>();
    }

    public void Show(DropShakeNumberResult info)
    {
        var def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(info.defindId);
        // Sprites load asynchronously, so the name and text below are set before the images
        // appear.
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(def.m_quality), s =>
        {
            quality.sprite = s;
        }, true);
        SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(def.m_icon, s =>
        {
            icon.sprite = s;
        }, true);
        name.text = def.m_name;
        string content = string.Empty;
        // 0 uses a fixed line; 1 and 2 share one format and differ only in the word chosen for the
        // roll type; any other value leaves the text empty.
        switch (info.isNeed)
        {
            case 0:
                content = Helper.GetLanguage(50010245);
                break;
            case 1:
            case 2:
                content = string.Format(Helper.GetLanguage(50010246), info.playerName, info.isNeed == 1 ? Helper.GetLanguage(50020038) : Helper.GetLanguage(50020037),
                    info.number, ItemBagPack.GetItemQualityColorStr(def.m_quality), def.m_name);
                break;
        }

        desc.text = content;
        myDesc.gameObject.SetActive(false);
    }
}

/// <summary>
/// 掉落需求结果面板
/// </summary>
public class DropRewardPanel : MonoBehaviour
{
    private ScrollRect scroll;
    private GameObject close;
    private Text time;
    /// <summary>
    /// Seconds left before the panel closes itself; it starts at 5 and is reset to 5 on every
    /// close, so each time the panel is enabled the count starts from 5 again.
    /// </summary>
    private int seconds;

    void Awake()
    {
        scroll = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        time = UITools.RecursionSearch(transform, "Time").GetComponent<Text>();
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        seconds = 5;
    }

    void OnEnable()
    {
        UIEventListener.Get(close).OnClick =OnClickClose;
        // Deactivating this object stops the coroutine, so a manual close does not leave it
        // running to close the panel a second time.
        StartCoroutine(CountDown());
    }

    void OnClickClose(GameObject obj)
    {
        seconds = 5;
        DropShakeNumberResultCloseRequest msg = new DropShakeNumberResultCloseRequest();
        SingleInstance<TCPConnection>.Instance.Send(MID.DropShakeNumberResultCloseReq,msg);
        gameObject.SetActive(false);

        // Each close, manual or timed, decrements the counter exactly once.
        DropItemManager.Instance.IsRewardingForFB--;
    }

    /// <summary>
    /// Shows 5, 4, 3, 2, 1 one second apart, then closes through the same path as the button.
    /// </summary>
    IEnumerator CountDown()
    {
        while (seconds > 0)
        {
            time.text = string.Format(Helper.GetLanguage(1350029), seconds);
            yield return new WaitForSeconds(1);
            --seconds;
        }

        OnClickClose(close);
    }

    public void Show(DropShakeNumberResultListResponse msg)
    {
        List<DropShakeNumberResult> list = msg.result;
        int index = 0;
        foreach (var info in list)
        {
            Transform trans = UITools.InstantiateChild(index, scroll.content);
            trans.gameObject.SetActive(true);
            trans.GetComponent<DropRewardItem>().Show(info);
            index++;
        }

        // Rows past the result count are hidden, so leftover rows from an earlier result do not
        // show.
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
