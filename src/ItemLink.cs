/// <summary>
/// 物品链接项
/// </summary>
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One slot in the item-link grid. It shows a bag item and adds itself to, or removes itself from,
/// the shared ItemLinkData selection.
/// </summary>
public class ItemLink : MonoBehaviour
{
    [HideInInspector]
    public Game.Item item;

    /// <summary>
    /// The selected state lives only in the checkmark's active flag, so anything that shows or
    /// hides the checkmark changes it.
    /// </summary>
    private bool isSelect{get{return checkmark.activeSelf;}}

    private GameObject active;
    private Image quality;
    private Image icon;
    private Text count;
    private GameObject toggle;
    private UIItemLinkPanel panel;

    private GameObject checkmark;

    /// <summary>
    /// Child objects are found by name, so the prefab must contain children named Active, Quality,
    /// Icon, Count, Toggle and Checkmark.
    /// </summary>
    void Awake()
    {
        active = transform.Find("Active").gameObject;
        quality = UITools.RecursionSearch(transform, "Quality").GetComponent<Image>();
        icon = UITools.RecursionSearch(transform, "Icon").GetComponent<Image>();
        count = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();
        toggle = UITools.RecursionSearch(transform, "Toggle").gameObject;
        checkmark = UITools.RecursionSearch(transform, "Checkmark").gameObject;
    }

    void Start()
    {
        // Every click shows the item tip first. A selected slot is then unselected and removed
        // from the list. An unselected slot is added only while the count is below the cap (3 by
        // default); at the cap the slot stays unchecked.
        UIEventListener.Get(toggle.gameObject).OnClick = (o) =>
        {
            UIItemSimpleTips.Show(item.configID);
            if (isSelect)
            {
                checkmark.SetActive(false);
                Util.BaseManager<Game.ItemLinkData>.Instance.itemList.Remove(this);
                Util.BaseManager<Game.ItemLinkData>.Instance.CurrentSelectCount--;
            }
            else
            {
                if (Util.BaseManager<Game.ItemLinkData>.Instance.CurrentSelectCount >= Util.BaseManager<Game.ItemLinkData>.Instance.SeleckMaxCount)
                {
                    checkmark.SetActive(false);
                    return;
                }
                if (!isSelect)
                {
                    checkmark.SetActive(true);
                    Util.BaseManager<Game.ItemLinkData>.Instance.itemList.Add(this);
                    Util.BaseManager<Game.ItemLinkData>.Instance.CurrentSelectCount++;
                }
            }
            
        };
    }

    /// <summary>
    /// Only the checkmark is hidden here; the shared list and count are reset by the panel.
    /// </summary>
    void OnDisable()
    {
        checkmark.gameObject.SetActive(false);
    }

    public void Show(long id)
    {
        item = Util.BaseManager<Game.ItemBagPack>.Instance.GetItemById(ProtoMessage.Bag_Type.Bag, id);
        // A missing bag item hides the slot, and the item field is left null.
        if (item == null) { active.SetActive(false); return; }
        active.SetActive(true);

        // Both sprites load asynchronously and are assigned in their callbacks whenever they
        // arrive.
        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes((item.m_defInfo.m_quality)), (Sprite sprite) =>
        {
            quality.sprite = sprite;
        });

        Util.SingleInstance.SingleInstance<Util.Resources.ResourceManager>.instance.LoadSpriteAsset(item.m_defInfo.m_icon, (Sprite sprite) =>
        {
            icon.sprite = sprite;
        });

        // The stack count is shown only for more than one item.
        count.text = item.number > 1 ? item.number.ToString() : string.Empty;
    }


    /// <summary>
    /// Only sets the visual mark; itemList and the count are left unchanged.
    /// </summary>
    public void ToggleOn()
    {
        checkmark.SetActive(true);
    }
}
