/*
 * Shows the life-skill shop. Each time the panel is shown it sends an empty LifeskillsShopRequest.
 * The reply arrives through the DealShopList event while the panel is enabled and fills a scroll
 * view with one DealShopItem per entry. The close button only hides the panel.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Network;

public class UIDealerShopPanel : UIBase
{
    private ScrollRect _scroll;
    private GameObject _close;

    public override void OnLoaded()
    {
        base.OnLoaded();
        _scroll = UITools.RecursionSearch(transform, "Scroll_View").GetComponent<ScrollRect>();
        _close = UITools.RecursionSearch(transform, "Close").gameObject;
        UIEventListener.Get(_close).OnClick = delegate { HideSelf(); };
    }


    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);
        LifeskillsShopRequest reqInfo = new LifeskillsShopRequest();
        TCPConnection.Instance.Send(MID.LifeskillsShopReq, reqInfo);
    }

    private void OnEnable()
    {
        SingleInstance<GameEventManager>.Instance.AddEvent<LifeskillsShopResponse>(GameEventEnum.DealShopList, Show);
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<LifeskillsShopResponse>(GameEventEnum.DealShopList, Show);
    }

    private void Show(LifeskillsShopResponse msg)
    {
        // An empty list closes the panel instead of showing an empty grid.
        if (msg.shopList.Count == 0)
        {
            HideSelf();
            return;
        }

        var i = 0;
        foreach (var item in msg.shopList)
        {
            // Child i of the content holds entry i. Children past the last entry are deactivated
            // below, so cells left over from a longer earlier list stay hidden.
            var t = UITools.InstantiateChild(i, _scroll.content, true);
            t.gameObject.SetActive(true);
            t.GetComponent<DealShopItem>().Show(item);
            i++;
        }

        for (var j = i; j < _scroll.content.childCount; j++)
        {
            _scroll.content.GetChild(j).gameObject.SetActive(false);
        }

        // The grid layout is switched off while the content area is sized for i entries and the
        // layout is rebuilt, then switched back on.
        var layout = _scroll.content.GetComponent<GridLayoutGroup>();
        layout.enabled = false;
        UITools.SetScrollViewArea(_scroll, i);
        LayoutRebuilder.ForceRebuildLayoutImmediate(_scroll.content);
        layout.enabled = true;
    }
}
