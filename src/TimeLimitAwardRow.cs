/*
 * Shows one reward row of a time-limited activity. The background line alternates with the row's
 * index, and the claim button and claimed marker follow the entry's status. The
 * semicolon-separated reward string is expanded into item cells, each with an asynchronously
 * loaded icon and quality border, a formatted amount, and a click handler that opens item tips
 * from the id stored in the cell's name. Pressing the claim button sends a package request with
 * the stored entry's modelID, so Refresh must have run first.
 */
using Game;
using Util.SingleInstance;
using Util.Network;
using Util.Resources;
using UnityEngine;
using UnityEngine.UI;

public class TimeLimitAwardRow : MonoBehaviour
{
    [SerializeField] private Text mTitle;
    [SerializeField] private GameObject mGridlayout;
    [SerializeField] private Button mGridItem;
    [SerializeField] private Button mButtonGet;
    [SerializeField] private Image mImageLingqu;
    [SerializeField] private Text mFinish;
    [SerializeField] private Text mNotGet;


    /// <summary>
    /// Set by Refresh and read by OnClickButtonGet; stays null until Refresh receives a non-null
    /// entry.
    /// </summary>
    public ProtoMessage.OperateActivityDetail data;

    /// <summary>
    /// Needs at least two entries: the first is shown for even rows, the second for odd rows.
    /// </summary>
    public Image[] imageLines;

    public void InitUI()
    {
        mGridItem.onClick.AddListener(() => {
        });
        mButtonGet.onClick.AddListener(() =>
        {
            OnClickButtonGet(mButtonGet);
        });

    }

    // Use this for initialization
    void Awake()
    {
        InitUI();

    }


    public void Refresh(int index, ProtoMessage.OperateActivityDetail cur)
    {
        mGridItem.gameObject.SetActive(false);
        if (cur == null)
        {
            this.gameObject.SetActive(false);
            return;
        }

        // E.g. index 3 is odd, so only the second line image is shown.
        if (index %2 ==0)
        {
            imageLines[0].gameObject.SetActive(true);
            imageLines[1].gameObject.SetActive(false);
        }
        else
        {
            imageLines[0].gameObject.SetActive(false);
            imageLines[1].gameObject.SetActive(true);
        }

        data = cur;


        // All status widgets are reset first so a reused row drops the state of its previous
        // entry; the checks below turn on only what matches the current status, and any other
        // status value leaves all four hidden.
        mImageLingqu.gameObject.SetActive(false);
        mButtonGet.gameObject.SetActive(false);
        mNotGet.gameObject.SetActive(false);
        mFinish.gameObject.SetActive(false);

        // The red point is looked up by child name and is optional; every step that uses it checks
        // for null.
        Transform redPoint = mButtonGet.transform.Find("RedPoint");
        if(redPoint != null)
        {
            redPoint.gameObject.SetActive(false);
        }
        
        if (data.status == (int)E_OperateActivityState.Completed)
        {
            mButtonGet.gameObject.SetActive(true);
            mButtonGet.interactable = true;
            if (redPoint != null)
            {
                redPoint.gameObject.SetActive(true);
            }
        }
        if (data.status ==(int)E_OperateActivityState.UnCompleted)
        {
            mButtonGet.gameObject.SetActive(true);
            mButtonGet.interactable = false;
        }
        if (data.status == (int)E_OperateActivityState.GetReward)
        {
            mImageLingqu.gameObject.SetActive(true);
        }

        mTitle.text = data.item_title;

        // Each entry is read as three comma-separated integers in the order quantity, itemId,
        // copper; e.g. "1,1001,500" shows item 1001 with 500 passed through FormatCopper. A part
        // that doesn't parse becomes 0.
        string[] reward = data.reward.Split(new char[] { ';' });
        int currentChildCount = mGridlayout.transform.childCount;
        GameObject gridItem = null;
        for (int i = 0; i < reward.Length; ++i)
        {
            int quantity = 0;
            int itemId = 0;
            int copper = 0;
            string[] rewardSplit = reward[i].Split(new char[] { ',' });
            int.TryParse(rewardSplit[0], out quantity);
            int.TryParse(rewardSplit[1], out itemId);
            int.TryParse(rewardSplit[2], out copper);
            // Cells beyond the current child count are cloned from the template; surplus cells
            // from a longer earlier reward list are hidden after the loop.
            if (i >= currentChildCount)
            {
                gridItem = GameObject.Instantiate(mGridItem.gameObject);
                gridItem.transform.SetParent(mGridlayout.transform);
                gridItem.transform.localScale = Vector3.one;
            }
            else
            {
                gridItem = mGridlayout.transform.GetChild(i).gameObject;
            }
            gridItem.SetActive(true);
            Image itemIcon = gridItem.transform.Find("ItemIcon").GetComponent<Image>();
            Text itemNum = gridItem.transform.Find("ItemNum").GetComponent<Text>();
            Image border = gridItem.transform.GetComponent<Image>();

            // Without a definition for the id, the icon load is requested with an empty resource
            // name and the border sprite is left as it was.
            string itemIconRes = string.Empty;
            GoodsDef goodsDef = GoodsDefManager.instance.GetDataByID(itemId);
            if (goodsDef != null)
            {
                itemIconRes = goodsDef.m_icon;
            }
            // The border image sits on this same cell object, so the name is set again below.
            // OnClickTips parses that name back into an id.
            gridItem.name = itemId.ToString();
            ResourceManager.Instance.LoadSpriteAsset(itemIconRes, x =>
            {
                itemIcon.sprite = x;
            });
            
            if (goodsDef != null)
            {
                ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), 
                    _sprite => { border.sprite = _sprite; }, false);
            }
            itemNum.text = Util.Helper.FormatCopper(copper);
            border.name = goodsDef != null ? goodsDef.m_id.ToString() : itemId.ToString();
            // Assigning OnClick replaces the handler from an earlier Refresh, so reused cells
            // don't gain extra handlers.
            UIEventListener.Get(border.gameObject).OnClick = OnClickTips;
        }
        // E.g. with 2 reward entries and 4 existing cells, cells 2 and 3 are hidden.
        for (int i = reward.Length; i < currentChildCount; ++i)
        {
            mGridlayout.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void OnClickTips(GameObject obj)
    {
        // Depends on Refresh having named the clicked object with a numeric id.
        UIItemSimpleTips.Show(int.Parse(obj.name));
    }
    private void OnClickButtonGet(Button go)
    {

        // Covers a click before any entry has been stored by Refresh.
        if (data == null)
        {
            Debug.Log("不存在奖励");
            return;
        }
        ProtoMessage.OperateActivityPackageRequest req = new ProtoMessage.OperateActivityPackageRequest();
        req.modelID = data.modelID;
        // The row itself is not changed here; its status only changes on a later Refresh.
        TCPConnection.instance.Send(ProtoMessage.MID.OperateActivityPackageReq, req);
    }



}
