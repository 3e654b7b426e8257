/*
 * Displays one detail of the share-with-friends activity. Refresh chooses which status widgets to
 * show: the claim button, the not-yet title with progress, or the already-claimed text. It writes
 * progress as value over the first field of other and fills up to two reward slots from the reward
 * string. Clicking a reward border shows item tips for the GoodsDef id stored in its name.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Resources;

public class ShareFriendPlayWithRow : MonoBehaviour
{
    [SerializeField] Image mItemBorder1;//物品背景1
    [SerializeField] Image mItemIcon1;//物品icon1
    [SerializeField] Text mItemNum1;//物品数量

    [SerializeField] Image mItemBorder2;//物品背景2
    [SerializeField] Image mItemIcon2;//物品icon2
    [SerializeField] Text mItemNum2;//物品数量

    [SerializeField] Text mDayNum;//x/x
    [SerializeField] Button mBtnGet;
    [SerializeField] Text mNoGetTitle;
    [SerializeField] Text mDayNumTitle;
    [SerializeField] Text mAlreadyGet;

    /// <summary>
    /// Set only by Refresh when it receives a non-null detail.
    /// </summary>
    OperateActivityDetail data;
    public void InitUI()
    {
        this.mBtnGet.onClick.AddListener(delegate ()
        {
        });

    }
    private void Awake()
    {
        this.InitUI();
    }


    public void Refresh(OperateActivityDetail cur)
    {
        if (cur == null)
        {
            this.gameObject.SetActive(false);
            return;
        }
        this.data = cur;
        // All state widgets are hidden first so a reused row does not keep the previous status.
        mAlreadyGet.gameObject.SetActive(false);
        mBtnGet.gameObject.SetActive(false);
        mNoGetTitle.gameObject.SetActive(false);
        mDayNum.gameObject.SetActive(false);

        //是否可领取
        if (this.data.status == (int)E_OperateActivityState.Completed)
        {
            // Completed shows the claim button, UnCompleted shows the not-yet title with progress,
            // and GetReward shows the already-claimed text; any other value leaves all three
            // hidden.
            mBtnGet.gameObject.SetActive(true);
        }
        if (this.data.status == (int)E_OperateActivityState.UnCompleted)
        {
            mNoGetTitle.gameObject.SetActive(true);
            mDayNum.gameObject.SetActive(true);
        }
        if (this.data.status ==(int)E_OperateActivityState.GetReward)
        {
            mAlreadyGet.gameObject.SetActive(true);
        }
        mDayNumTitle.text = data.banner_myinfo;

        // The first comma field of other is the target count; e.g. value 2 and other "5" give
        // "2/5".
        string[] rewardListTop = data.other.Split(',');

        mDayNum.text = data.value + "/" + rewardListTop[0].ToString();

        //解析奖励
        string[] rewardList = data.reward.Split(';');
        int index = 0, goodId = 0, num = 0;
        //物品部分
        mItemBorder2.gameObject.SetActive(false);
        // Entry 0 fills slot 1 and every later entry fills slot 2, so with three entries the third
        // overwrites the second; each entry needs three comma fields.
        for (int i = 0; i < rewardList.Length; i++)
        {
            string[] rewardInfo = rewardList[i].Split(',');
            int.TryParse(rewardInfo[0], out index);
            int.TryParse(rewardInfo[1], out goodId);
            int.TryParse(rewardInfo[2], out num);

            Image itemBorder = null;
            Image itemIcon = null;
            Text itemNum = null;

            if (i == 0)
            {
                //物品部分i=0
                itemIcon = mItemIcon1;
                itemNum = mItemNum1;
                itemBorder = mItemBorder1;
            }
            else
            {        
                //物品部分i=1
                itemIcon = mItemIcon2;
                itemNum = mItemNum2;
                itemBorder = mItemBorder2;
                itemBorder.gameObject.SetActive(true);

            }

            // Every item id must exist in GoodsDefManager because GoodInfo is used without a null
            // check.
            GoodsDef GoodInfo = GoodsDefManager.instance.GetDataByID(goodId);
            
            // The callbacks capture this iteration's locals, so each load targets the slot chosen
            // for its entry.
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(GoodInfo.m_quality), delegate (Sprite _sprite)
            {
                itemBorder.sprite = _sprite;
            }, true);
            ResourceManager.Instance.LoadSpriteAsset(GoodInfo.m_icon, delegate (Sprite x)
            {
                itemIcon.sprite = x;

            }, true);
            if (itemNum != null)
            {
                itemNum.text = Helper.FormatCopper(num);
            }
            // OnClickTips reads this id back from the border's name.
            itemBorder.name = GoodInfo.m_id.ToString();


            UIEventListener.Get(itemBorder.gameObject).OnClick = this.OnClickTips;
        }
        
    }

    private void OnClickTips(GameObject obj)
    {
        UIItemSimpleTips.Show(int.Parse(obj.name));
    }
}
