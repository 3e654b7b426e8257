/*
 * Renders one row of an operate-activity list. Refresh takes an OperateActivityDetail and switches
 * the alternating background line by index parity. It then shows the claim button, red point or
 * mImageLingqu according to status. Finally it fills a grid with one cell per entry of the
 * semicolon-separated reward string, reusing existing grid children and cloning mGridItem for
 * extra ones. Clicking a reward cell shows item tips for the GoodsDef id stored in the cell's
 * name, while mButtonGet opens the VIP panel or sends a package request, depending on the status
 * last passed to Refresh.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using UIFrameWork;
using ProtoMessage;
using Game;
using Util;
using Util.Network;
using Util.Resources;
public class RechargeRow:MonoBehaviour {
    [SerializeField]Text mTitle;
    [SerializeField]GameObject mGridlayout;
    [SerializeField]Button mGridItem;
    [SerializeField]Button mButtonGet;
    [SerializeField]Image mImageLingqu;
    [SerializeField]Text mFinish;
    [SerializeField]Text mNotGet;
    /// <summary>
    /// Detail last passed to Refresh with a non-null value; OnClickButtonGet reads its status and
    /// modelID, so Refresh must run before the button is clicked.
    /// </summary>
    public OperateActivityDetail data;
    /// <summary>
    /// Two alternating row backgrounds; Refresh indexes 0 and 1, so at least two must be assigned.
    /// </summary>
    public Image[] imageLines;
    
    /// <summary>
    /// Awake calls this once; calling it again would add a second listener to each button.
    /// </summary>
    public void InitUI() {
        mGridItem.onClick.AddListener(delegate ()
        {
            this.OnClickGridItem(mGridItem);
        });
        this.mButtonGet.onClick.AddListener(delegate ()
        {
            this.OnClickButtonGet(this.mButtonGet);
        });
    }
    private void Awake() {
        this.InitUI();
    }

    public void Refresh(int index,OperateActivityDetail cur) {

        // The template button stays hidden, so only its clones or existing grid children appear as
        // reward cells.
        mGridItem.gameObject.SetActive(false);
        // A null detail hides the row and leaves data unchanged.
        if(cur == null) {
            this.gameObject.SetActive(false);
            return;
        }
        // Even indexes show imageLines[0] and odd indexes show imageLines[1]; e.g. index 3 shows
        // imageLines[1].
        if (index % 2 == 0)
        {
            imageLines[0].gameObject.SetActive(true);
            imageLines[1].gameObject.SetActive(false);

        }
        else {
            imageLines[0].gameObject.SetActive(false);
            imageLines[1].gameObject.SetActive(true);
        }
        this.data = cur;
        // Every state widget is hidden first so a reused row never keeps the previous detail's
        // visuals; the status checks below then enable only the matching ones.
        mButtonGet.gameObject.SetActive(false);
        mImageLingqu.gameObject.SetActive(false);
        mFinish.gameObject.SetActive(false);
        mNotGet.gameObject.SetActive(false);
        // RedPoint is an optional child of the button; the null checks let buttons without it
        // work.
        var RedPoint = mButtonGet.transform.Find("RedPoint");
        if (RedPoint != null)
        {
            RedPoint.gameObject.SetActive(false);
        }

        // 是否可领取
        if(this.data.status == 2) {
            // Status 2 shows the button with text 50010071 plus the red point; a click then sends
            // the reward request.
            mButtonGet.gameObject.SetActive(true);
            mButtonGet.GetComponentInChildren<Text>().text = Util.Helper.GetLanguage(50010071);
            if (RedPoint != null)
            {
                RedPoint.gameObject.SetActive(true);
            }
        }
        // Status 1 shows the button with text 50010520; for this status OnClickButtonGet opens
        // ui_vip_panel instead of sending a request.
        if(this.data.status == 1) {
            mButtonGet.gameObject.SetActive(true);
            mButtonGet.GetComponentInChildren<Text>().text = Util.Helper.GetLanguage(50010520);
        }
        // Status 3 shows only mImageLingqu; any status other than 1, 2 or 3 leaves every state
        // widget hidden.
        if (this.data.status == 3)
        {
            this.mImageLingqu.gameObject.SetActive(true);//已领取;
        }
        mTitle.text = data.banner_myinfo;

        //解析奖励
        string[] allreward = data.reward.Split(';');
        // Entries are split by ';' and fields by ','; each entry needs at least three fields, e.g.
        // "0,1001,5" gives Itemid 1001 and Itemnum 5, and a field that fails to parse becomes 0.
        int Itemindex=0 , Itemid=0 , Itemnum=0;
        // The child count is taken before the loop; clones made inside it are appended last, so
        // GetChild(i) stays aligned with entry i.
        var countChild = mGridlayout.transform.childCount;
        for (int i = 0; i < allreward.Length; i++) {
            string[] rewardInfo = allreward[i].Split(',');
            int.TryParse(rewardInfo[0],out Itemindex);
            int.TryParse(rewardInfo[1],out Itemid);
            int.TryParse(rewardInfo[2],out Itemnum);
            GameObject gridobj = null;
            
            //使用对象池
            if (i >= countChild)
            {

                // Grid slots past the existing children are cloned from mGridItem; the clone
                // copies the template's inactive state, hence SetActive below, and local scale is
                // reset because SetParent keeps world scale.
                gridobj = GameObject.Instantiate(mGridItem.gameObject);
                gridobj.transform.SetParent(mGridlayout.transform);
                gridobj.transform.localScale = Vector3.one;
            }
            else {
                gridobj = mGridlayout.transform.GetChild(i).gameObject;
            }
            gridobj.SetActive(true);
            
            // Each cell needs an Image on its root plus ItemIcon and ItemNum children.
            Image border = gridobj.transform.GetComponent<Image>();
            Image icon = gridobj.transform.Find("ItemIcon").GetComponent<Image>();
            Text num = gridobj.transform.Find("ItemNum").GetComponent<Text>();

            // GoodInfo is used without a null check, so every item id in the reward string must
            // exist in GoodsDefManager.
            GoodsDef GoodInfo= GoodsDefManager.instance.GetDataByID(Itemid);
            // The callbacks capture this iteration's border and icon locals, so each sprite load
            // writes to its own cell.
            ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(GoodInfo.m_quality), delegate (Sprite _sprite)
            {
                border.sprite = _sprite;

            }, false);
            ResourceManager.Instance.LoadSpriteAsset(GoodInfo.m_icon, delegate (Sprite x)
            {
                icon.sprite = x;

            }, true);
            num.text = Helper.FormatCopper(Itemnum);
            // The GoodsDef id is kept in the GameObject name; OnClickTips parses it back with
            // int.Parse.
            border.name = GoodInfo.m_id.ToString();


            UIEventListener.Get(border.gameObject).OnClick = this.OnClickTips;
        }
        // Cells left over from a longer earlier reward list are hidden; e.g. 5 children and 3
        // rewards hide children 3 and 4.
        for (int i = allreward.Length; i < mGridlayout.transform.childCount; i++) {
            mGridlayout.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    private void OnClickTips(GameObject obj)
    {
        UIItemSimpleTips.Show(int.Parse(obj.name));
    }
    /// <summary>
    /// Status 1 opens ui_vip_panel with argument 0 and returns; any other status sends
    /// OperateActivityPackageReq with this row's modelID.
    /// </summary>
    private void OnClickButtonGet(Button go) {
        //跳转充值界面
        if (this.data.status == 1) {
            UIManager.Instance.ShowUI("ui_vip_panel", 0);
            return;
        }


        //请求领取奖励
            OperateActivityPackageRequest req = new OperateActivityPackageRequest();
            req.modelID = data.modelID;
            TCPConnection.instance.Send(ProtoMessage.MID.OperateActivityPackageReq, req);
        
    }
    private void OnClickGridItem(Button go)
    {
    }
}
