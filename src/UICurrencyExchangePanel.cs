/*
 * Converts one currency into another in three sections, each with plus and minus buttons,
 * long-press triggers, a number field and an exchange button. All sections share one
 * exchangeCount. The steppers and fields change it, RefreshRateInfo redraws the section's cost and
 * yield, and the exchange handlers check the balance, send a CurrencyExchangeRequest over TCP,
 * hide the panel and post a tip. OnShow picks the section from its first argument and subscribes
 * to Currency_Changed, and OnHide removes that listener, so balances redraw only while the panel
 * is shown. Exchange rules come from four Currency_exchangeDef rows loaded in OnLoaded.
 */
using UIFrameWork;
using Util.Network;
using Util;
using Util.SingleInstance;
using Game;
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using System;
using UI;

/// <summary>
/// 道具兑换界面
/// </summary>
public class UICurrencyExchangePanel : UIBase
{
    public GameObject exchangeGold;
    public GameObject exchangeGoldCopperAndYinBi;
    public GameObject exchangeGoldAndYinBi;

    public Button btnAddA1;
    public Button btnSubA1;
    public Text textA1Num;
    public Text textA1ANum;
    public Text textA1BNum;
    public Button btnChangeA1;
    public InputField inputA1Num;
    //
    public Button btnAddA2;
    public Button btnSubA2;
    public Text textA2Num;
    public Text textA2ANum;
    public Text textA2BNum;
    public Button btnChangeA2;
    public InputField inputA2Num;
    //
    public Text textSurplusBindA2Num;
    public Text textSurplus2Num;
    //
    public Button btnAddA3;
    public Button btnSubA3;
    public Text textA3Num;
    public Text textA3ANum;
    public Text textA3BNum;
    public Button btnChangeA3;
    public InputField inputA3Num;
    //
    public Toggle toggleYuanbao;
    public Toggle toggleJinBi;
    public GameObject toggleGroup;
    public Button btnX;
    public Text toggleTextYuanbao;
    public Text toggleTextJinBi;

    /// <summary>
    /// Config rows by id: a1 is row 3, a2 row 2, a3 row 1 and a4 row 4. The A2 exchange sends a4's
    /// id when the balance of 2000006 is positive and always uses a4's rate.
    /// </summary>
    private Currency_exchangeDef a1MetaData;
    private Currency_exchangeDef a2MetaData;
    private Currency_exchangeDef a3MetaData;
    private Currency_exchangeDef a4MetaData;

    /// <summary>
    /// Amount of the origin currency to exchange, shared by all sections; OnShow and the section
    /// toggles reset it.
    /// </summary>
    private int exchangeCount = 1;
    private int openPageType;

    private Color selectColor = Color.white;
    private Color noSelectColor = new Color32(96, 69, 46, 255); //#60452EFF

    /// <summary>
    /// Rich-text wrapper that renders a number in red when the balance is short.
    /// </summary>
    private string colorFor = "<color=red>{0}</color>";
    // 打开兑换文案
    int exchangPopId = 1370065;

    // 资源不足兑换文案
    int buzuPopId = 1370066;

    public UICurrencyExchangePanel()
    {
    }

    public override void OnLoaded()
    {
        base.OnLoaded();
        a1MetaData = SingleInstance<Currency_exchangeDefManager>.instance.GetDataByID(3);
        a2MetaData = SingleInstance<Currency_exchangeDefManager>.instance.GetDataByID(2);
        a3MetaData = SingleInstance<Currency_exchangeDefManager>.instance.GetDataByID(1);
        a4MetaData = SingleInstance<Currency_exchangeDefManager>.instance.GetDataByID(4);
        //
        LongPressEventTrigger _longPressEventTrigger = null;
        //夜明珠兑绑金
        btnAddA1.onClick.AddListener(OnBtnAddA1);
        btnSubA1.onClick.AddListener(OnBtnSubA1);
        btnChangeA1.onClick.AddListener(OnBtnExChangeA1);
        // A long press on each stepper calls the same handler as a click.
        _longPressEventTrigger = btnAddA1.gameObject.AddComponent<LongPressEventTrigger>();
        _longPressEventTrigger.onLongPress.AddListener(() => { OnBtnAddA1(); });
        _longPressEventTrigger = btnSubA1.gameObject.AddComponent<LongPressEventTrigger>();
        _longPressEventTrigger.onLongPress.AddListener(() => { OnBtnSubA1(); });
        inputA1Num.onValueChanged.AddListener((string x) =>
        {
        });
        inputA1Num.onEndEdit.AddListener((string x) =>
        {
            if (string.IsNullOrEmpty(x))
            {
                exchangeCount = 0;
            }
            else
            {
                // Nine digits at most keeps Convert.ToInt32 within int range, since 999999999 is
                // below 2147483647, so up to 999999999 can be entered here. Negative entries fall
                // to 0 below, and the field then shows 0.
                if (x.Length > 9)
                {
                    x = x.Substring(0, 9);
                }
                exchangeCount = Convert.ToInt32(x);
            }
            if (exchangeCount <= 0)
            {
                exchangeCount = 0;
                inputA1Num.text = "0";
            }
            RefreshRateInfo(a1MetaData, inputA1Num, textA1ANum, textA1BNum);
        });

        //黄金兑非绑金币
        btnAddA2.onClick.AddListener(OnBtnAddA2);
        btnSubA2.onClick.AddListener(OnBtnSubA2);
        btnChangeA2.onClick.AddListener(OnBtnExChangeA2);
        _longPressEventTrigger = btnAddA2.gameObject.AddComponent<LongPressEventTrigger>();
        _longPressEventTrigger.onLongPress.AddListener(() => { OnBtnAddA2(); });
        _longPressEventTrigger = btnSubA2.gameObject.AddComponent<LongPressEventTrigger>();
        _longPressEventTrigger.onLongPress.AddListener(() => { OnBtnSubA2(); });
        inputA2Num.onEndEdit.AddListener((string x) =>
        {
            if (string.IsNullOrEmpty(x))
            {
                exchangeCount = 0;
            }
            else
            {
                if (x.Length > 9)
                {
                    x = x.Substring(0, 9);
                }
                exchangeCount = Convert.ToInt32(x);
            }
            if (exchangeCount <= 0)
            {
                exchangeCount = 0;
                inputA2Num.text = "0";
            }
            RefreshRateInfo(a2MetaData, inputA2Num, textA2ANum, textA2BNum);
            // A2 also redraws the two remaining-balance labels.
            RefreshSurplusGold();
        });

        //银币兑铜币
        btnAddA3.onClick.AddListener(OnBtnAddA3);
        btnSubA3.onClick.AddListener(OnBtnSubA3);
        btnChangeA3.onClick.AddListener(OnBtnExChangeA3);
        _longPressEventTrigger = btnAddA3.gameObject.AddComponent<LongPressEventTrigger>();
        _longPressEventTrigger.onLongPress.AddListener(() => { OnBtnAddA3(); });
        _longPressEventTrigger = btnSubA3.gameObject.AddComponent<LongPressEventTrigger>();
        _longPressEventTrigger.onLongPress.AddListener(() => { OnBtnSubA3(); });
        inputA3Num.onEndEdit.AddListener((string x) =>
        {
            if (string.IsNullOrEmpty(x))
            {
                exchangeCount = 0;
            }
            else
            {
                if (x.Length > 9)
                {
                    x = x.Substring(0, 9);
                }
                exchangeCount = Convert.ToInt32(x);
            }
            if (exchangeCount <= 0)
            {
                exchangeCount = 0;
                inputA3Num.text = "0";
            }
            RefreshRateInfo(a3MetaData, inputA3Num, textA3ANum, textA3BNum);
        });

        toggleYuanbao.onValueChanged.AddListener(SelectYuanbao);
        toggleJinBi.onValueChanged.AddListener(SelectJinBi);
        btnX.onClick.AddListener(() =>
        {
            UIManager.Instance.HideUI(this);
        });
    }

    public override void OnHide(UIBase _next_ui)
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent(GameEventEnum.Currency_Changed, OnCurrencyChanged);
    }

    private void OnCurrencyChanged()
    {
        // Redraws only the sections shown; activeInHierarchy skips a section under a hidden
        // parent.
        if (exchangeGoldAndYinBi.activeInHierarchy)
        {
            // Passes false, so a balance change recolours the labels without rewriting the number
            // field.
            RefreshRateInfo(a2MetaData, inputA2Num, textA2ANum, textA2BNum, false);
            RefreshSurplusGold();
        }
        if (exchangeGold.activeInHierarchy)
        {
            RefreshRateInfo(a1MetaData, inputA1Num, textA1ANum, textA1BNum, false);
        }
        if (exchangeGoldCopperAndYinBi.activeInHierarchy)
        {
            RefreshRateInfo(a3MetaData, inputA3Num, textA3ANum, textA3BNum, false);
        }
    }
    private void SelectYuanbao(bool state)
    {
        if (state)
        {
            // Switching section restarts the count at 1.
            exchangeCount = 1;
            exchangeGoldAndYinBi.SetActive(true);
            exchangeGoldCopperAndYinBi.SetActive(false);
            RefreshRateInfo(a2MetaData, inputA2Num, textA2ANum, textA2BNum);
            RefreshSurplusGold();
            toggleTextYuanbao.color = noSelectColor;
            toggleTextJinBi.color = selectColor;
        }
    }

    private void SelectJinBi(bool state)
    {
        if (state)
        {
            exchangeCount = 1;
            exchangeGoldAndYinBi.SetActive(false);
            exchangeGoldCopperAndYinBi.SetActive(true);
            // The A3 section has no remaining-balance labels, so only its rate info is redrawn.
            RefreshRateInfo(a3MetaData, inputA3Num, textA3ANum, textA3BNum);
            toggleTextYuanbao.color = selectColor;
            toggleTextJinBi.color = noSelectColor;
        }
    }

    #region UIEvent
    private void OnBtnAddA1()
    {
        exchangeCount++;
        // Caps the count at 9999 and posts a tip. Because the test is >=, stepping from 9998 to
        // 9999 posts the tip too.
        if (exchangeCount >= 9999)
        {
            exchangeCount = 9999;
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010577));
        }
        RefreshRateInfo(a1MetaData, inputA1Num, textA1ANum, textA1BNum);
    }
    private void OnBtnSubA1()
    {
        exchangeCount--;
        // The count never goes below 0; the exchange buttons refuse 0 with a tip.
        if (exchangeCount <= 0)
        {
            exchangeCount = 0;
        }
        RefreshRateInfo(a1MetaData, inputA1Num, textA1ANum, textA1BNum);
    }

    private void OnBtnExChangeA1()
    {
        if (exchangeCount == 0)
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010578));
            return;
        }
        // The origin balance comes from the currency manager or from the bag, through
        // GetCurrencyCount.
        var aNum = GetCurrencyCount(a1MetaData.m_currencyOrgin);

        if (aNum >= exchangeCount)
        {
            ProtoMessage.CurrencyExchangeRequest _protoData = new ProtoMessage.CurrencyExchangeRequest();
            _protoData.ids.Add(a1MetaData.m_id);
            // The request carries the yield, not the cost; for example, count 5 at rate 100 sends
            // num 500, and the tip shows that number.
            _protoData.num = exchangeCount * a1MetaData.m_exchangeRate;
            SingleInstance<TCPConnection>.instance.Send(
                _protoData.msgID, _protoData);
            UIManager.Instance.HideUI(this);
            //这能显示成功文案了
            var msg = string.Format(Helper.GetLanguage(exchangPopId), _protoData.num + Helper.GetLanguage(50010579));
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, msg);
        }
        else
        {
            // 资源不足
            var msg = string.Format(Helper.GetLanguage(buzuPopId), Helper.GetLanguage(50010580));
            // A short balance brings up a confirm that opens the vip panel at page 0 and closes
            // this one.
            UI.UITipsPanel.DoSimple(msg, true, (sender) =>
            {
                UIManager.Instance.ShowUI("ui_vip_panel", 0);
                UIManager.Instance.HideUI(this);
            }, null, false);
        }
    }

    private void OnBtnAddA2()
    {
        exchangeCount++;
        if (exchangeCount >= 9999)
        {
            exchangeCount = 9999;
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010577));
        }
        RefreshRateInfo(a2MetaData, inputA2Num, textA2ANum, textA2BNum);
        RefreshSurplusGold();
    }
    private void OnBtnSubA2()
    {
        exchangeCount--;
        if (exchangeCount <= 0)
        {
            exchangeCount = 0;
        }
        RefreshRateInfo(a2MetaData, inputA2Num, textA2ANum, textA2BNum);
        RefreshSurplusGold();
    }
    /// <summary>
    /// 非绑金币兑换
    /// </summary>
    private void OnBtnExChangeA2()
    {
        if (exchangeCount == 0)
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010578));
            return;
        }
        long aNum = 0;
        long bindNum = 0;
        long canUse = 0;
        aNum = GetCurrencyCount(a2MetaData.m_currencyOrgin);
        // The balance of 2000006 is counted as spendable alongside the origin balance.
        bindNum = GetCurrencyCount(2000006);
        canUse += bindNum;
        canUse += aNum;
        if (canUse >= exchangeCount)
        {
            ProtoMessage.CurrencyExchangeRequest _protoData = new ProtoMessage.CurrencyExchangeRequest();
            // Row a4's id is sent when that balance is positive, plus row a2's id when the count
            // exceeds it. For example, with 3 held, count 5 sends both ids and count 2 sends only
            // a4's.
            if (bindNum > 0)
            {
                _protoData.ids.Add(a4MetaData.m_id);
                if (exchangeCount - bindNum > 0)
                {
                    _protoData.ids.Add(a2MetaData.m_id);
                }
            }
            else
            {
                _protoData.ids.Add(a2MetaData.m_id);
            }

            // The yield uses a4's rate, whichever ids were added.
            _protoData.num = exchangeCount * a4MetaData.m_exchangeRate;
            SingleInstance<TCPConnection>.instance.Send(
                _protoData.msgID, _protoData);
            UIManager.Instance.HideUI(this);
            var msg = string.Format(Helper.GetLanguage(exchangPopId), _protoData.num + Helper.GetLanguage(50010581));
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, msg);
        }
        else
        {
            // 资源不足
            var msg = string.Format(Helper.GetLanguage(buzuPopId), Helper.GetLanguage(50010580));
            UI.UITipsPanel.DoSimple(msg, true, (sender) =>
            {
                UIManager.Instance.ShowUI("ui_vip_panel", 0);
                UIManager.Instance.HideUI(this);
            }, null, false);
        }
    }


    private void RefreshSurplusGold()
    {
        // Shows both balances. The first turns red only when the count exceeds both together, and
        // so does the second. For example, with 3 and 10 and count 5: 3-5 = -2 and 10-2 = 8, so
        // the else below prints both plain. Count 15 gives 10-12 = -2, and both are red.
        long bindA2 = GetCurrencyCount(2000006);
        long a2 = GetCurrencyCount(2000003);
        long bindA2Left = 0;
        long a2Left = 0;

        bindA2Left = bindA2 - exchangeCount;
        textSurplusBindA2Num.text = bindA2.ToString();
        textSurplus2Num.text = a2.ToString();
        if (bindA2Left < 0)
        {
            textSurplusBindA2Num.text = string.Format(colorFor, bindA2);
            a2Left = a2 + bindA2Left;
            if (a2Left < 0)
            {
                textSurplus2Num.text = string.Format(colorFor, a2);
            }
            else
            {
                textSurplus2Num.text = a2.ToString();
                // Resets the first label to plain, because the combined balance covers the count.
                textSurplusBindA2Num.text = bindA2.ToString();
            }
        }
        else
        {
            textSurplusBindA2Num.text = bindA2.ToString();
            textSurplus2Num.text = a2.ToString();
        }
    }

    private void OnBtnAddA3()
    {
        exchangeCount++;
        if (exchangeCount >= 9999)
        {
            exchangeCount = 9999;
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010577));
        }
        RefreshRateInfo(a3MetaData, inputA3Num, textA3ANum, textA3BNum);
    }
    private void OnBtnSubA3()
    {
        exchangeCount--;
        if (exchangeCount <= 0)
        {
            exchangeCount = 0;
        }
        RefreshRateInfo(a3MetaData, inputA3Num, textA3ANum, textA3BNum);
    }

    private void OnBtnExChangeA3()
    {
        if (exchangeCount == 0)
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010578));
            return;
        }
        long bidNum = GetCurrencyCount(a3MetaData.m_currencyOrgin);
        // Cost is compared in origin units, so the count, not the yield, must fit the balance.
        if (bidNum >= exchangeCount)
        {
            ProtoMessage.CurrencyExchangeRequest _protoData = new ProtoMessage.CurrencyExchangeRequest();
            _protoData.ids.Add(a3MetaData.m_id);
            _protoData.num = exchangeCount * a3MetaData.m_exchangeRate;
            SingleInstance<TCPConnection>.instance.Send(
                _protoData.msgID, _protoData);
            UIManager.Instance.HideUI(this);
            var msg = string.Format(Helper.GetLanguage(exchangPopId), _protoData.num + Helper.GetLanguage(50010581));
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.MoveTips, msg);
        }
        else
        {
            // 资源不足
            string msg = Helper.GetLanguage(50010582);
            // Unlike A1 and A2, a short balance here shows a plain tip with no follow-up action.
            UI.UITipsPanel.DoSimple(msg, false, null, null, false);
        }
    }

    #endregion

    /// <summary>
    ///  0货币兑换1货币兑换2道具兑换
    /// </summary>
    /// <param name="_pre_ui"></param>
    /// <param name="_args"></param>
    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);
        SingleInstance<GameEventManager>.Instance.AddEvent(GameEventEnum.Currency_Changed, OnCurrencyChanged);
        // Accepts an int or a numeric string, since the argument is parsed from ToString. With no
        // argument, openPageType keeps its last value, which is 0 on the first show.
        if (_args.Length > 0 && int.TryParse(_args[0].ToString(), out var temp))
        {
            openPageType = temp;
        }
        // Hides all three sections first, so only the one chosen below stays visible.
        exchangeGold.SetActive(false);
        exchangeGoldAndYinBi.SetActive(false);
        exchangeGoldCopperAndYinBi.SetActive(false);
        // Starts at 0; pages 0 and 1 then get 1 from the select handler, and page 2 sets 1 itself.
        exchangeCount = 0;
        if (openPageType == 0)
        {
            toggleGroup.SetActive(true);
            exchangeGoldAndYinBi.SetActive(true);
            toggleYuanbao.isOn = true;
            toggleTextYuanbao.color = selectColor;
            toggleTextJinBi.color = noSelectColor;
            // Called directly because setting isOn raises onValueChanged only when the value
            // changes, so an already-on toggle would not run the handler.
            SelectYuanbao(true);
        }
        if (openPageType == 1)
        {
            toggleGroup.SetActive(true);
            exchangeGoldCopperAndYinBi.SetActive(true);
            toggleJinBi.isOn = true;
            SelectJinBi(true);
            toggleTextYuanbao.color = noSelectColor;
            toggleTextJinBi.color = selectColor;
        }
        if (openPageType == 2)
        {
            exchangeCount = 1;
            exchangeGold.SetActive(true);
            toggleGroup.SetActive(false);
            RefreshRateInfo(a1MetaData, inputA1Num, textA1ANum, textA1BNum);
        }
    }

    /// <summary>
    /// Looks the id up in the currency manager first and falls back to the bag's item count, so an
    /// item can serve as an exchange origin.
    /// </summary>
    public long GetCurrencyCount(int currencyId)
    {
        long aNum = 0;
        if (BaseManager<CurrencyManager>.instance.IsExist(currencyId))
        {
            aNum = BaseManager<CurrencyManager>.instance
              .GetCurrencyByType(currencyId);
        }
        else
        {
            aNum = BaseManager<ItemBagPack>.instance.GetItemNumber(currencyId);
        }
        return aNum;
    }

    #region Refresh
    /// <summary>
    /// 刷新兑换item信息
    /// </summary>
    private void RefreshRateInfo(
     Currency_exchangeDef curMetaData,
     InputField exchangeNum,
     Text aNum, Text bNum, bool xiugai = true)
    {
        long aCanUseNum = 0;
        // Only the pair 2000003 to 2000002 also counts the balance of 2000006, so its cost turns
        // red only when both together fall short.
        if (curMetaData.m_currencyOrgin == 2000003 && curMetaData.m_currencyExchange == 2000002)
        {
            aCanUseNum += GetCurrencyCount(2000006);
        }
        // Passing false for xiugai leaves the field's text as typed; callers that run after a
        // balance change pass false.
        if (xiugai)
        {
            exchangeNum.text = exchangeCount.ToString();
        }
        aCanUseNum += GetCurrencyCount(curMetaData.m_currencyOrgin);
        // The cost label turns red when the count exceeds what is spendable; for example, 4
        // available with count 5 shows 5 in red.
        if (aCanUseNum >= exchangeCount)
        {
            aNum.text = exchangeCount.ToString();
        }
        else
        {
            aNum.text = string.Format(colorFor, exchangeCount);
        }
        // The yield is the count times the row's rate; for example, count 3 at rate 10 shows 30.
        bNum.text = (exchangeCount * curMetaData.m_exchangeRate).ToString();
    }
    #endregion
}
