/*
 * Sends the typed code to the server as a CDKEY request when the button is pressed. While the
 * panel is enabled, it also listens for the server's answer as a boolean game event, and a false
 * answer shows a floating tip.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.SingleInstance;
using UnityEngine;
using UnityEngine.UI;

public class CDKEYPanel : MonoBehaviour
{
    #region UI

    [SerializeField]
    private InputField mCDKEYInputField;

    [SerializeField]
    private Button mBtnCDKEY;

    #endregion

    #region UI

    public void InitUI()
    {
        mBtnCDKEY.onClick.AddListener(() => OnClickBtnCDKEY(mBtnCDKEY));
    }

    #endregion

    private void Awake()
    {
        InitUI();
    }

    private void OnEnable()
    {
        SingleInstance<GameEventManager>.instance.AddEvent<bool>(GameEventEnum.OperateActivity_CDKEY_Use, OnCDKEYUse);
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent<bool>(GameEventEnum.OperateActivity_CDKEY_Use, OnCDKEYUse);
    }

    /// <summary>
    /// This runs through the event manager only between OnEnable and OnDisable, so a hidden panel
    /// shows no tip.
    /// </summary>
    public void OnCDKEYUse(bool isUse)
    {
        if(!isUse)
        {
            GameEventManager.Instance.OnEvent(GameEventEnum.MoveTips,Helper.GetLanguage(50010496));
        }
    }

    private void OnClickBtnCDKEY(Button go)
    {
        //通知服务器CDKEY

        string code = mCDKEYInputField.text;
        // Empty input sends nothing; any other text, spaces included, goes out unchanged.
        if (string.IsNullOrEmpty(code)) return;

        CDKEYRequest request = new CDKEYRequest();
        request.code = code;

        SingleInstance<TCPConnection>.instance.Send(MID.CDKEYReq, request);


    }
}
