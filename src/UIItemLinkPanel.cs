/// <summary>
/// 物品链接界面
/// </summary>
using System.Collections.Generic;
using UnityEngine;
using Util;
using Util.SingleInstance;
using UnityEngine.UI;
using Game;
using UIFrameWork;

/// <summary>
/// Lets the player pick bag items to link into chat. The picks live in the shared ItemLinkData and
/// are sent out as an OnItemLink event.
/// </summary>
public class UIItemLinkPanel : UIBase
{
    private ScrollRect scroll;
    private GameObject ok;
    private GameObject cancel;
    private GameObject close;
    //当前消息
    ItemLinkData.Type currentType;

    private ToggleGroup _toggleGroup;
    public override void OnLoaded()
    {
        base.OnLoaded();
        scroll = UITools.RecursionSearch(transform, "Scroll View").GetComponent<ScrollRect>();
        ok = UITools.RecursionSearch(transform, "OK").gameObject;
        cancel = UITools.RecursionSearch(transform, "Cancel").gameObject;
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        _toggleGroup = UITools.RecursionSearch(transform, "Tabs").GetComponent<ToggleGroup>();

    }

    void OnEnable()
    {
        // A SendItemLink event resets the shared selection through ClearSelect.
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.SendItemLink, ClearSelect);
    }

    void OnDestroy()
    {
         SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.SendItemLink, ClearSelect);
    }
    

    /// <summary>
    /// Resets only the shared data. Checkmarks are hidden separately when the grid is refreshed.
    /// </summary>
    void ClearSelect()
    {
        ItemLinkData.Instance.itemList.Clear();
        ItemLinkData.instance.CurrentSelectCount = 0;
    }


    void Start()
    {
        UIEventListener.Get(close).OnClick = OnClickClose;
        UIEventListener.Get(ok).OnClick = OnClickOK;
        UIEventListener.Get(cancel).OnClick = OnClickClose;
    }

    /// <summary>
    /// Close and Cancel both discard the selection before hiding.
    /// </summary>
    void OnClickClose(GameObject obj)
    {
        ItemLinkData.instance.CurrentSelectCount = 0;
        ItemLinkData.instance.itemList.Clear();
        HideSelf();
    }

    /// <summary>
    /// Each selected item becomes "[refine name + item name]", and the joined length is checked
    /// against the world-chat input limit.
    /// </summary>
    void OnClickOK(GameObject obj)
    {
        string itemNames = string.Empty;

        foreach (var item in ItemLinkData.instance.itemList)
        {
            itemNames += string.Format("[{0}]", EquipRefineUtils.Instance.GetEquipRefineName(item.item.refineLevel) + item.item.m_defInfo.m_name);
        }

        // All three link types take the same path.
        if (currentType == ItemLinkData.Type.Chat || currentType == ItemLinkData.Type.Friend||currentType==ItemLinkData.Type.LaBa)
        {
            if (itemNames.Length <= GameDefine.CHAT_WORLD_INPUT_LIMIT)
            {
                // Handlers get the shared list object itself, which is cleared right after this
                // call, so they must read it during the event.
                SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.OnItemLink, currentType, ItemLinkData.instance.itemList);
                HideSelf();
                ItemLinkData.Instance.itemList.Clear();
            }
            else
            {
                SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010301));
            }
        }
    }


    void InitItemBlock()
    {
        // Builds one empty slot for every bag slot, bagNum in total.
        for (int index = 0; index < BaseManager<ItemBagPack>.Instance.bagNum; index++)
        {
            Transform trans = UITools.InstantiateChild(index, scroll.content, true);
            SetEmptyItem(trans);
            trans.gameObject.SetActive(true);
        }

        // Rows are counted as five slots each, rounded up. For example, 23 slots give (23 + 4) / 5
        // = 5 rows.
        int currRow = (scroll.content.childCount + 4) / 5;
        if (currRow > 4)
        {
            GridLayoutGroup gird = scroll.content.GetComponent<GridLayoutGroup>();
            Vector2 oldSize = scroll.content.sizeDelta;
            // Past four rows, the content height is set to the extra rows times one cell plus
            // spacing; 5 rows give one row's height.
            oldSize.y = (currRow - 4) * (gird.cellSize.y + gird.spacing.y);
            scroll.content.sizeDelta = oldSize;
        }
    }

    void SetEmptyItem(Transform block)
    {
        block.Find("Active").gameObject.SetActive(false);
    }

    /// <summary>
    /// The slots must exist before a tab fills them, and _args[0] must be an ItemLinkData.Type. The
    /// first tab is loaded and switched on.
    /// </summary>
    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);
        InitItemBlock();
        currentType = (ItemLinkData.Type)_args[0];
        UpdateToggle();
        OnClickToggle(_toggleGroup.transform.GetChild(0).gameObject);
        _toggleGroup.transform.GetChild(0).GetComponent<Toggle>().isOn = true;
    }

    void UpdateToggle()
    {
        foreach (Transform child in _toggleGroup.transform)
        {
            UIEventListener.Get(child.gameObject).OnClick = this.OnClickToggle;
        }
    }

    /// <summary>
    /// Switching tabs drops the selection and then loads the page given by the tab's sibling index.
    /// </summary>
    void OnClickToggle(GameObject obj)
    {
        ClearSelect();
        UpdateItem(obj.transform.GetSiblingIndex());
    }

    /// <summary>
    /// Turns the checkmark back on for each slot still in the shared list.
    /// </summary>
    void UpdateSelect()
    {
        List<ItemLink> selectItems = BaseManager<ItemLinkData>.instance.itemList;
        if (selectItems.Count != 0)
        {
            foreach (ItemLink item in selectItems)
            {
                item.ToggleOn();
            }
        }
    }

    /// <summary>
    /// Fills one slot for each item id on the page, then empties every slot after the last id.
    /// </summary>
    void UpdateItem(int page)
    {
        List<long> idList = ItemBagPack.instance.GetItemIdListByPage(ProtoMessage.Bag_Type.Bag, page);
        int slotIndex = 0;
        foreach (long id in idList)
        {
            Transform trans = UITools.InstantiateChild(slotIndex, scroll.content, true);
            trans.GetComponent<ItemLink>().Show(id);
            slotIndex++;
        }
        for (int i = slotIndex; i < scroll.content.childCount; i++)
        {
            this.SetEmptyItem(scroll.content.GetChild(i));
        }
        // Turning the content off and on runs OnDisable on each active ItemLink, which hides every
        // checkmark and matches the selection just cleared.
        scroll.content.gameObject.SetActive(false);
        scroll.content.gameObject.SetActive(true);
    }
}
