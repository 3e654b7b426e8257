/*
 * Agreement prompt used by the login flow. OnLoaded finds the widgets by child name, then Init
 * fills the three texts from the language table and wires the buttons, so Init must run after
 * those lookups. Reject and close hide the panel and reset login. Agree hides the panel and raises
 * the PlyerAgreement event.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Game;
using UI;

public class UIAgreementPanel : UIBase
{
    private Text Title;
    private Text AgreementHint;
    private Text LookHint;
    private Button Reject;
    private Button Agree;
    private Button close;
    private UILoginPanel.SubType BackType;
    public override void OnLoaded()
    {
        Title = UITools.RecursionSearch(transform, "Title").GetComponent<Text>();
        AgreementHint = UITools.RecursionSearch(transform, "Hint").GetComponent<Text>();
        LookHint = UITools.RecursionSearch(transform, "AgreementText").GetComponent<Text>();
        Reject = UITools.RecursionSearch(transform, "reject").GetComponent<Button>();
        Agree = UITools.RecursionSearch(transform, "sure").GetComponent<Button>();
        close = UITools.RecursionSearch(transform, "Close").GetComponent<Button>();
        Init();
    }
    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
        // The first argument is cast directly, so callers must pass a UILoginPanel.SubType or the
        // cast throws.
        BackType = (UILoginPanel.SubType)_args[0];
        UILoginPanel.instance.HideAllSubWindow();
    }
    private void Init()
    {
        Title.text = GetTitle();
        AgreementHint.text = GetAgreementHint();
        LookHint.text = GetLookHint();
        Reject.onClick.AddListener(OnCloseClick);
        Agree.onClick.AddListener(OnAgreeClick);
        close.onClick.AddListener(OnCloseClick);
        UIHelp.TrySetButtonByColorText(LookHint, OnTextClick);
    }
    private void OnCloseClick()
    {
        HideSelf();
        UILoginPanel.ResetLogin();
    }
    private void OnAgreeClick()
    {
        UIManager.Instance.HideUI(this);
        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.PlyerAgreement);
    }
    private string GetTitle()
    {
        return Helper.GetLanguage(50010473);
    }
    private string GetAgreementHint()
    {
        return SingleInstance<LanguageDefManager>.Instance.GetDataByID(1393057).m_chinese;
    }
    private string GetLookHint()
    {
        return Helper.GetLanguage(50010474);
    }
    private void OnTextClick(string _str,Color _color)
    {
        // The clicked text is compared with two language strings. A match opens the common text
        // panel with the clicked text, the matching body from the language table, another language
        // string and a null; any other text does nothing.
        bool isUser = _str.Equals(Helper.GetLanguage(50010475));
        bool isPrivate = _str.Equals(Helper.GetLanguage(50010476));
        object[] j = { _str, isUser ? SingleInstance<LanguageDefManager>.Instance.GetDataByID(1393058).m_chinese : isPrivate ? SingleInstance<LanguageDefManager>.Instance.GetDataByID(1393059).m_chinese : string.Empty, Helper.GetLanguage(60000062), null };
        if (isUser || isPrivate)
        {
            UIManager.Instance.ShowUI("ui_CommonText_Panel", j);
        }
    }
}
