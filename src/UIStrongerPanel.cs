/*
 * Builds one tab per type key of StrongerManager.datas in the left list, selects the first tab and
 * shows the player's power, the target power and an evaluation icon. Selecting a tab raises
 * OnMainTab, which refills the right list with one UIStrongerItem per definition of that type.
 * Child objects are reused by index, and surplus ones are hidden. Level and attribute events
 * update the numbers only while the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using System.Collections.Generic;
using System.Linq;
using Util;
using Util.SingleInstance;
using Game;

public class UIStrongerPanel : UIBase
{
    ScrollRect leftView;
    ScrollRect listView;
    Text targetPower;
    Text myPower;
    /// <summary>
    /// Indexed by GetEvaluate's grade 0 to 4, so it needs at least five sprites.
    /// </summary>
    public Sprite[] icons;
    Image evaluate;
    GameObject close;

    void Awake()
    {
        leftView = UITools.RecursionSearch(transform, "LeftView").GetComponent<ScrollRect>();
        listView = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        targetPower = UITools.RecursionSearch(transform, "TargetPower").GetComponent<Text>();
        myPower = UITools.RecursionSearch(transform, "MyPower").GetComponent<Text>();
        evaluate = UITools.RecursionSearch(transform, "Evaluate").GetComponent<Image>();
        close = UITools.RecursionSearch(transform, "Close").gameObject;

        UIEventListener.Get(close).OnClick = (g) => { HideSelf(); };
        // This subscription lasts from Awake to OnDestroy, while the game-event handlers are tied
        // to enable and disable.
        StrongerManager.Instance.OnMainTab += OnMainTab;
    }
    void OnEnable()
    {
        UpdateShow();
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.PlayerAttributeUpdate, OnPower);
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.MainCharacterLevelUp, OnLevel);
    }
    void OnDisable()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.PlayerAttributeUpdate, OnPower);
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.MainCharacterLevelUp, OnLevel);
    }

    void OnDestroy()
    {
        StrongerManager.Instance.OnMainTab -= OnMainTab;
    }
    /// <summary>
    /// A level change alters the target row, so the target and the grade refresh here. The player's
    /// power text is left to OnPower.
    /// </summary>
    void OnLevel()
    {
        targetPower.text = StrongerManager.Instance.GetTargetPower().ToString();
        evaluate.sprite = icons[StrongerManager.Instance.GetEvaluate()];
    }
    void OnPower()
    {
        myPower.text = MainCharacterBase.instance.mInfo.GetPlayerAttributeValue(ProtoMessage.AttributeType.FIGHT).ToString();
        evaluate.sprite = icons[StrongerManager.Instance.GetEvaluate()];
    }
    void OnMainTab(string obj)
    {
        // The indexer throws if the string is not a key of datas. Tabs are built from those keys.
        List<StrongerDef> m_list = StrongerManager.Instance.datas[obj];
        int index = 0;
        foreach (var item in m_list)
        {
            Transform t = UITools.InstantiateChild(index, listView.content);
            UITools.AddChild(t.gameObject, listView.content);
            UITools.AddMissComponent<UIStrongerItem>(t.gameObject).Show(item);
            index++;
        } 
        // Rows left over from a longer previous tab are hidden rather than destroyed.
        for (int i = index; i < listView.content.childCount; i++)
        {
            listView.content.GetChild(i).gameObject.SetActive(false);
        }
        UITools.SetScrollViewArea(listView, index);
        listView.verticalNormalizedPosition = 1f;
        listView.content.gameObject.SetActive(false);
        listView.content.gameObject.SetActive(true);
    }
    void UpdateShow()
    {
        StrongerManager.Instance.GetTabList();
        List<string> tabs = StrongerManager.Instance.datas.Keys.ToList();
        int index = 0;
        foreach (var item in tabs)
        {
            Transform t = UITools.InstantiateChild(index, leftView.content);
            UITools.AddChild(t.gameObject, leftView.content);
            UITools.AddMissComponent<UIStrongerTabItem>(t.gameObject).Show(item);
            index++;
        }
        for (int i = index; i < leftView.content.childCount; i++)
        {
            leftView.content.GetChild(i).gameObject.SetActive(false);
        }
        UITools.SetScrollViewArea(leftView, index);
        leftView.verticalNormalizedPosition = 1f;
        leftView.gameObject.SetActive(false);
        leftView.gameObject.SetActive(true);
        // Assumes at least one tab exists. The explicit Invoke makes the first tab dispatch its
        // list even when setting isOn raised no change.
        leftView.content.GetChild(0).GetComponent<Toggle>().isOn = true;
        leftView.content.GetChild(0).GetComponent<Toggle>().onValueChanged.Invoke(true);
        // Reads PowerValue here, while OnPower later shows the FIGHT attribute.
        myPower.text = MainCharacterBase.instance.mInfo.PowerValue.ToString();
        targetPower.text = StrongerManager.Instance.GetTargetPower().ToString();
        evaluate.sprite = icons[StrongerManager.Instance.GetEvaluate()];
    }
}
