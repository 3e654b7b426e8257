/*
 * Shows one cumulative-share reward row of the share-game panel. Refresh parses value as
 * "count:rewards" and shows the first reward's icon, quality border and amount. It writes modelID
 * over count as progress and chooses the claim button, not-yet title or claimed text by status.
 * The claim button sends OperateActivityPackageReq with ShareGamePanel.def's id and the parsed
 * count.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.SingleInstance;
using Util.Resources;

public class ShareGameDayItem : MonoBehaviour
{

    [SerializeField] Image mItemBorder;
    [SerializeField] Image mItemIcon;
    [SerializeField] Text mItemNum;
    [SerializeField] Text mDayNum;
    [SerializeField] Button mBtnGet;
    [SerializeField] Text mNoGetTitle;
    [SerializeField] Text mAlreadyGet;
    [SerializeField] Text mDayNumTitle;
    OperateActivityDetail data;
    /// <summary>
    /// Number before ':' in value; it is reset to 0 each Refresh and sent as the request value.
    /// </summary>
    int leijiDay;

    public void InitUI()
    {
        this.mBtnGet.onClick.AddListener(delegate ()
        {
            this.OnClickBtnGet(this.mBtnGet);
        });
    }
    private void Awake()
    {
        this.InitUI();
    }

    public void Refresh(OperateActivityDetail data)
    {
        // The detail is dereferenced directly, so a null detail throws.
        this.data = data;
        this.leijiDay = 0;
        int index = 0, goodId = 0, num = 0;
        int index1 = data.modelID;//第几天
        // E.g. value "3:0,1001,2;..." gives leijiDay 3 and uses only the first reward, item 1001
        // with amount 2; a value without ':' makes record[1] throw.
        string[] record = data.value.Split(':');
        int.TryParse(record[0], out this.leijiDay);
        string[] goods = record[1].Split(';');
        string[] goodInfo = goods[0].Split(',');
        int.TryParse(goodInfo[0], out index);
        int.TryParse(goodInfo[1], out goodId);
        int.TryParse(goodInfo[2], out num);
        GoodsDef GoodInfo = GoodsDefManager.instance.GetDataByID(goodId);
        string spriteUrl = GoodInfo.m_icon;
        ResourceManager.Instance.LoadSpriteAsset(spriteUrl, delegate (Sprite x)
        {
            mItemIcon.sprite = x;

        }, true);
        ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(GoodInfo.m_quality), delegate (Sprite _sprite)
        {
            mItemBorder.sprite = _sprite;

        }, true);
        mItemNum.text = Helper.FormatCopper(num);
        // modelID comes first and leijiDay second, e.g. modelID 1 and leijiDay 3 give "1/3".
        mDayNum.text = index1+"/"+this.leijiDay;
        mDayNumTitle.text = string.Format(Helper.GetLanguage(50010521), leijiDay);
        mBtnGet.gameObject.SetActive(false);
        mNoGetTitle.gameObject.SetActive(false);
        mAlreadyGet.gameObject.SetActive(false);
        if (data.status == (int)E_OperateActivityState.Completed)
        {
            mBtnGet.gameObject.SetActive(true);
        }
        if (data.status == (int)E_OperateActivityState.UnCompleted)
        {

            mNoGetTitle.gameObject.SetActive(true);
        }
        if (data.status == (int)E_OperateActivityState.GetReward)
        {

            mAlreadyGet.gameObject.SetActive(true);
        }
        mItemBorder.name = GoodInfo.m_id.ToString();
        UIEventListener.Get(mItemBorder.gameObject).OnClick = this.OnClickTips;
    }

    private void OnClickTips(GameObject obj)
    {
        UIItemSimpleTips.Show(int.Parse(obj.name));
    }
    void OnClickBtnGet(Button go) {

        if (data.status == (int)E_OperateActivityState.GetReward) {
            Debug.Log("已经领取过了");
            return;
        }
        OperateActivityPackageRequest request = new OperateActivityPackageRequest();
        // Uses the static def that ShareGamePanel.Refresh fills, so that panel must have refreshed
        // before a claim is sent.
        request.modelID = ShareGamePanel.def.m_id;
        request.value = this.leijiDay;
        TCPConnection.instance.Send(ProtoMessage.MID.OperateActivityPackageReq, request);
    
    }
}
