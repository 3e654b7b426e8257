/*
 * Opens the secondary-skill panel on a chosen tab and, when it is opened for a specific item,
 * starts that item's task guide. PreShow picks the tab toggle from the first argument and shows
 * the currency panel, which OnDisable hides again. The Show coroutine then switches the chosen tab
 * on.
 */
using System.Collections;
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;

public class UISecondaryPanel : UIBase
{
    private GameObject _close;
    private ToggleGroup _toggleGroup;


    public override void OnLoaded()
    {
        base.OnLoaded();
        _toggleGroup = UITools.RecursionSearch(transform, "Toggle_Group").GetComponent<ToggleGroup>();
        _close = UITools.RecursionSearch(transform, "Close").gameObject;
        BaseManager<SecondaryManager>.GetInstance();
        UIEventListener.Get(_close).OnClick = delegate { HideSelf(); };
    }

    private void OnDisable()
    {
        UIManager.Instance.HideUI("ui_currency_panel");
    }

    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
        Toggle toggle;
        var isAuto = false;
        var itemID = 0;
        // A first argument that parses to a known goods id selects tab 1 and turns on the guide. A
        // number that is not a goods id is used as the tab index, and anything that does not parse
        // is cast to int and used as the index. With no argument, tab 0 opens.
        if (_args.Length > 0)
        {
            if (int.TryParse(_args[0].ToString(), out itemID))
            {
                var def = SingleInstance<GoodsDefManager>.Instance.GetDataByID(itemID);
                if (def != null)
                {
                    toggle = _toggleGroup.transform.GetChild(1).GetComponent<Toggle>();
                    isAuto = true;
                }
                else
                {
                    int index = int.Parse(_args[0].ToString());
                    toggle = _toggleGroup.transform.GetChild(index).GetComponent<Toggle>();
                }
            }
            else
            {
                var index = (int) _args[0];
                toggle = _toggleGroup.transform.GetChild(index).GetComponent<Toggle>();
            }
        }
        else
        {
            toggle = _toggleGroup.transform.GetChild(0).GetComponent<Toggle>();
        }

        UIManager.Instance.ShowUI("ui_currency_panel");
        StartCoroutine(Show(toggle, isAuto, itemID));
    }

    private IEnumerator Show(Toggle toggle, bool isAuto, int itemID)
    {
        if (null != toggle)
        {
            toggle.isOn = true;
            // Invoked directly because setting isOn to the value it already has raises no event,
            // so a tab that is already selected still builds its content.
            toggle.onValueChanged.Invoke(true);
        }

        if (isAuto)
        {
            // The guide starts one frame later, after the tab's change handlers have run.
            yield return null;
            BaseManager<SecondaryManager>.Instance.TaskGuide(itemID);
        }
    }
}
