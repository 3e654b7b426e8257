/*
 * Drives the reward page of the token pass: level, experience bar, activity dates, a preview of
 * the highest-level rewards and one column per reward level, plus the requests that claim rewards
 * from the server. Awake wires the buttons and subscribes Refresh to the token list event, so both
 * that event and every enable run RefreshUI. RefreshUI reads the data held by XianWuManager,
 * redraws the preview and the column list, and then scrolls to the first column flagged red unless
 * the static isGet flag is set. The preview slots and the claim-all button build a receive request
 * from levels not yet in the claimed lists, pass it to XianWuManager.ShowPanel and send it over
 * TCP.
 */
using DG.Tweening;
using Game;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.Resources;
using Util.SingleInstance;

// 仙令奖励界面
public class XianWuReward : MonoBehaviour
{
    // 当前级数
    [SerializeField]
    private Text mLevel;

    // 等级名词
    [SerializeField]
    private Text mLevelName;

    // 经验值
    [SerializeField]
    private Text mExperience;

    // 经验值
    [SerializeField]
    private Text mExperienceTxt;

    // 经验值图片
    [SerializeField]
    private Image mExperienceImg;

    // 购买按钮
    [SerializeField]
    private Button mBtnBuy;

    // 购买按钮文本
    [SerializeField]
    private Text mBtnBuyText;

    // 活动时间
    [SerializeField]
    private Text mActicityTime;

    // 帮助按钮
    [SerializeField]
    private Button mBtnHelper;

    // 一件领取按钮
    [SerializeField]
    private Button mBtnAllGet;

	// 离开任务按钮
	[SerializeField]
	private Button mBtnLeaveTask;

    // 内容
    [SerializeField]
    private GameObject mContent;

    /// <summary>
    /// Template column. It is used directly as the first list entry and is cloned whenever the
    /// content has too few children for the matching reward entries.
    /// </summary>
    [SerializeField]
    private XianWuColumn mColumn;

    /// <summary>
    /// Shown, like mLock, only while the pass is not advanced; Awake routes clicks on either of
    /// them to ClickBuy.
    /// </summary>
    [SerializeField]
    private Image mMask;

    [SerializeField]
    private Image mLock;

    // 顶部最高级物品: 描述
    [SerializeField]
    private Text mItemLevel;

    // 顶部最高级物品: 普通
    [SerializeField]
    private Button mTopMaxItem1;

    // 顶部最高级物品: 高级
    [SerializeField]
    private Button mTopMaxItem2;

    // 底部最高级物品: 描述
    [SerializeField]
    private Text mAdvancedItemLevel;

    // 底部最高级物品: 普通
    [SerializeField]
    private Button mBottomMaxItem1;

    // 底部最高级物品: 高级
    [SerializeField]
    private Button mBottomMaxItem2;

	// 购买界面
    public GameObject buyPanel;

    public Sprite buySp1;

    public Sprite buySpDisable;

    // 预览奖励
    public GameObject[] previewRewardAry = new GameObject[4];

    // 最高等级等级奖励
    private XianwutokenrewardDef maxDef;

    // 滚动视图
    public ScrollRect scrollRect;

    // 最近的Index
    private int nearIndex = 0;

    // 级数经验框框
    public GameObject []effectPanel;

    /// 是否已经领取, 不是重新滚动
    public static bool isGet = false;

    /// <summary>
    /// Called once from Awake. AddListener never replaces earlier listeners, so a second call would
    /// make each button fire its handler twice.
    /// </summary>
    public void InitUI()
    {
        mBtnBuy.onClick.AddListener(delegate ()
        {
            this.OnClickBtnBuy(mBtnBuy);
        });
        mBtnHelper.onClick.AddListener(delegate ()
        {
            this.OnClickBtnHelper(mBtnHelper);
        });
        mBtnAllGet.onClick.AddListener(delegate ()
        {
            this.OnClickBtnAllGet(mBtnAllGet);
        });
        mBtnLeaveTask.onClick.AddListener(delegate ()
        {
            this.OnClickBtnLeaveTask(mBtnLeaveTask);
        });
        mTopMaxItem1.onClick.AddListener(delegate ()
        {
        });
        mTopMaxItem2.onClick.AddListener(delegate ()
        {
        });
        mBottomMaxItem1.onClick.AddListener(delegate ()
        {
        });
        mBottomMaxItem2.onClick.AddListener(delegate ()
        {
        });
    }

    /// <summary>
    /// InitUI runs first so the buttons are wired before any refresh; the event subscription then
    /// makes each token list event redraw the page through Refresh.
    /// </summary>
    void Awake()
    {
        this.InitUI();
        SingleInstance<GameEventManager>.Instance.AddEvent<XianwuTokenListResponse>(GameEventEnum.XianwuTokenList, Refresh);

        // 点击购买按钮
        UIEventListener.Get (mMask.gameObject).OnClick = ClickBuy;
        UIEventListener.Get (mLock.gameObject).OnClick = ClickBuy;
    }

    /// <summary>
    /// On an advanced pass only a tip message is raised. Otherwise the buy panel opens and every
    /// effect panel is hidden.
    /// </summary>
    public void ClickBuy(GameObject go) {
		// 已经高级状态
		if (XianWuManager.Instance.data.isAdvanced) {
			SingleInstance<GameEventManager>.instance.OnEvent (GameEventEnum.MoveTips, Helper.GetLanguage (50010526));
		} else {
			buyPanel.gameObject.SetActive (true);

            foreach(var panells in effectPanel)
            {
                panells.SetActive(false);
            }
        }
    }

    // 刷新仙令数据
    private void Refresh(XianwuTokenListResponse data)
    {
        // The event payload is not used; RefreshUI reads XianWuManager.Instance.data instead.
        this.RefreshUI();
    }

    /// <summary>
    /// Redraws on every activation. This also recentres the list unless isGet was set by a claim
    /// just before.
    /// </summary>
    void OnEnable()
    {
        this.RefreshUI();
    }

    public void RefreshUI()
    {
        ProtoMessage.XianwuTokenListResponse data = XianWuManager.Instance.data;

        // The lock and mask overlays are visible only while the pass is not advanced, and they act
        // as buy buttons.
        if (data.isAdvanced)
        {
            this.mLock.gameObject.SetActive(false);
            this.mMask.gameObject.SetActive(false);
        }
        else
        {
            this.mLock.gameObject.SetActive(true);
            this.mMask.gameObject.SetActive(true);
        }
        XianwutokenexpDef xianwutokenexpDef = XianWuManager.Instance.GetExpDef(data.level);

        // The bar fill is current exp over the experience the current level needs for the next
        // one; for example, exp 30 with m_next_exp 120 gives 0.25.
        float percent = data.exp / (float)xianwutokenexpDef.m_next_exp;
        this.mExperienceImg.fillAmount = percent;
        this.mLevel.text = data.level.ToString();
        this.mExperience.text = Helper.GetLanguage(50010528) + ": " + data.exp + "/" + xianwutokenexpDef.m_next_exp;

        // Start and end are Unix times converted by UITools and shown as dates only, with
        // localized words before and between them.
        DateTime start = UITools.UnixToDateTime(data.startTime, 0);
        DateTime end = UITools.UnixToDateTime(data.endTime, 0);
        this.mActicityTime.text = Helper.GetLanguage(60000010) + start.ToString("yyyy-MM-dd")
            + Helper.GetLanguage(50010529) + end.ToString("yyyy-MM-dd");

        // The max-level def both fills the preview slots and decides below whether the player is
        // at the top level.
        XianwutokenrewardDef maxDef = XianWuManager.Instance.GetMaxLevelRewardDef();
        RefreshMaxLevelReward(maxDef);

        RefreshReward();
        
        // 满级修改
        if (XianWuManager.Instance.data.level == maxDef.m_receive_level)
        {
            // At the top level the numeric experience text is replaced by a fixed localized
            // string, and the bar is forced full whatever exp holds.
            this.mExperience.text = Helper.GetLanguage(50010527);
            this.mExperienceImg.fillAmount = 1f;
        }

        // OnClickPreview sets isGet just before it sends a claim, so this refresh keeps the
        // current scroll position. The flag is cleared on every pass, so later refreshes recentre
        // again.
        if (isGet == false)
        {
            // StartCoroutine cannot run on an inactive object, so an inactive page skips the
            // scroll.
            if (this.gameObject.activeInHierarchy)
            {
                StartCoroutine(OnCenter());
            }
        }

        isGet = false;
    }

    IEnumerator OnCenter()
    {
        // Waiting until the end of the frame lets the columns activated in this refresh settle
        // before centring on nearIndex. The guide event fires one frame later.
        yield return new WaitForEndOfFrame();
        UITools.OnCenterChild(scrollRect, this.nearIndex);


        yield return new WaitForEndOfFrame();
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.GuideEvent);
    }

    // 刷新仙令奖励列表
    public void RefreshReward()
    {
        // The reward table holds entries for several values of m_number; only entries whose
        // m_number equals data.num belong in this list.
        Dictionary<int, XianwutokenrewardDef> xianwutokenrewardDefDic = SingleInstance<XianwutokenrewardDefManager>.Instance.data;
        int childCount = this.mContent.transform.childCount;

        int endLevel = 0; // 最后一级

        // The first pass counts the matching entries and finds the highest m_receive_level among
        // them, which becomes endLevel.
        int count = 0;
        foreach (var kvp in xianwutokenrewardDefDic)
        {
            if (kvp.Value.m_number != XianWuManager.Instance.data.num)
            {
                continue;
            }

            count++;

            if (endLevel < kvp.Value.m_receive_level)
            {
                endLevel = kvp.Value.m_receive_level;
            }
        }

        // With no match, the first content child and all four preview slots are hidden, and the
        // other children keep whatever state they had.
        if (count == 0)
        {
            Debug.Log("没有数据匹配赛事: " + XianWuManager.Instance.data.num + " 缓冲期:" + XianWuManager.Instance.data.isBuffer);


            this.mContent.transform.GetChild(0).gameObject.SetActive(false);
            for (int i = 0; i < previewRewardAry.Length; i++)
            {
                previewRewardAry[i].gameObject.SetActive(false);
            }
            return;
        }

        // nearIndex ends as the index of the first column that reports IsRed. A red column at
        // index 0 leaves it at 0, the same result as no red column at all.
        this.nearIndex = 0;
        int index = 0;

        foreach (var kvp in xianwutokenrewardDefDic)
        {
            // index only grows when a column is built, so once it reaches endLevel - 1 every later
            // entry is skipped. For example, endLevel 30 builds columns for the first 29 matching
            // entries in enumeration order. This check runs before the m_number filter.
            if (index == endLevel - 1)
            {
                continue;
            }

            if (kvp.Value.m_number != XianWuManager.instance.data.num)
            {
                continue;
            }

            XianWuColumn column = null;

            // Column 0 is the template itself; later indexes reuse existing children and only
            // instantiate when the content has too few. Extra children from a longer earlier list
            // are hidden after the loop.
            if (index == 0)
            {
                column = this.mColumn;
            }
            else if (index < childCount)
            {
                column = this.mContent.transform.GetChild(index).GetComponent<XianWuColumn>();
            }
            else
            {
                column = UnityEngine.Object.Instantiate<XianWuColumn>(this.mColumn);
                // SetParent keeps the world transform by default, so the clone's rotation and
                // scale are reset after parenting.
                column.transform.SetParent(this.mContent.transform);
                column.transform.position = Vector3.zero;
                column.transform.localRotation = Quaternion.identity;
                column.transform.localScale = Vector3.one;
            }

            column.Refresh(kvp.Value);
            column.gameObject.SetActive(true);
            // Only the first red column from index 1 onward changes nearIndex, because any nonzero
            // value blocks later updates.
            if (this.nearIndex == 0 && column.IsRed)
            {
                this.nearIndex = index;
            }
            index++;
        }

        // childCount was read before any cloning, so this loop hides only pre-existing children
        // beyond the last built column, such as leftovers from a longer list drawn earlier.
        for (int i = index; i < childCount; i++)
        {
            this.mContent.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    // 刷新预览最大级数奖励列表
    public void RefreshMaxLevelReward(XianwutokenrewardDef def)
    {
        // maxDef is kept for OnClickPreview, which claims at this def's m_receive_level.
        maxDef = def;
        mItemLevel.text = string.Format(Helper.GetLanguage(50010530), def.m_receive_level);
        mAdvancedItemLevel.text = string.Format(Helper.GetLanguage(50010530), def.m_receive_level);

        string[] ary = null;

        // idx is the reward tier: 0 for slots 0 and 1 (ordinary) and 1 for slots 2 and 3
        // (advanced). It is stored in each slot's name for OnClickPreview.
        int idx = 0;
        for (int i=0; i<previewRewardAry.Length; i++)
        {
            GameObject uiItem = previewRewardAry[i];

            // Slot 0 splits the ordinary rewards and slot 2 the advanced ones; slots 1 and 3 reuse
            // the array split for the slot before them. This depends on previewRewardAry holding
            // four slots in that order.
            if (i == 0)
            {
                ary = def.m_ordinary_rewards.Split(';');
            }
            else if (i == 2)
            {
                idx++;
                ary = def.m_advanced_rewards.Split(';');
            }

            // A second slot is hidden when its tier lists a single reward, for example an
            // m_advanced_rewards string with no ';'.
            if (i == 1 || i == 3)
            {
                if (ary.Length == 1)
                {
                    uiItem.SetActive(false);
                    continue;
                }
            }
            uiItem.SetActive(true);

            // Even slots show ary[0] and odd slots show ary[1], so a tier with more than two
            // entries shows only its first two.
            int k = i % 2;
            string str = ary[k];

            int quality = 0;
            int modelId = 0;
            int count = 0;
            int level = 0;

            // Each entry is comma-separated as quality, model id, count, level and needs at least
            // four parts. A part that fails to parse stays 0.
            string[] ss = str.Split(',');
            int.TryParse(ss[0], out quality);
            int.TryParse(ss[1], out modelId);
            int.TryParse(ss[2], out count);
            int.TryParse(ss[3], out level);

            GoodsDef goodsDef = SingleInstance<GoodsDefManager>.Instance.GetDataByID(modelId);

            // 品质
            Image imageQuality = uiItem.GetComponent<Image>();
            uiItem.name = idx.ToString();
            // The same slot objects are reused on every refresh, so old listeners are removed
            // first; without this, one click would send several claims.
            uiItem.GetComponent<Button>().onClick.RemoveAllListeners();
            uiItem.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                this.OnClickPreview(uiItem, modelId);
            });

            // Each slot must contain children named ImageIcon, ImageMask, Text, Gou, blackMask and
            // textImg. Only Red, Lock and lockMask are checked for null below.
            Image imageIcon = uiItem.transform.Find("ImageIcon").GetComponent<Image>();

            // 遮罩
            Image imageMask = uiItem.transform.Find("ImageMask").GetComponent<Image>();
            Text num = uiItem.transform.Find("Text").GetComponent<Text>();

            // 领取标记
            Image imageGot = uiItem.transform.Find("Gou").GetComponent<Image>();
            Image blackMask = uiItem.transform.Find("blackMask").GetComponent<Image>();

            Image imageRed = uiItem.transform.Find("Red").GetComponent<Image>();

            // 锁
            Transform imageLcok = uiItem.transform.Find("Lock");
            Transform imageLockMask = uiItem.transform.Find("lockMask");

            Image textImg = uiItem.transform.Find("textImg").GetComponent<Image>();

            // 当足够等级, 并且未领取
            bool isAlready = XianWuManager.Instance.IsAlreadyItem(def.m_receive_level, idx > 0);

            // This local hides the static isGet of the same name. It marks a reward that can be
            // claimed now and drives both the red dot and the mask.
            bool isGet = XianWuManager.Instance.IsGetItem(def.m_receive_level, idx > 0);

            if (imageRed != null)
            {
                imageRed.gameObject.SetActive(isGet);
            }

            if (imageLcok != null)
            {
                // The lock marks appear on every slot, ordinary ones included, while the pass is
                // not advanced.
                imageLcok.gameObject.SetActive(!XianWuManager.Instance.data.isAdvanced);
            }

            if (imageLockMask != null)
            {
                imageLockMask.gameObject.SetActive(!XianWuManager.Instance.data.isAdvanced);
            }

            imageMask.gameObject.SetActive(isGet);
            imageGot.gameObject.SetActive(isAlready);
            blackMask.gameObject.SetActive(isAlready);

            // Sprites load asynchronously. Each callback captures this iteration's own image
            // variables, so a sprite lands on the slot that requested it even after the loop moves
            // on.
            SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(ItemBagPack.GetItemQualityRes(goodsDef.m_quality), (Sprite _sprite) =>
            {
                imageQuality.sprite = _sprite;
            });

            SingleInstance<Util.Resources.ResourceManager>.Instance.LoadSpriteAsset(goodsDef.m_icon, (Sprite _sprite) =>
            {
                imageIcon.sprite = _sprite;
            });

            num.text = Helper.FormatCopper(count.ToString());

            // A count that formats to exactly "1" is hidden together with its background image.
            if(num.text=="1")
            {
                num.text = string.Empty;
                textImg.gameObject.SetActive(false);
            }
            else
            {
                textImg.gameObject.SetActive(true);
            }
        }
    }

    // 点击了最大级数奖励框
    private void OnClickPreview(GameObject go, int modelId)
    {
        // The slot name holds the tier written by RefreshMaxLevelReward: 0 means ordinary, any
        // other value means advanced.
        int index = System.Convert.ToInt32(go.name);

        Debug.Log("领取Index: " + index);

        XianwuTokenReceiveRequest request = new XianwuTokenReceiveRequest();

        XianwuTokenListResponse xianwuTokenList = XianWuManager.Instance.data;
        int maxLevel = maxDef.m_receive_level;
        // Below the max level nothing is claimable, so only the item tip appears.
        if (xianwuTokenList.level < maxLevel)
        {
            UIItemSimpleTips.Show(modelId);
            return;
        }
        if (index == 0)
        {
            if (xianwuTokenList.ordinaryRewardsList.Contains(maxLevel))
            {
                Debug.Log("已经领取过了 " + maxLevel);
            }
            else
            {
                request.ordinaryRewards.Add(maxLevel);
            }
        }
        else
        {
            // The advanced tier can only be claimed on an advanced pass. Otherwise the request
            // stays empty and the tip is shown below.
            if (xianwuTokenList.isAdvanced)
            {
                if (xianwuTokenList.advancedRewardsList.Contains(maxLevel))
                {
                    Debug.Log("已经领取过了 " + maxLevel);
                }
                else
                {
                    request.advancedRewards.Add(maxLevel);
                }
            }
        }

        // An empty request means the reward is already claimed or not available, for example when
        // maxLevel is already in ordinaryRewardsList.
        if (request.ordinaryRewards.Count == 0 && request.advancedRewards.Count == 0)
        {
            UIItemSimpleTips.Show(modelId);
            return;
        }
        // Claims are sent only while isOpen is true; when it is false, the tip appears instead.
        if (xianwuTokenList.isOpen)
        {
            XianWuManager.Instance.ShowPanel(request);
            // Set before sending so the next RefreshUI keeps the scroll position.
            XianWuReward.isGet = true;
            SingleInstance<TCPConnection>.instance.Send(MID.XianwuTokenReceiveReq, request);
        }
        else
        {
            UIItemSimpleTips.Show(modelId);
        }
    }

    // 点击了购买
    private void OnClickBtnBuy(Button go)
    {
		// 已经高级状态
		if (XianWuManager.Instance.data.isAdvanced) {
			// Same flow as ClickBuy, but the tip uses a different localized text id.
			SingleInstance<GameEventManager>.instance.OnEvent (GameEventEnum.MoveTips, Helper.GetLanguage (50010531));
		} else {
			buyPanel.gameObject.SetActive (true);

            foreach (var panells in effectPanel)
            {
                panells.SetActive(false);
            }
        }
    }

    
    // 点击了离开任务: 切换仙令界面的状态
    private void OnClickBtnLeaveTask(Button go)
    {
        UIXianWuPanel xianwu = UIManager.Instance.GetPanel("ui_xianwu_panel") as UIXianWuPanel;
        xianwu.ClickTask();
    }

    // 点击了帮助
    private void OnClickBtnHelper(Button go)
    {
        // The id is resolved to a localized help string, which is passed to the explain panel as
        // its argument.
        int modelId = 1392001;
        UIManager.Instance.ShowUI("ui_explain_panel", Helper.GetLanguage(modelId));
    }

    // 点击了一键领取
    private void OnClickBtnAllGet(Button go)
    {
        XianwuTokenReceiveRequest request = new XianwuTokenReceiveRequest();

        XianwuTokenListResponse xianwuTokenList = XianWuManager.Instance.data;

        Dictionary<int, XianwutokenrewardDef> dic = SingleInstance<XianwutokenrewardDefManager>.Instance.data;
        // Every level from 1 to the current level is checked, and each level missing from a
        // claimed list is requested; advanced rewards are included only on an advanced pass. For
        // example, level 3 with ordinary {1} claimed and no advanced pass requests ordinary {2,
        // 3}.
        for(int i=1; i<=xianwuTokenList.level; i++)
        {
            if (xianwuTokenList.isAdvanced)
            {
                if (!xianwuTokenList.ordinaryRewardsList.Contains(i))
                {
                    request.ordinaryRewards.Add(i);
                }
                if (!xianwuTokenList.advancedRewardsList.Contains(i))
                {
                    request.advancedRewards.Add(i);
                }
            }
            else
            {
                if (!xianwuTokenList.ordinaryRewardsList.Contains(i))
                {
                    request.ordinaryRewards.Add(i);
                }
            }
        }

        // When nothing is left to claim, only a tip is shown and no request is sent.
        if (request.ordinaryRewards.Count == 0 && request.advancedRewards.Count == 0)
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010365));
            return;
        }

        // isGet is not set here, so the next RefreshUI recentres the list.
        XianWuManager.Instance.ShowPanel(request);

        SingleInstance<TCPConnection>.instance.Send(MID.XianwuTokenReceiveReq, request);
    }
}
