/*
 * Shows market earnings that are waiting to be withdrawn and lets the player collect them.
 * OnEnable subscribes to the info and withdraw-result events, then sends a
 * StallWithdrawInfoRequest. Show stores the returned info list and writes the amount and currency
 * icon for Silver, Gold and Ingot entries. The Get button sends all the stored entries back in a
 * StallWithdrawRequest. The withdraw response closes the panel, which in turn unsubscribes both
 * handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ProtoMessage;
using Game;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;

public class Market_Income : MonoBehaviour {
    Text sliver;
    Text gold;
    Text yb;
    Image sliver_type;
    Image gold_type;
    Image yb_type;
    GameObject get;
    GameObject close;

    /// <summary>
    /// Holds the list from the last info response; it stays null until Show has run, and OnClickGet
    /// iterates it.
    /// </summary>
    List<StallWithdrawInfo> infos;
    void Awake()
    {
        sliver = UITools.RecursionSearch(transform, "Sliver").GetComponent<Text>();
        gold = UITools.RecursionSearch(transform, "Gold").GetComponent<Text>();
        yb = UITools.RecursionSearch(transform, "YB").GetComponent<Text>();
        sliver_type = UITools.RecursionSearch(transform, "SliverType").GetComponent<Image>();
        gold_type = UITools.RecursionSearch(transform, "GoldType").GetComponent<Image>();
        yb_type = UITools.RecursionSearch(transform, "YBType").GetComponent<Image>();
        get = UITools.RecursionSearch(transform, "Get").gameObject;
        close = UITools.RecursionSearch(transform, "Close").gameObject;
    }
    void OnEnable()
    {
        // Show is subscribed before the request is sent, so a handler is in place when the info
        // reply is raised.
        GameEventManager.Instance.AddEvent<StallWithdrawInfoResponse>(GameEventEnum.GetStallMoneyInfo,Show);
        StallWithdrawInfoRequest req = new StallWithdrawInfoRequest();
        TCPConnection.Instance.Send(ProtoMessage.MID.StallWithdrawInfoReq, req);
        //领取完成
        GameEventManager.Instance.AddEvent<StallWithdrawResponse>(GameEventEnum.GetStallMoney, OnComplete);
    }
    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent<StallWithdrawInfoResponse>(GameEventEnum.GetStallMoneyInfo, Show);
        GameEventManager.Instance.RemoveEvent<StallWithdrawResponse>(GameEventEnum.GetStallMoney, OnComplete);
    }

    /// <summary>
    /// The response contents are not read; any withdraw result simply closes the panel.
    /// </summary>
    void OnComplete(StallWithdrawResponse obj)
    {
        OnClickClose(close);
    }

    void Start() 
    {
        UIEventListener.Get(close).OnClick = OnClickClose;
        UIEventListener.Get(get).OnClick = OnClickGet;
    }

    void OnClickGet(GameObject obj)
    {
        StallWithdrawRequest req = new StallWithdrawRequest();
        // Every stored entry is copied into req.info, including currency types that Show does not
        // display.
        foreach (StallWithdrawInfo info in infos)
        {
            req.info.Add(info);
        }
        TCPConnection.Instance.Send(ProtoMessage.MID.StallWithdrawReq, req);
    }
    void OnClickClose(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    void Show(StallWithdrawInfoResponse obj)
    {
        // The received list is kept for the later withdraw request.
        infos = obj.info;
        foreach (StallWithdrawInfo info in obj.info)
        {
            // Only the three listed currency types update the UI and other types are skipped, so a
            // type missing from the response keeps whatever text it showed before.
            switch (info.type)
            {
                case Currency_Type.Silver:
                    sliver.text = info.num.ToString("N0");
                    // The currency enum value is cast to int and used as the goods id for its
                    // icon; the other two cases do the same.
                    GoodsDef def = SingleInstance<GoodsDefManager>.Instance.GetDataByID((int)info.type);
                    ResourceManager.Instance.LoadSpriteAsset(def.m_icon, (icon) =>
                    {
                        sliver_type.sprite = icon;
                    }, true);
                    break;
                case Currency_Type.Gold:
                    gold.text = info.num.ToString("N0");
                    GoodsDef def1 = SingleInstance<GoodsDefManager>.Instance.GetDataByID((int)info.type);
                    ResourceManager.Instance.LoadSpriteAsset(def1.m_icon, (icon) =>
                    {
                        gold_type.sprite = icon;
                    }, true);
                    break;
                case Currency_Type.Ingot:
                    yb.text = info.num.ToString("N0");
                    GoodsDef def2 = SingleInstance<GoodsDefManager>.Instance.GetDataByID((int)info.type);
                    ResourceManager.Instance.LoadSpriteAsset(def2.m_icon, (icon) =>
                    {
                        yb_type.sprite = icon;
                    }, true);
                    break;

                default:
                    break;
            }
        }
    }
}
