/*
 * Shows a single reward cell. Refresh looks up the GoodsDef for an id, loads its icon and quality
 * border sprites, formats the amount, and stores the id in the border's name so a click opens item
 * tips for it.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Resources;

public class ShareGameOneDayItem : MonoBehaviour
{

    [SerializeField]Image mItemBorder;
    [SerializeField]Image mItemIcon;
    [SerializeField]Text mItemNum;

    public void InitUI(){
        
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// goodId must exist in GoodsDefManager, since GoodInfo is used without a null check.
    /// </summary>
    public void Refresh(int goodId,int num) {
        GoodsDef GoodInfo = GoodsDefManager.instance.GetDataByID(goodId);
        string spriteUrl = string.Empty;
        spriteUrl = GoodInfo.m_icon;
        ResourceManager.Instance.LoadSpriteAsset(spriteUrl, delegate (Sprite x)
        {
            mItemIcon.sprite = x;

        }, true);
        ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(GoodInfo.m_quality), delegate (Sprite _sprite)
        {
            mItemBorder.sprite = _sprite;

        }, true);
        mItemNum.text = Helper.FormatCopper(num);
        mItemBorder.name = GoodInfo.m_id.ToString();
        UIEventListener.Get(mItemBorder.gameObject).OnClick = this.OnClickTips;
    }

    private void OnClickTips(GameObject obj)
    {
        UIItemSimpleTips.Show(int.Parse(obj.name));
    }
}
