/*
 * Collects free-text feedback and sends it to the server as a feedback request. Awake reads a
 * global config value of the form "minimum,maximum", using the first part as the minimum text
 * length and the second as the input field's character limit. OK rejects empty or too-short text
 * with a tip showing the minimum; otherwise it sends the text, clears the field and hides the
 * panel. Cancel and close only hide the panel and keep the typed text.
 */
using System;
using System.Text;
using Game;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Network;
using Util.SingleInstance;

public class UIFeedback : MonoBehaviour
{
    [SerializeField] Button mBtnCancel;
    [SerializeField] Button mBtnOk;
    [SerializeField] InputField mInputField;
    [SerializeField] Button mBtnX;

    private int goldId = 144;
    private int minLimit;

    public void InitUI()
    {
        mBtnCancel.onClick.AddListener(() => {
            OnClickBtnCancel(mBtnCancel);
        });
        mBtnOk.onClick.AddListener(() =>
        {
            OnClickBtnOk(mBtnOk);
        });
        mBtnX.onClick.AddListener(() =>
        {
            OnClickBtnX(mBtnX);
        });
    }

    // Use this for initialization
    void Awake()
    {
        InitUI();

        GlobalDef globalDef = GlobalDefManager.Instance.GetDataByID(goldId);
        // E.g. a value of "10,200" gives minLimit 10 and a character limit of 200.
        string[] split = globalDef.m_value.Split(',');

        minLimit = Convert.ToInt32(split[0]);
        mInputField.characterLimit = Convert.ToInt32(split[1]);
    }

    private void OnClickBtnCancel(Button go)
    {
        this.gameObject.SetActive(false);
    }

    private void OnClickBtnOk(Button go)
    {
        string postr = mInputField.text;
        // With minLimit 10, 9 characters are rejected and 10 are accepted.
        if (string.IsNullOrEmpty(postr)||postr.Length < minLimit)
        {
            string name = string.Format(Helper.GetLanguage(50010453), minLimit);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, name);
            return;
        }

        Send(postr);
        mInputField.text = string.Empty;
        this.gameObject.SetActive(false);
    }

    private void OnClickBtnX(Button go)
    {
        this.gameObject.SetActive(false);
    }

    public void Send(string content)
    {
        Game.MainCharacterInfo info = MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo;

        StringBuilder str = new StringBuilder();
        ProtoMessage.ReqFeedbackMessage req = new ProtoMessage.ReqFeedbackMessage();
        // The builder is empty here, so the request content equals the text passed in.
        req.content = str.ToString() + content;

        TCPConnection.instance.Send(ProtoMessage.MID.ReqFeedback, req);
    }
}
