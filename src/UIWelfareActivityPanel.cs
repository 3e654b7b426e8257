/*
 * Shows a welfare window where each toggle in mToggleItem opens one sub-panel, and the toggle's
 * sibling index in the hierarchy decides which one. OnLoaded wires the listeners, hides
 * mToggleItem3 and registers a red-point object for each activity type in smallType. OnShow shows
 * or hides several toggles depending on whether VipManager holds activities of types 26, 7, 32 and
 * 28 and on the player's level. It then selects the toggle named by the first argument, or the
 * first toggle. While enabled, the panel listens for single-activity updates and asks for a
 * welfare red-point recheck when the updated type is one it tracks.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Resources;
using UIFrameWork;
using UnityEngine.SceneManagement;
using DG.Tweening;
using ProtoMessage;
using UnityEngine.Events;
using Game;
using Util.Network;
using Util.SingleInstance;
using ProtoBuf;
using UI;

public class UIWelfareActivityPanel : UIBase
{
    [SerializeField]
    private Toggle[] mToggleItem;
    [SerializeField]
    private Toggle mToggleItem7;
    [SerializeField]
    private Toggle mToggleItem12;
    [SerializeField]
    private Toggle mToggleItem13;

    [SerializeField]
    private Toggle mToggleItem11; 
    [SerializeField]
    private Toggle mToggleItem9;
    [SerializeField]
    private Toggle mToggleItem3;
    [SerializeField]
    private Toggle mToggleItem2;
    [SerializeField]
    private Toggle mToggleItem1;
    [SerializeField]
    private GameObject mSignPanel;
    [SerializeField]
    private Text mTitle;
    [SerializeField]
    private GameObject mLevel;
    [SerializeField]
    private ShareGamePanel mShareGame;
    [SerializeField]
    private AwardBack mBackAward;
    [SerializeField]
    private ShareFriendPlayWithGame mShareFriendPlayWithGame;
    [SerializeField]
    private CDKEYPanel mCDKEY;
    [SerializeField]
    private OnLineTimeAwardPanel mOnLineTimeAward;
    [SerializeField]
    private DoubleWelfare mDoubleWelfare;
    [SerializeField]
    private Button mBtnClose;

    public Mask mask;
    public GameObject imageCanKao;
    public AutoRedPointCheck autoRedPointCheck;
    Color shineColor = Color.black;
    Color blackColor = Color.black;

    /// <summary>
    /// OnShow refreshes toggle visibility only while this is true, and nothing shown here sets it
    /// to false.
    /// </summary>
    bool isCancel = true;
    int[] cancelTypeAry = new int[] { 26 };
    /// <summary>
    /// Entry i belongs to mToggleItem[i] in CheckRed, and 0 means that toggle gets no red point.
    /// For example, entry 1 (type 26) gives the key "OperateActivity_Toggle_26". OnActivity also
    /// matches update types against this list.
    /// </summary>
    int[] smallType = new int[] { 0, 26, 7, 32, 28 };

    public void InitUI()
    {
        for(int i=0;i < mToggleItem.Length; i++)
        {
            // Copying into a local gives each lambda its own toggle, because all iterations share
            // the loop variable i.
            Toggle toggle = mToggleItem[i];
            // The handler runs on every value change, on or off, and never reads isOn.
            mToggleItem[i].onValueChanged.AddListener((bool isOn) => {
                OnClickToggleItem(toggle);
            });
        }

        mToggleItem7.onValueChanged.AddListener((bool a) => {
        });
        mToggleItem12.onValueChanged.AddListener((bool a) => {
        });
        mToggleItem13.onValueChanged.AddListener((bool a) =>
        {
        });
        mToggleItem11.onValueChanged.AddListener((bool a) => {
        });
        mToggleItem9.onValueChanged.AddListener((bool a) => {
        });
        mToggleItem3.onValueChanged.AddListener((bool a) => {
        });
        mToggleItem2.onValueChanged.AddListener((bool a) => {
        });
        mToggleItem1.onValueChanged.AddListener((bool a) => {
        });

        mBtnClose.onClick.AddListener(() =>
        {
            OnClickBtnClose(mBtnClose);
        });
    }

    private void OnEnable()
    {
        // 加载打开界面服务器发送双倍数
        BaseManager<WelfareManager>.Instance.RequestDoubleActivity();

        
        // This subscription is paired with the removal in OnDisable, so a hidden panel keeps no
        // handler registered.
        SingleInstance<GameEventManager>.instance.AddEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent<OperateActivity>(GameEventEnum.OperateActivity_List_UpdateOne, OnActivity);
    }

    void OnActivity(OperateActivity o)
    {

        // The loop stops at the first match, so one update causes at most one recheck.
        for (int i = 0; i < smallType.Length; i++)
        {
            if (o.smallType == smallType[i])
            {
                BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Welfare);
                break;
            }
        }
    }

    public override void OnLoaded()
    {
        // Listeners are added here, so each call to OnLoaded adds another set.
        InitUI();
        if (!mask.enabled)
            mask.enabled = true;
        // Stays hidden until OnShow finds activities of type 28.
        mToggleItem3.gameObject.SetActive(false);
        if (imageCanKao != null)
        {
            imageCanKao.SetActive(false);
        }
        // Falls back to a component on this object before CheckRed needs it.
        if (autoRedPointCheck == null)
            autoRedPointCheck = GetComponent<AutoRedPointCheck>();
        CheckRed();


   
    }

    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {

        // These colours must be set before a toggle is selected below, because the click handler
        // reads them. Unselected toggles use blackColor for their text, and the selected toggle
        // uses shineColor for its outline.
        blackColor = new Color32(56, 69, 103, 255);
        shineColor = new Color32(255, 156, 254, 86);
        if(isCancel == true)
        {
            // A toggle is shown only when its activity type exists and has at least one entry: 26
            // goes to mToggleItem12, 7 to mToggleItem11, 32 to mToggleItem9 and 28 to
            // mToggleItem3.
            OperateActivity op = BaseManager<VipManager>.Instance.GetOperateActivityByType(26);
            if(op == null || op.activityList.Count == 0)
            {
                mToggleItem12.gameObject.SetActive(false);
            }
            else
            {
                mToggleItem12.gameObject.SetActive(true);
            }

            op = BaseManager<VipManager>.Instance.GetOperateActivityByType(7);
            if (op == null || op.activityList.Count == 0)
            {
                mToggleItem11.gameObject.SetActive(false);
            }
            else
            {
                mToggleItem11.gameObject.SetActive(true); 
            }

            op = BaseManager<VipManager>.Instance.GetOperateActivityByType(32);
            if (op == null || op.activityList.Count == 0)
            {
                mToggleItem9.gameObject.SetActive(false);
            }
            else
            {
                mToggleItem9.gameObject.SetActive(true);
            }

            op = BaseManager<VipManager>.Instance.GetOperateActivityByType(28);
            if (op == null || op.activityList.Count == 0)
            {
                mToggleItem3.gameObject.SetActive(false);
            }
            else
            {
                mToggleItem3.gameObject.SetActive(true);
            }

            // If global entry 152 is missing or does not parse, the threshold stays 0 and
            // mToggleItem1 shows at any level. If it parses to 30, a level-25 player does not see
            // it.
            int otherUnLockLevel = 0;
            GlobalDef globalDef = SingleInstance<GlobalDefManager>.instance.GetDataByID(152);
            int mainLevel = MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level;

            if (globalDef != null)
            {
                int.TryParse(globalDef.m_value, out otherUnLockLevel);
            }
            mToggleItem1.gameObject.SetActive(mainLevel >= otherUnLockLevel);

        }

        if (_args == null || _args.Length == 0)
        {
            // Invoke runs the handler even when the toggle was already on, because setting isOn to
            // the value it already holds raises no event.
            mToggleItem[0].isOn = true;
            mToggleItem[0].onValueChanged.Invoke(true);
        }
        else
        {
            int index = 0;
            // A value that does not parse becomes 0, which selects the first toggle.
            int.TryParse(_args[0].ToString(), out index);
            Debug.Log("选择其他toggle"+index);
            ShowToggle(index);  
        }

        BaseManager<VipManager>.Instance.CheckOperatorActivityRedData(3);
        // 更新主界面红点状态
        SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.UpdatePoint, TrackPointType.C_Welfare);
    }

    /// <summary>
    /// 工程甬点 跳转福利界面 检查toggle 显示红点
    /// </summary>
    public void CheckRed()
    {
        if (autoRedPointCheck == null)
            autoRedPointCheck = GetComponent<AutoRedPointCheck>();
        
        for (int i = 0; i < smallType.Length; i++)
        {
            if (smallType[i] == 0)
                continue;
            // Looks only for a direct child named RedPoint. The child's name gets the type
            // appended, for example RedPoint26.
            Transform tf = mToggleItem[i].transform.Find("RedPoint");
            if(tf != null)
            {
                GameObject go = tf.gameObject;
                go.name += smallType[i];
                string key = "OperateActivity_Toggle_" + smallType[i];
                autoRedPointCheck.AddDynamicRed(go, key);
            }

        }
        
        // Asks for the welfare red points, including the ones just registered, to be recomputed at
        // once.
        BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.C_Welfare);
    }

    public void ShowToggle(int index)
    {
        // An index past the end falls back to the first toggle. A negative index matches no
        // toggle, so nothing is selected.
        if(index >= mToggleItem.Length)
        {
            Debug.Log("福利界面: "+index);
            index = 0;
        }

        for(int i = 0; i < mToggleItem.Length; i++)
        {
            if(i == index)
            {
                mToggleItem[i].isOn = true;
                // As in OnShow, the explicit Invoke opens the sub-panel even when the toggle was
                // already on.
                mToggleItem[i].onValueChanged.Invoke(true);
                break;
            }
        }
    }

    /// <summary>
    /// Gives every toggle the unselected look: the mBack sprite, a hidden ImageMask, blackColor
    /// text and a disabled outline. Each toggle must have Icon, ImageMask and Text children and a
    /// WelfareToggle component.
    /// </summary>
    public void BlackToggle()
    {
        GameObject go = null;
        for(int i=0;i<mToggleItem.Length;i++)
        {
            go = mToggleItem[i].gameObject;
            WelfareToggle wt = go.GetComponent<WelfareToggle>();
            Image icon  = go.transform.Find("Icon").GetComponent<Image>();
            Image imageMask = go.transform.Find("ImageMask").GetComponent<Image>();
            Text text = go.transform.Find("Text").GetComponent<Text>();
            icon.sprite = wt.mBack;
            imageMask.enabled = false;
            text.color = blackColor;
            Outline outline = text.GetComponent<Outline>();
            if(outline == null)
            {
                // The outline is created when missing, so later highlighting can simply re-enable
                // it.
                outline = text.gameObject.AddComponent<Outline>();
            }
            outline.enabled = false;
        }
    }

    /// <summary>
    /// Hides each of the eight sub-panels that is active, so at most the one opened next stays
    /// visible.
    /// </summary>
    public void AllCancelSubUI()
    {
        if (mCDKEY.gameObject.activeInHierarchy)
        {
            mCDKEY.gameObject.SetActive(false);
        }
        if (mShareGame.gameObject.activeInHierarchy)
        {
            mShareGame.gameObject.SetActive(false);
        }
        if (mOnLineTimeAward.gameObject.activeInHierarchy)
        {
            mOnLineTimeAward.gameObject.SetActive(false);
        }
        if (mShareFriendPlayWithGame.gameObject.activeInHierarchy)
        {
            mShareFriendPlayWithGame.gameObject.SetActive(false);
        }
        if(mSignPanel.gameObject.activeInHierarchy)
        {
            mSignPanel.gameObject.SetActive(false);
        }
        if(mLevel.gameObject.activeInHierarchy)
        {
            mLevel.gameObject.SetActive(false);
        }
        if(mDoubleWelfare.gameObject.activeInHierarchy)
        {
            mDoubleWelfare.gameObject.SetActive(false);
        }

        if (mBackAward.gameObject.activeInHierarchy)
        {
            mBackAward.gameObject.SetActive(false);
        }

    }
    void OnClickToggleItem(Toggle go)
    {
        // Hides the sub-panels and resets every toggle's look first, then highlights only this
        // toggle and opens its panel.
        AllCancelSubUI();
        string index = go.name.Substring(go.name.Length-1, 1);
        int iIndex = 0;
        int.TryParse(index, out iIndex);
        BlackToggle();
        Image imageMask  = go.transform.Find("ImageMask").GetComponent<Image>();
        Text text = go.transform.Find("Text").GetComponent<Text>();
        Image icon = go.transform.Find("Icon").GetComponent<Image>();
        WelfareToggle wt = go.GetComponent<WelfareToggle>();
        if (wt.mShine != null)
        {
            icon.sprite = wt.mShine;
        }
        else
        {
            Debug.Log("mShine不存在" + go.name);
            // With no shine sprite set, it requests the sprite named after mBack and assigns it to
            // the icon once it has loaded.
            string tempString = wt.mBack.name;
            SingleInstance<ResourceManager>.Instance.LoadSpriteAsset(tempString, (Sprite _sprite) =>
            {
                icon.sprite = _sprite;
            }, true);
            
            icon.sprite = wt.mShine;
        }
        
        imageMask.enabled = true;
        text.color = Color.white;
        Outline outline = text.GetComponent<Outline>();
        if (outline == null)
        {
            outline = text.gameObject.AddComponent<Outline>();
        }
        // The selected toggle gets white text with an outline in shineColor.
        outline.effectColor = shineColor;
        outline.enabled = true;
        // Position among siblings chooses the panel: 0 sign-in, 1 double welfare, 2 online time, 3
        // level, 4 share game, 5 share with friend, 6 CDKEY, 7 back award. Positions 8 and 9 open
        // nothing, and any other position is only logged. Reordering the toggles in the hierarchy
        // changes this mapping.
        switch (go.transform.GetSiblingIndex())
        {
            case 0:
                mSignPanel.gameObject.SetActive(true);   
                break;
            case 1:
                mDoubleWelfare.gameObject.SetActive(true);
                break;
            case 2:
                mOnLineTimeAward.gameObject.SetActive(true);
                break;
            case 3:
                mLevel.gameObject.SetActive(true);
                break;
            case 4:
                mShareGame.gameObject.SetActive(true);
                break;
            case 5:
                mShareFriendPlayWithGame.gameObject.SetActive(true);
                break;
            case 6:
                mCDKEY.gameObject.SetActive(true);
                break;
            case 7:
                mBackAward.gameObject.SetActive(true);
                break;
            case 8:
                break;
            case 9:
                break;
            default:
                Debug.Log(go.name);
                break;
        }
    }
    /// <summary>
    /// 更新红点的显示
    /// </summary>
    public void UpdateRed()
    {
    }
    
    void OnClickBtnClose(Button go)
    {
        UIManager.Instance.HideUI(this);
    }

}
