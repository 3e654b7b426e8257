/*
 * Draws one gift row: a claim button or a claimed image depending on the detail's status, and a
 * grid of reward icons parsed from the detail's reward string. Grid cells are reused by index from
 * the grid's children, and clones of a hidden template item are added when there are more rewards
 * than cells. Each cell's border object carries the item id as its name so a click can open item
 * tips, and the claim button sends a package request for the row's modelID.
 */
using Game;
using Util;
using Util.Network;
using Util.Resources;
using UnityEngine;
using UnityEngine.UI;

public class DayLevelGiftRow : MonoBehaviour
{
    #region UI
    [SerializeField]
    private Text mTitle;

    [SerializeField]
    private GameObject mGridlayout;
    [SerializeField]
    private Button mGridItem;
    [SerializeField]
    private Text mOriginTxt;
    [SerializeField]
    private Button mButtonGet;
    [SerializeField]
    private Text mMoneyTxt;



    [SerializeField]
    private Image mImageLingqu;

    [SerializeField]
    private Text mFinish;
    [SerializeField]
    private Text mNotGet;
    #endregion

    #region data

    public ProtoMessage.OperateActivityDetail data;

    #endregion


    #region UI

    public void InitUI()
    {
        mGridItem.onClick.AddListener(() => OnClickGridItem(mGridItem));
        mButtonGet.onClick.AddListener(() => OnClickButtonGet(mButtonGet));
    }

    #endregion

    private void Awake()
    {
        InitUI();

        mGridItem.gameObject.SetActive(false);

    }

    public void Refresh(ProtoMessage.OperateActivityDetail cur)
    {
        if (cur == null)
        {
            // A null detail hides the whole row and leaves the stored data as it was.
            gameObject.SetActive(false);
            return;
        }
        data = cur;

        // The button starts hidden on each refresh and is shown for status 1 or 2; status 3 shows
        // the claimed image instead.
        mButtonGet.gameObject.SetActive(false);
        if (data.status == 2)
        {
            mButtonGet.gameObject.SetActive(true);
        }
        if (data.status == 1)
        {
            mButtonGet.gameObject.SetActive(true);
        }
        if (data.status == 3)
        {
            mImageLingqu.gameObject.SetActive(true);
        }

        //从活动数据表中拿

        string[] array = data.reward.Split(',');
        int role = 0;
        int itemid = 0;
        int amount = 0;

        int count = mGridlayout.transform.childCount;
        int li = 0;
        int lengthIndex = 0;
        // The reward string must hold comma-separated integers in groups of three; for example
        // "1,100,50,1,200,3" gives two cells, item 100 with amount 50 and item 200 with amount 3,
        // while a short final group or a non-number throws.
        while(li<array.Length)
        {
            role = int.Parse(array[li]);
            itemid = int.Parse(array[li + 1]);
            amount = int.Parse(array[li + 2]);


            GameObject gridItem = null;
            if (lengthIndex < count)
            {
                gridItem = mGridlayout.transform.GetChild(lengthIndex).gameObject;

            }
            else
            {
                gridItem = GameObject.Instantiate(mGridItem.gameObject);
                gridItem.transform.SetParent(mGridlayout.transform);
                gridItem.transform.localScale = Vector3.one;
            }

            gridItem.SetActive(true);

            Image border = gridItem.transform.GetComponent<Image>();
            Image icon = gridItem.transform.Find("ItemIcon").GetComponent<Image>();
            Text num = gridItem.transform.Find("Text").GetComponent<Text>();

            GoodsDef goodsDef = GoodsDefManager.instance.GetDataByID(itemid);
            // OnClickTips parses this name back into the item id.
            border.name = goodsDef.m_id.ToString();
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), _sprite =>
            {
                border.sprite = _sprite;
            }, false);

            ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon, x =>
            {
                icon.sprite = x;
            });
            num.text = Helper.FormatCopper(amount);

            UIEventListener.Get(border.gameObject).OnClick = OnClickTips;

            li += 3;
            lengthIndex++;
        }
    }

    private void OnClickTips(GameObject obj)
    {
        UIItemSimpleTips.Show(int.Parse(obj.name));
    }


    void OnClickButtonGet(Button go)
    {

        ProtoMessage.OperateActivityPackageRequest packageRequest = new ProtoMessage.OperateActivityPackageRequest();
        packageRequest.modelID = data.modelID;
        // This uses the data from the last non-null Refresh, so a click before any refresh has no
        // modelID to send.
        TCPConnection.instance.Send(ProtoMessage.MID.OperateActivityPackageReq, packageRequest);
    }

    void OnClickGridItem(Button go)
    {

    }
}
