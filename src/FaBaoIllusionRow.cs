/*
 * Drives one toggle row in the transformation list. Refresh stores the definition and fills the
 * cost item's icon, quality frame and name, and shows a red point when the item can be afforded
 * but the transformation is not yet active. Turning the row's Toggle on builds a
 * FabaoIllusionPanelPOD and hands it to the panel through its static instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using Game;
using ProtoBuf;
using ProtoMessage;
using UIFrameWork;

public class FaBaoIllusionRow : MonoBehaviour
{
    private Fa_bao_transformDef def;
    [SerializeField]
    Text mItemName;
    [SerializeField]
    Button mGridItem;
    [SerializeField]
    Image mItemIcon;
    [SerializeField]
    Text mItemNum;
    [SerializeField]
    Image mSelect;
    [SerializeField]
    Image mRedPoint;
    void Awake()
    {
        // The listener fires on every value change, so OnClickRow filters out the off transitions;
        // setting isOn from code also reaches it.
        GetComponent<Toggle>().onValueChanged.AddListener(OnClickRow);
        mSelect.gameObject.SetActive(true);
    }

    void OnDestroy()
    {
        GetComponent<Toggle>().onValueChanged.RemoveListener(OnClickRow);
    }
    private void OnClickRow(bool isOn)
    {
        if (isOn)
        {
            FabaoIllusionPanelPOD pod = new FabaoIllusionPanelPOD();
            pod.transformId = def.m_id;
            FaBaoTransform fb = FaBaoManager.instance.GetFaBao(def.m_id);
            // Activation comes from the live manager entry: a missing entry or any status other
            // than 1 counts as inactive.
            pod.isActivity = fb == null ? false : (fb.status == 1);
            pod.def = this.def;
            // FabaoIllusionPanel.fb is only set in the panel's Awake, so rows must not be clicked
            // before the panel has awoken.
            FabaoIllusionPanel.fb.RefreshRightInfo(pod);
        }
    }
    public void Refresh(Fa_bao_transformDef def)
    {
        this.def = def;
        int itemID = 0, needNum = 0;
        // m_cost must have at least two comma-separated parts, "itemId,count"; for example
        // "1001,3" gives item 1001 and need 3. A part that does not parse leaves its value at 0.
        string[] cost = def.m_cost.Split(',');
        int.TryParse(cost[0],out itemID);
        int.TryParse(cost[1], out needNum);
        string iconName = string.Empty;
        GoodsDef goods = Util.SingleInstance.SingleInstance<GoodsDefManager>.instance.GetDataByID(itemID);
        if(goods != null)
        {
            iconName = goods.m_icon;
        }
        ResourceManager.Instance.LoadSpriteAsset(iconName, (Sprite x) => { mItemIcon.sprite = x; }, true);
        if (goods != null)
        {
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goods.m_quality), (Sprite _sprite) =>
            {
                mGridItem.GetComponent<Image>().sprite = _sprite;
            }, false);
        }
        int has = ItemBagPack.instance.GetItemNumber(itemID,Bag_Type.Bag);
        bool isActive = FaBaoManager.Instance.IsTransformActivity(def.m_id);//是否已经激活
        // For example, 3 in the bag against a need of 3 on an inactive transformation shows the
        // point; activation hides it whatever the count.
        mRedPoint.gameObject.SetActive(has >= needNum && isActive == false);
        // The row shows the cost item's name, not the transformation's name, or nothing when goods
        // is null.
        mItemName.text = goods != null ? goods.m_name : string.Empty;
        mItemNum.text = string.Empty;

    }
    private void OnClickTips(GameObject obj)//道具
    {
        UIItemSimpleTips.Show(int.Parse(obj.name));
    }
    private void OnClickGridItem(Button go)
    {

    }
    public void InitUI()
    {
        mGridItem.onClick.AddListener(() => { OnClickGridItem(mGridItem); });
    }
}
