/*
 * Market window with three tabs, driven by a ToggleGroup whose children are matched to tabs by
 * sibling index. PreShow reads an optional first argument: a valid goods ID opens the default tab
 * and then, one frame later, starts MarketData's task guide for that item; any other integer is
 * used as the tab index. Only the sell tab (index 1) opens a sub-panel. Opening the window also
 * shows the currency panel, and closing it hides that panel again.
 */
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;

public class UIMarketPanel : UIBase
{
    private Market_Show showPanel;//出售栏
    private ToggleGroup _toggleGroup;//toggle切换面板
    private GameObject currentToggle;//现在点击的toggle
    private GameObject close;

    public override void OnLoaded()
    {
        base.OnLoaded();
        showPanel = UITools.RecursionSearch(transform, "Show").GetComponent<Market_Show>();
        _toggleGroup = UITools.RecursionSearch(transform, "Toggle_Group").GetComponent<ToggleGroup>();
        close = UITools.RecursionSearch(transform, "Close").gameObject;
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
        // currentToggle is cleared so that the duplicate-click guard does not block selecting the
        // same tab on a later open.
        currentToggle = null;
        int itemID = 0;
        if(_args.Length>0)
        {
            // A first argument that does not parse as an integer selects no tab at all.
            if (int.TryParse(_args[0].ToString(), out itemID))
            {
                GoodsDef data = GoodsDefManager.Instance.GetDataByID(itemID);
                // An integer that is not a goods ID is treated as a tab index, e.g. 1 opens the
                // sell tab.
                if (data == null)
                {
                    ToggleSetting(int.Parse(_args[0].ToString()));
                }
                else
                {
                    StartCoroutine(Show(itemID));
                }
            }
        }
        else
        {
            ToggleSetting();
        }

        UIEventListener.Get(close).OnClick = OnClickClose;

        //显示金钱面板
        UIManager.Instance.ShowUI("ui_currency_panel");
    }

    /// <summary>
    /// Yields one frame between selecting the default tab and starting the guide, so the guide runs
    /// after the tab state has been applied.
    /// </summary>
    System.Collections.IEnumerator Show(int itemId)
    {
        ToggleSetting();
        yield return null;
        MarketData.Instance.TaskGuide(itemId);
    }

    void OnClickClose(GameObject obj)
    {
        UIManager.Instance.HideUI("ui_currency_panel", false);
        HideSelf();
    }

    //toggle开关设置
    private void ToggleSetting(int selectIndex = 0)
    {
        int index = 0;
        foreach (Transform child in _toggleGroup.transform)
        {
            UIEventListener.Get(child.gameObject).OnClick = OnClickToggle;
            // The state is set and onValueChanged is invoked by hand for every child, so listeners
            // fire even when isOn was already at that value.
            if (index == selectIndex)
            {
                child.GetComponent<Toggle>().isOn = true;
                child.GetComponent<Toggle>().onValueChanged.Invoke(true);
                OnClickToggle(child.gameObject);
            }
            else
            {
                child.GetComponent<Toggle>().isOn = false;
                child.GetComponent<Toggle>().onValueChanged.Invoke(false);
            }
            index++;
        }
    }

    private void OnClickToggle(GameObject obj)
    {
        //防止重复点击
        if (currentToggle == obj)
        {
            return;
        }

        currentToggle = obj;
        // The tab is taken from the sibling index; index 0 and 2 only record the selection.
        switch (obj.transform.GetSiblingIndex())
        {
            case 0://购买
                break;

            case 1://出售
                showPanel.Show();
                break;

            case 2://插图
                break;
        }
    }
}
