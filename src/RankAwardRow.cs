/*
 * Shows one reward row of an operating activity: a title, the claim state, and a grid of reward
 * items parsed from the entry's reward string. Refresh reuses existing grid children and clones
 * mGridItem for extra slots. Slots that are unused or meant for another career are hidden. The
 * claim button sends a package request for the row's modelID.
 */
using DG.Tweening;
using Game;
using ProtoBuf;
using ProtoMessage;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;

public class RankAwardRow : MonoBehaviour
{
    [SerializeField] private Text mTitle;
    [SerializeField] private GameObject mGridlayout;
    [SerializeField] private Button mGridItem;
    [SerializeField] private Image mAlreadyGet;
    [SerializeField] private Image mNotReach;
    [SerializeField] private Button mButtonGet;

    /// <summary>
    /// Holds the entry last passed to a non-null Refresh; OnClickButtonGet reads its modelID.
    /// </summary>
    public OperateActivityDetail data;

    public void InitUI()
    {
        mGridItem.onClick.AddListener(() => { OnClickGridItem(mGridItem); });
        mButtonGet.onClick.AddListener(() => { OnClickButtonGet(mButtonGet); });
    }

    private void Awake()
    {
        InitUI();
    }

    public void Refresh(int index, OperateActivityDetail cur)
    {
        // The template button is hidden on every refresh. A null entry hides the whole row and
        // keeps the previous data.
        mGridItem.gameObject.SetActive(false);
        if (cur == null)
        {
            gameObject.SetActive(false);
            return;
        }

        data = cur;
        mNotReach.gameObject.SetActive(false);
        mAlreadyGet.gameObject.SetActive(false);
        mButtonGet.gameObject.SetActive(false);
        Transform redPoint = mButtonGet.transform.Find("RedPoint");
        redPoint.gameObject.SetActive(false);
        // One of three state views is switched on by status: the claim button with red point for
        // Completed, the not-reached image for UnCompleted, and the already-got image for
        // GetReward.
        if (data.status == (int)E_OperateActivityState.Completed)
        {
            mButtonGet.gameObject.SetActive(true);
            redPoint.gameObject.SetActive(true);
        }

        if (data.status == (int)E_OperateActivityState.UnCompleted)
        {
            mNotReach.gameObject.SetActive(true);
        }

        if (data.status == (int)E_OperateActivityState.GetReward)
        {
            mAlreadyGet.gameObject.SetActive(true);
        }

        mTitle.text = data.banner_info;
        // Entries are split on ';' as "profession,itemId,num", so "0,1001,5;2,1002,1" gives two
        // slots.
        string[] reward = data.reward.Split(';');
        int rCount = mGridlayout.transform.childCount;
        GameObject rGo = null;
        // Loops over the larger of the child count and the entry count, so spare children left
        // from an earlier, longer list get hidden.
        int count = rCount;
        if (reward.Length > rCount)
        {
            count = reward.Length;
        }

        for (int i = 0; i < count; i++)
        {
            // 有东西时
            int profession = 0;
            int itemId = 0;
            int num = 0;
            if (i < reward.Length)
            {
                string[] node = reward[i].Split(',');
                // An entry with fewer than three fields stops the refresh. Slots already filled
                // keep their new content, and later slots keep their old content.
                if (node.Length < 3)
                {
                    Debug.Log("配置表错误" + cur.modelID);
                    return;
                }

                // Fields that fail to parse stay 0.
                int.TryParse(node[0], out profession);
                int.TryParse(node[1], out itemId);
                int.TryParse(node[2], out num);
            }

            if (i >= rCount)
            {
                rGo = GameObject.Instantiate<GameObject>(mGridItem.gameObject);
                rGo.transform.SetParent(mGridlayout.transform);
                rGo.transform.localScale = Vector3.one;
            }
            else
            {
                rGo = mGridlayout.transform.GetChild(i).gameObject;
            }

            // && binds before ||. A slot hides when its profession is non-zero and differs from
            // the main character's career, or when it lies past the reward list. With career 1,
            // the example above shows item 1001 and hides 1002.
            if (profession != 0 &&
                profession != (int) MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.m_career ||
                i >= reward.Length)
            {
                rGo.SetActive(false);
            }
            else
            {
                rGo.SetActive(true);
                Image itemIcon = rGo.transform.Find("ItemIcon").GetComponent<Image>();
                Text itemNum = rGo.transform.Find("ItemNum").GetComponent<Text>();
                Image border = rGo.transform.GetComponent<Image>();
                string icon = string.Empty;
                GoodsDef goodsDef = GoodsDefManager.instance.GetDataByID(itemId);


                if (goodsDef != null)
                {
                    icon = goodsDef.m_icon;
                }

                ResourceManager.Instance.LoadSpriteAsset(icon, x => { itemIcon.sprite = x; });
                // Without a goods def, the border sprite is left as it was.
                if (goodsDef != null)
                {
                    ResourceManager.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality),
                        _sprite => { border.sprite = _sprite; }, false);
                }
                itemNum.text = Helper.FormatCopper(num);
                // The border's name carries the item id for OnClickTips.
                border.name = itemId.ToString();
                UIEventListener.Get(border.gameObject).OnClick = this.OnClickTips;
            }
        }
    }

    private void OnClickTips(GameObject obj)
    {
        int id = int.Parse(obj.name);
        GoodsDef goodsDef = GoodsDefManager.instance.GetDataByID(id);
        UIItemSimpleTips.Show(id);
    }

    private void OnClickGridItem(Button go)
    {
    }

    private void OnClickButtonGet(Button go)
    {
        OperateActivityPackageRequest activity = new OperateActivityPackageRequest();
        activity.modelID = data.modelID;
        TCPConnection.instance.Send(MID.OperateActivityPackageReq, activity);
        // Switches to the claimed view right after sending, without waiting for a reply.
        mAlreadyGet.gameObject.SetActive(true);
        mButtonGet.gameObject.SetActive(false);
    }
}
