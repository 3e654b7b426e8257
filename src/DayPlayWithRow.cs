/*
 * Shows one row of a daily gift package list. Refresh takes a row index and an activity detail and
 * fills the price texts from its comma-separated other field. It builds reward cells from its
 * semicolon-separated reward field and sets up the button according to status. Start wires the two
 * button listeners. The button handler then uses the data and goodId stored by the latest Refresh
 * to claim, buy or show a tip.
 */
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;

/// <summary>
///每日礼包
/// </summary>
public class DayPlayWithRow : MonoBehaviour
{
    [SerializeField]
    Text mTitle;

    [SerializeField]
    GameObject mGridlayout;

    [SerializeField]
    Button mGridItem;

    [SerializeField]
    Text mOriginTxt;

    [SerializeField]
    Button mButtonGet;

    [SerializeField]
    Text mMoneyTxt;

    [SerializeField]
    Image mImageLingqu;

    [SerializeField]
    Text mFinish;

    [SerializeField]
    Text mNotGet;

    public ProtoMessage.OperateActivityDetail data;

    /// <summary>
    /// Payment product id copied from data.recharge in Refresh and passed to GamePay when status is
    /// 1.
    /// </summary>
    int goodId = 0;

    /// <summary>
    /// Alternating row decorations: Refresh shows element 0 for even indexes and element 1 for odd
    /// ones, so at least two entries are needed.
    /// </summary>
    public Image[] imageLines;

    /// <summary>
    /// Called from Start; a second call would add listeners again, so each click would run its
    /// handler twice.
    /// </summary>
    public void InitUI()
    {
        mGridItem.onClick.AddListener(() =>
        {
            OnClickGridItem(mGridItem);
        });

        mButtonGet.onClick.AddListener(() =>
        {
            OnClickButtonGet(mButtonGet);
        });

    }

    private void Awake()
    {
       

       
    }

    // Start is called before the first frame update
    private void Start()
    {
        InitUI();

    }

    public void Refresh(int index, ProtoMessage.OperateActivityDetail cur)
    {
        // The template cell stays hidden; only reused children and clones of it are shown.
        mGridItem.gameObject.SetActive(false);
        // A null detail hides the whole row and leaves the previous data and goodId in place.
        if (cur == null)
        {
            gameObject.SetActive(false);
            return;
        }
        if(index%2 ==0)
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
        mButtonGet.gameObject.SetActive(true);
        mButtonGet.interactable = true;
        mImageLingqu.gameObject.SetActive(false);
        mOriginTxt.gameObject.SetActive(true);
        // other needs at least two comma-separated values: with "30,6", 30 goes into the
        // original-price text and 6 into the money text.
        string[] tempArr = data.other.Split(',');
        goodId = data.recharge;
        mOriginTxt.text = Util.Helper.GetLanguage(50010481) + tempArr[0] + Util.Helper.GetLanguage(50010479);
        mMoneyTxt.text = tempArr[1] + Util.Helper.GetLanguage(50010479);
        mTitle.text = data.banner_myinfo;
        // Each reward entry has three comma-separated fields, the second being the item id and the
        // third the count, so "1,1001,5;1,1002,10" gives two cells.
        string[] content = data.reward.Split(';');
        int id = 0, itemId = 0, itemNum = 0;
        // Captured before the loop so clones added during it do not change the limit. With 3
        // children and 2 rewards, children 0 and 1 are reused and child 2 is hidden. With 1 child,
        // child 0 is reused and one clone is made.
        int childCount = mGridlayout.transform.childCount;
        for (int i = 0; i < content.Length; i++)
        {
            string[] param = content[i].Split(',');
            int.TryParse(param[0], out id);
            int.TryParse(param[1], out itemId);
            int.TryParse(param[2], out itemNum);

            GameObject obj = null;
            if (i >= childCount)
            {
                obj = Instantiate(mGridItem.gameObject);
                obj.transform.SetParent(mGridlayout.transform);
                obj.transform.localScale = Vector3.one;
            }
            else
            {

                obj = mGridlayout.transform.GetChild(i).gameObject;
            }
            obj.SetActive(true);

            var border = obj.GetComponent<Image>();
            var icon = obj.transform.Find("ItemIcon").GetComponent<Image>();
            var num = obj.transform.Find("ItemNum").GetComponent<Text>();

            GoodsDef goodsDef = GoodsDefManager.instance.GetDataByID(itemId);

            Util.Resources.ResourceManager.Instance.LoadSpriteAsset(Game.ItemBagPack.GetItemQualityRes(goodsDef.m_quality), _sprite => { border.sprite = _sprite; }, false); //装备品质背景
            // The goods id is stored in the name so OnClickTips can parse it back.
            obj.name = goodsDef.m_id.ToString();
            Util.Resources.ResourceManager.Instance.LoadSpriteAsset(goodsDef.m_icon, x => { icon.sprite = x; }, true);  //装备图标
            num.text = Util.Helper.FormatCopper(itemNum);

            
            UIEventListener.Get(border.gameObject).OnClick = OnClickTips;
        }
        for (int i = content.Length; i < childCount; i++)
            mGridlayout.transform.GetChild(i).gameObject.SetActive(false);
        // The red point is reset here and turned on again only for status 2.
        var redPoint = mButtonGet.transform.Find("RedPoint");
        if (redPoint != null)
            redPoint.gameObject.SetActive(false);

        // These checks are independent; status 2 replaces the money text and hides the original
        // price.
        if (data.status == 2)   //可领取   
        {
            mButtonGet.gameObject.SetActive(true);
            mMoneyTxt.text = Util.Helper.GetLanguage(50010071);
            mOriginTxt.gameObject.SetActive(false);
            if (redPoint != null) redPoint.gameObject.SetActive(true);
        }
        if (data.status == 1)  //可购买
        {
            mButtonGet.gameObject.SetActive(true);
            mButtonGet.interactable = true;

        }
        // The button stays visible but is not interactable.
        if (data.status == 3)  //已领取
        {
            mMoneyTxt.text = Util.Helper.GetLanguage(50010069);

            mOriginTxt.gameObject.SetActive(false);
            mButtonGet.interactable = false;

        }
    }

    private void OnClickTips(GameObject obj)
    {
        // Parses the goods id that Refresh wrote into the cell name.
        UIItemSimpleTips.Show(int.Parse(obj.name));
    }

    private void OnClickButtonGet(Button go)
    {
        // Relies on data assigned by Refresh; the branch taken follows the status from the latest
        // refresh.
        if (data.status == 2)   //可领取   
        {
            var req = new ProtoMessage.OperateActivityPackageRequest();
            req.modelID = data.modelID;
            Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>.instance.Send(ProtoMessage.MID.OperateActivityPackageReq, req);
        }
        else if (data.status == 1)  //可购买
        {
            Game.GamePay.instance.Pay(goodId);
        }
        else if (data.status == 3)
        {
            Game.GameEventManager.Instance.OnEvent<string>(Game.GameEventEnum.MoveTips,
                Util.Helper.GetLanguage(50010482));
        }

    }

    private void OnClickGridItem(Button go)
    {

    }

    private void OnOrderStatus(int status)
    {
        Debug.Log("每日礼包: " + status);
    }
}
