/*
 * Drives a ranking-activity panel with seven tabs. A toggle's sibling position picks a sub type
 * from subTypeAry. That sub type's activity data is requested from VipManager, read back from its
 * cache and drawn into status texts and a list of reward rows cloned from a template. The same sub
 * type also filters configured shortcut buttons, which are sorted by sort id and shown only when
 * their function is open at the player's level. While enabled, the panel listens for
 * single-activity updates and redraws when one matches the current tab; curType and index carry
 * the selection to those redraws, the rank view and the help text.
 */
using System.Collections;
using System.Collections.Generic;
using Game;
using UI;
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using Util.Resources;
using OrbCreationExtensions;

public class UIRushServePanel : UIBase
{
    // 关闭
    [SerializeField] private Button mBtnClose;
    /// <summary>
    /// A toggle's sibling index is used as its position in subTypeAry, subTypeExplainAry, spriteAry
    /// and subLevelAry, so hierarchy order must match those arrays, and SetRed needs at least seven
    /// toggles.
    /// </summary>
    [SerializeField] private Toggle[] mToggleItem;
    [SerializeField] private GameObject mContent;
    /// <summary>
    /// Row template, hidden in Awake and cloned when the content needs more rows than it has
    /// children.
    /// </summary>
    [SerializeField] private RankAwardRow mRankAwardRow;
    [SerializeField] private Image mImageCover; //side image
    [SerializeField] private Text mSelfRank;
    [SerializeField] private Text mSelfLevel; 
    [SerializeField] private Text mText2Line; 
    /// <summary>
    /// RefreshDirBtn fills these in list order, and OnClickRectButton maps a click back by sibling
    /// index, so list order and sibling order must agree.
    /// </summary>
    [SerializeField] private List<Button> mRectButton;
    [SerializeField] private Button mBtnLiLian1;
    [SerializeField] private Button mBtnLiLian2;
    [SerializeField] private Button mBtnLiLian3;
    [SerializeField] private Button mBtnLiLian4;
    [SerializeField] private Button mBtnCheckRank;
    [SerializeField] private Text mActivityDes;
    [SerializeField] private Button mBtnHelp;
    [SerializeField] private RankNotice mRankNotice;
    public Sprite[] spriteAry;
    /// <summary>
    /// Sorted definitions for the current tab, aligned by position with mRectButton.
    /// </summary>
    List<RushServerButtonDef> rectButtonData;
    /// <summary>
    /// Last tab kept as selected, restored when a tab without data is chosen.
    /// </summary>
    private Toggle previouToggle;

    private int curType;
    /// <summary>
    /// Sub type per tab position; a zero entry would skip that tab's red point.
    /// </summary>
    private int[] subTypeAry = new int[7]{15,16,17,18,19,20,21};
    private int[] subTypeExplainAry = new int[7]{1381001,1381002,1381003,1381004,1381005,1381006,1381007}; //说明
    /// <summary>
    /// Per-tab caption taken from a comma-separated language string and read by tab position in
    /// Refresh.
    /// </summary>
    private string[] subLevelAry;
    /// <summary>
    /// Data drawn last, checked before opening the rank view.
    /// </summary>
    private ProtoMessage.OperateActivity data;
    public AutoRedPointCheck autoRedPointCheck;
    
    public void InitUI()
    {
        mBtnClose.onClick.AddListener(() =>
        {
            OnClickBtnClose(mBtnClose);
        });

        for (int i = 0; i < mToggleItem.Length; i++)
        {
            Toggle one = mToggleItem[i];
            mToggleItem[i].onValueChanged.AddListener((bool _bool) =>
            {
                OnClickToggleItem(one);
            });
        }

        for (int i = 0; i < mRectButton.Count; i++)
        {
            Button one = mRectButton[i];
            mRectButton[i].onClick.AddListener(() =>
            {
                OnClickRectButton(one);
            });
        }

        mBtnLiLian1.onClick.AddListener(() => {
        });
        mBtnLiLian2.onClick.AddListener(() => {
        });
        mBtnLiLian3.onClick.AddListener(() => {
        });
        mBtnLiLian4.onClick.AddListener(() => {
        });

        mBtnCheckRank.onClick.AddListener(() =>
        {
            OnClickBtnCheckRank(mBtnCheckRank);
        });
        mBtnHelp.onClick.AddListener(() =>
        {
            OnClickBtnHelp(mBtnHelp);
        });
    }

    
    void Awake()
    {
        subLevelAry = Util.Helper.GetLanguage(50010097).Split(',');
        InitUI();
        rectButtonData = new List<RushServerButtonDef>();
        // If this toggle is already on, no value-changed event fires here; PreShow covers that by
        // invoking the listener itself.
        mToggleItem[0].isOn = true;
        mRankNotice.gameObject.SetActive(false);
        mRankAwardRow.gameObject.SetActive(false);
        mSelfRank.text = Util.Helper.GetLanguage(50020023);
        mSelfLevel.text = Util.Helper.GetLanguage(50020023);
        mActivityDes.text = Util.Helper.GetLanguage(50020024);
        mActivityDes.gameObject.SetActive(true);
        SetRed();
    }

    //set RedPoint
    public void SetRed()
    {
        // Registers each tab's RedPoint child with autoRedPointCheck under a path built from its
        // sub type. For example, sub type 15 gets a 15 suffix on the child's name and the path
        // OperateActivity_Toggle_15. Tabs without a RedPoint child are skipped.
        for (int i = 0; i < subTypeAry.Length; ++i)
        {
            if (subTypeAry[i] == 0)
            {
                continue;
            }
            var redPoint = mToggleItem[i].transform.Find("RedPoint");
            if (redPoint != null)
            {
                GameObject mGo = redPoint.gameObject;
                mGo.name += subTypeAry[i];
                string path = "OperateActivity_Toggle_" + subTypeAry[i];
                autoRedPointCheck.AddDynamicRed(mGo, path);
            }
        }
    }
    void OnEnable()
    {
        // Subscribed only while enabled and removed in OnDisable, so a hidden panel ignores
        // updates; a red-point recheck is also requested each time the panel is enabled.
        GameEventManager.Instance.AddEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne,OnActivity);
        RedPointsDataManager.Instance.DispatchUpdateRedCheck(ProtoMessage.TrackPointType.C_RushServe);
    }

    void OnDisable()
    {
        GameEventManager.Instance.RemoveEvent<ProtoMessage.OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne,OnActivity);
    }

    /// <summary>
    /// Position of the tab last drawn with data, reused by OnActivity, the rank view and the help
    /// button.
    /// </summary>
    private int index;

    void OnActivity(ProtoMessage.OperateActivity activity)
    {
        // Updates for other sub types are ignored; a matching one triggers a red-point recheck and
        // a redraw with the stored index.
        if (activity.smallType == curType)
        {
            RedPointsDataManager.Instance.DispatchUpdateRedCheck(ProtoMessage.TrackPointType.C_RushServe);
            Refresh(curType,index);
        }
        
    }
	
	
    /// <summary>
    /// 调用于 Show之前
    /// </summary>
    /// <param name="_pre_ui"></param>
    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        // Setting isOn to the value it already has does not raise onValueChanged, so the selected
        // tab's listener is invoked directly to reload its data before showing.
        for (int i = 0; i < mToggleItem.Length; i++)
        {
            if (mToggleItem[i].isOn)
            {
                mToggleItem[i].onValueChanged.Invoke(true);
            }
        }
    }

    private void OnClickToggleItem(Toggle go)
    {
        // The listener fires on both select and deselect; only the newly selected toggle does
        // work.
        if (go.isOn)
        {
            int mIndex = go.transform.GetSiblingIndex();
            int subType = subTypeAry[mIndex];
            curType = subType;
            //第一次显示选中的        
          
            VipManager.Instance.ReqOperateActivityOne(subType);
            // Reads whatever the cache holds now; the request above may be answered later through
            // the update event handled by OnActivity, since curType is already set.
            ProtoMessage.OperateActivity mData = VipManager.Instance.GetOperateActivityByType(subType);
            
            if (mData == null || mData.activityList.Count == 0) //防止如果打开客户端，服务器没有这条数据，之后活动又来了，这个时候不刷新UI
            {
                // If there is an earlier tab to return to, selection goes back to it, a tip is
                // shown and the empty tab's buttons are not refreshed. On a first selection there
                // is nothing to return to, so the tab is kept silently and its buttons still
                // refresh.
                if (previouToggle != null)
                {
                    StartCoroutine(ToggeIE(previouToggle));
                   
                    GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50020024));
                    return;
                }
                else  //刚进UI只打开  这个时候不显示错误信息
                {
                    previouToggle = go;
                }
            }
            else
            {
                previouToggle = go;

                // Cover sprite and index change only when data exists, so a kept empty tab leaves
                // them as before.
                mImageCover.sprite = spriteAry[mIndex];
                index = mIndex;
                Refresh(subType,mIndex);
            }
         
            RefreshDirBtn(subType);
        }
    }
    
    /// <summary>
    /// Re-selection is deferred to end of frame instead of happening inside the toggle callback
    /// that triggered it.
    /// </summary>
    public IEnumerator ToggeIE(Toggle to)
    {
        yield return new WaitForEndOfFrame();//一定得加，否则报错

        to.isOn = true;
    }

    public void RefreshContent()
    {
    }

    public void Refresh(int subType,int index)
    {
        curType = subType;
        // Without data, only the placeholder texts are reset and existing rows are left as they
        // were.
        ProtoMessage.OperateActivity mData = VipManager.Instance.GetOperateActivityByType(subType);
        data = mData;
        if (mData==null||mData.activityList.Count==0)
        {
            mSelfRank.text = Helper.GetLanguage(50020023);
            mSelfLevel.text = Helper.GetLanguage(50020023);
            mActivityDes.text = Helper.GetLanguage(50020024);
            mActivityDes.gameObject.SetActive(true);
        }
        else
        {
            // activityState 0 and 2 each get their own description; every other value gets a third
            // one and is logged.
            if (mData.activityState == 0)
            {
                mActivityDes.text = Helper.GetLanguage(50020024);
                mActivityDes.gameObject.SetActive(true);
            }
            else if (mData.activityState == 2)
            {
                mActivityDes.text = Helper.GetLanguage(50020025);
                mActivityDes.gameObject.SetActive(true);
            }
            else
            {
                mActivityDes.text = Helper.GetLanguage(50020026);
                Debug.Log("活动正在进行 activityState=" + mData.activityState);
                mActivityDes.gameObject.SetActive(true);
            }

            mText2Line.text = subLevelAry[index];

            // A valueI of 0 shows a fixed text instead of a formatted rank.
            if (mData.valueI==0)
            {
                mSelfRank.text = Helper.GetLanguage(50010098);
            }
            else
            {
                mSelfRank.text = string.Format(Helper.GetLanguage(50010099),mData.valueI);
            }
            mSelfLevel.text = mData.value;
            // Loops over the larger of the data count and the existing row count. For example, 5
            // entries and 3 rows reuse rows 0–2 and clone 2 more; 2 entries and 3 rows fill two
            // and hide the third.
            int maxCount = 0;
            int len = mContent.transform.childCount;
            if (mData.activityList.Count > len)
            {
                maxCount = mData.activityList.Count;
            }
            else
            {
                maxCount = len;
            }

            for (int i = 0; i < maxCount; i++)
            {
                GameObject subGo= null;
                if (i < len)
                {
                    subGo = mContent.transform.GetChild(i).gameObject;
                    subGo.transform.localScale = Vector3.one;
                }
                else
                {
                    subGo = GameObject.Instantiate(mRankAwardRow.gameObject);
                    // Clones are parented under mContent, so later refreshes reuse them as
                    // existing children.
                    subGo.transform.SetParent(mContent.transform);
                    subGo.transform.localScale = Vector3.one;
                }

                if (mData==null||i >= mData.activityList.Count)
                {
                    subGo.SetActive(false);
                }
                else
                {
                    ProtoMessage.OperateActivityDetail detailData = mData.activityList[i];
                    RankAwardRow script = subGo.GetComponent<RankAwardRow>();
                    // Each row receives its position and its detail entry.
                    script.Refresh(i, detailData);
                    subGo.SetActive(true);
                }
            }
        }
    }
    
    /// <summary>
    /// 分享 充值等 double toggle  1 2 3
    /// </summary>
    public void RefreshDirBtn(int subType)
    {
        // Collects every definition whose m_type matches the tab, sorts them, then pairs them with
        // buttons by position; surplus buttons are hidden.
        RushServerButtonDef data = null;
        //先设置好
        Dictionary<int, RushServerButtonDef> cData = SingleInstance<RushServerButtonDefManager>.instance.data;
        List<RushServerButtonDef> tempList = new List<RushServerButtonDef>();
        foreach (KeyValuePair<int,RushServerButtonDef> one in cData)
        {
            if (one.Value.m_type ==  subType )
            {
                tempList.Add(one.Value);
            }
        }
        //sort
        SortRectBtn(tempList);
        rectButtonData = tempList;
        int rectButtonCount = 0;
        foreach (Button button in mRectButton)
        {
            if (rectButtonCount >= tempList.Count)
            {
                button.gameObject.SetActive(false);
            }
            else
            {
                data = tempList[rectButtonCount];
                GameDefine.FunctionOpen open = (GameDefine.FunctionOpen) data.m_openFunctionId;
                // A locked function hides its button but keeps its slot, so later definitions do
                // not shift forward.
                if (!SingleInstance<OpenFunctionDefManager>.Instance.CheckFunctionOpen( open ,MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
                {
                    button.gameObject.SetActive(false);
                }
                else
                {
                    Image icon = button.transform.FindFirstChildWithName("Icon").GetComponent<Image>();
                    // The icon is set in the load callback, which may run after this method
                    // returns.
                    SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(data.m_iconName, (Sprite _sprite) =>
                    {
                        icon.sprite = _sprite;
                    },true);
                    button.gameObject.SetActive(true);
                }
            }

            rectButtonCount++;
        }
    }

    public void SortRectBtn(List<RushServerButtonDef> list)
    {
        RushServerButtonDef temp = null;
        // Bubble sort ascending by m_sortId. It swaps only on strictly greater, so equal ids keep
        // dictionary enumeration order; for example, ids 3,1,2 become 1,2,3.
        for (int i = 0; i < list.Count - 1; i++)
        {
            for (int j = 0; j < list.Count - 1 - i; j++)
            {
                if (list[j].m_sortId > list[j + 1].m_sortId)
                {
                    temp = list[j + 1];
                    list[j + 1] = list[j];
                    list[j] = temp;
                }
            }
        }
    }
    
    private void OnClickBtnClose(Button go)
    {
        UIManager.Instance.HideUI(this);
    }
    private void OnClickRectButton(Button go)
    {
        // Clicks beyond the current definitions are logged and ignored.
        int iIndex = go.transform.GetSiblingIndex();
        if (iIndex >= rectButtonData.Count)
        {
            Debug.Log("index: " + iIndex);
            return;
        }
        RushServerButtonDef data = rectButtonData[iIndex];
        if (string.IsNullOrEmpty(data.m_uiName))
        {
            Debug.Log("没有配置UI名称");
            return;
        }
        int showType = 0;
        int showTabIndex = 0;
        int Param = 0;
        // m_uiName holds colon-separated fields: a show type, a target and an optional tab index.
        // Show type 0 treats the target as a UI name; any other number parses it as an OpenUIEnum
        // value.
        string[] strTempAry = data.m_uiName.Split(':');
        string uiName = strTempAry[1];
        // A non-numeric first field leaves showType at 0, which takes the UI-name branch.
        int.TryParse(strTempAry[0],out showType);
        if (showType == 0)
        {
            if (strTempAry.Length >= 3)
            {
                int.TryParse(strTempAry[2],out showTabIndex);
                UIManager.Instance.ShowUI(uiName, showTabIndex);
            }
            else
            {
                UIManager.Instance.ShowUI(uiName);
            }
        }
        else
        {
            int.TryParse(uiName,out Param);
            OpenUIEnum openUIEnum = (OpenUIEnum)Param;   
            if (strTempAry.Length >= 3)
            {
                int.TryParse(strTempAry[2],out showTabIndex);
                UIHelper.HelpShowUIPanel(openUIEnum,showTabIndex);
            }
            else
            {
                UIHelper.HelpShowUIPanel(openUIEnum);
            }
        }
    }

    private void OnClickBtnCheckRank(Button go)
    {
        // The rank view is refused while there is no data or activityState is 0, and a tip is
        // shown instead.
        if (data == null ||data.activityState == 0)
        {
            GameEventManager.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50020024));
            return;
        }
        RankNotice script = mRankNotice.GetComponent<RankNotice>();
        script.type = curType;
        // Each opening starts the rank view at page 1 for the current sub type and tab.
        script.page = 1;
        script.index = index;
        mRankNotice.gameObject.SetActive(true);
    }

    private void OnClickBtnHelp(Button go)
    {
        // Picks the explanation text id by tab position (for example, index 2 gives 1381003) and
        // shows it through the explain panel.
        int id = subTypeExplainAry[index];
        string des = Helper.GetLanguage(id);
        UIManager.Instance.ShowUI("ui_explain_panel",des);
    }
}
