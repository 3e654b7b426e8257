/*
 * Shows a window with two tabs, a token reward view and a task view, plus a button that buys the
 * advanced token. Awake wires the listeners and sets the starting visibility. OnEnable sets the
 * token tab's red dot from XianWuManager. OnShow opens the reward tab and writes the price of
 * recharge entry 115 into the buy button text. Buying the token goes through GamePay, and buying a
 * level is sent as a network request after the player confirms a dialog.
 */
using System;
using Util;
using UnityEngine;
using UnityEngine.UI;
using UIFrameWork;
using Game;
using ProtoMessage;
using UnityEngine.EventSystems;
using Util.SingleInstance;
using UI;
using Util.Network;

public class UIXianWuPanel : UIBase
{
    [SerializeField]
    private Button mBtnClose;
    [SerializeField]
    private Toggle mToken;
    [SerializeField]
    private Toggle mTask;
    [SerializeField]
    private XianWuReward mXianwuPanel;
    [SerializeField]
    private XianWuTask mTaskPanel;
    [SerializeField]
    private GameObject mBuyPanel;
    [SerializeField]
    private Button mBtnCancelBuy;
    [SerializeField]
    private Text mBuyExplain;
    [SerializeField]
    private Button mBtnBuyToken;
    [SerializeField]
    private Text mBtnBuyTokenText;

    public GameObject buyPanel;
    public GameObject buyLevel;
    public GameObject[] effectPanel;

    public void InitUI()
    {
        mBtnClose.onClick.AddListener(() => {
            OnClickBtnClose(mBtnClose);
        });

        // Both handlers ignore the new value and each shows its own panel and hides the other.
        mToken.onValueChanged.AddListener((bool a) => {
            OnClickToken(mToken);
        });
        mTask.onValueChanged.AddListener((bool a) => {
            OnClickTask(mTask);
        });
        mBtnCancelBuy.onClick.AddListener(() => {
            OnClickBtnCancelBuy(mBtnCancelBuy);
        });
        mBtnBuyToken.onClick.AddListener(() => {
            OnClickBtnBuyToken(mBtnBuyToken);
        });
    }

    void Awake()
    {
        InitUI();
        buyLevel.SetActive(true);



        // The task tab's red dot is hidden here, and nothing in this panel shows it again.
        Transform tf = mTask.transform.Find("Red");
        tf.gameObject.SetActive(false);
        buyPanel.gameObject.SetActive(false);
        // Effects start visible, and cancelling the buy panel turns them on again.
        for (int i = 0; i < effectPanel.Length; i++)
        {
            effectPanel[i].SetActive(true);
        }
    }

    void OnEnable()
    {
        //红点
        var result = BaseManager<XianWuManager>.Instance.CheckRed();
        Transform tf = mToken.transform.Find("Red");
        // The dot follows XianWuManager.CheckRed each time the panel is enabled.
        tf.gameObject.SetActive(result);
        BaseManager<RedPointsDataManager>.Instance.DispatchUpdateRedCheck(TrackPointType.XianWu);
    }

    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        // The panels are also set directly, because setting isOn when it is already on raises no
        // event.
        mToken.isOn = true;
        mXianwuPanel.gameObject.SetActive(true);
        mTaskPanel.gameObject.SetActive(false);
        RechargeDef _rechargeDef = SingleInstance<RechargeDefManager>.Instance.GetDataByID(115);
        // Uses the price of recharge entry 115, the same entry OnClickBuyLevel's sibling
        // OnClickBtnBuyToken pays for.
        mBtnBuyTokenText.text = string.Format(Util.Helper.GetLanguage(50010133), _rechargeDef.m_price.ToString());
    }

    void OnClickToken(Toggle go)
    {
        mXianwuPanel.gameObject.SetActive(true);
        mTaskPanel.gameObject.SetActive(false);
    }

    //点击进阶
    //修改成直接购买
    public void OnClickBuyLevel()
    {
        GlobalDef _def = SingleInstance<GlobalDefManager>.instance.GetDataByID(178);
        if (_def == null)
            return;
        // Global entry 178 is split on commas. The first part is parsed as a goods ID, and the
        // second part is put before that goods' name in the confirmation text. With fewer than two
        // parts, nothing happens.
        string[] _spit = _def.m_value.Split(',');
        if (_spit.Length < 2)
            return;
        int _itemID;
        int.TryParse(_spit[0], out _itemID);
        GoodsDef _goods = SingleInstance<GoodsDefManager>.instance.GetDataByID(_itemID);
        string _content = string.Format(Util.Helper.GetLanguage(60001255), _spit[1] + _goods.m_name);
        UITipsPanel.DoSimple(_content, true, (bool yes) => {
            // The buy request is built and sent only from inside the dialog callback.
            ProtoMessage.XianwuTokenLevelBuyRequest req = new XianwuTokenLevelBuyRequest();
            SingleInstance<TCPConnection>.instance.Send(req.msgID, req);

        }, null, false, Helper.GetLanguage(60000062), Helper.GetLanguage(60000080));
    }
    void OnClickTask(Toggle go)
    {
        mXianwuPanel.gameObject.SetActive(false);
        mTaskPanel.gameObject.SetActive(true);
    }
    //切换到任务列表
    public void ClickTask()
    {
        // Setting isOn goes through the mTask listener, which switches to the task panel.
        mTask.isOn = true;
    }
    
    //购买大萌令
    void OnClickBtnBuyToken(Button go)
    {
        Debug.Log("点击充值");

        // An account that is already advanced only gets a floating message, and no payment starts.
        if (BaseManager<XianWuManager>.Instance.data.isAdvanced)
        {
            SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010134));
            return;
        }
        SingleInstance<GamePay>.Instance.Pay(115);
    }

    void OnClickBtnCancelBuy(Button go)
    {
        // Closes the buy panel and shows every effect object again.
        buyPanel.SetActive(false);
        for (int i = 0; i < effectPanel.Length; i++)
        {
            effectPanel[i].SetActive(true);
        }
    }

    void OnClickBtnClose(Button go)
    {
        UIManager.Instance.HideUI(this);
    }
}
