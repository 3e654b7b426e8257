/*
 * Offers three share buttons and a close button. Every share button sends the same share request
 * to the server, with nothing specific to the button pressed. The close button hides the panel
 * through the UI manager, while the panel stays open after a share.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using UIFrameWork;
using Util;
using Util.SingleInstance;
using Util.Network;

public class UIGameSharePanel : UIBase
{
    [SerializeField] Button mBtnX;
    [SerializeField] Button mBtnPengYouQuan;
    [SerializeField] Button mBtnWenXin;
    [SerializeField] Button mBtnQQ;

    public void InitUI()
    {
        mBtnX.onClick.AddListener(() =>
        {
            OnClickBtnX(mBtnX);
        });

        mBtnPengYouQuan.onClick.AddListener(() =>
        {
            OnClickBtnPengYouQuan(mBtnPengYouQuan);
        });

        mBtnWenXin.onClick.AddListener(() =>
        {
            OnClickBtnWenXin(mBtnWenXin);
        });

        mBtnQQ.onClick.AddListener(() =>
        {
            OnClickBtnQQ(mBtnQQ);
        });
    }

    // Use this for initialization
    void Awake()
    {
        InitUI();

    }

    private void OnClickBtnQQ(Button go)
    {
        SendShare();
    }

    private void OnClickBtnWenXin(Button go)
    {
        SendShare();
    }

    private void OnClickBtnPengYouQuan(Button go)
    {
        SendShare();
    }

    private void OnClickBtnX(Button go)
    {
        UIManager.Instance.HideUI(this);
    }

    public void SendShare()
    {
        //发送分享的协议
        ProtoMessage.ReqShareMessage req = new ProtoMessage.ReqShareMessage();
        // The message id stored in the request is the same one passed to Send.
        req.msgID = ProtoMessage.MID.ReqShare;
        TCPConnection.instance.Send(ProtoMessage.MID.ReqShare, req);
    }

}
