/*
 * Renames the player character. The field is cleared on each show, and OnClickRandomName fills it
 * with a random name for the character's sex. Sure sends a player-name change request over TCP and
 * closes the panel, while an empty field shows a localized tip and keeps it open.
 */
using UnityEngine;
using Game;
using ProtoMessage;
using Util.Network;
using ProtoBuf;
using Util;
using Util.SingleInstance;


public class UIRenamePanel : UIFrameWork.UIBase
{
    [SerializeField]
    private UnityEngine.UI.InputField inputField;

    public override void OnLoaded()
    {
        base.OnLoaded();
    }

    public override void PreShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
    {
        base.PreShow(_pre_ui, _args);
        inputField.text = string.Empty;
    }

    public override void OnShow(UIFrameWork.UIBase _pre_ui, params object[] _args)
    {
        base.OnShow(_pre_ui, _args);
    }

    public override void OnHide(UIFrameWork.UIBase _next_ui)
    {
        base.OnHide(_next_ui);
    }

    public void OnClickRandomName()
    {
        inputField.text = LoginSystem.instance.GetRandomNameBySex(MainCharacterBase.instance.mInfo.m_sex);
    }

    public void Sure()
    {
        if (string.IsNullOrEmpty(inputField.text))
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010095));
            return;
        }

        GoodsNameChangeRequest req = new GoodsNameChangeRequest();
        req.type = NameChange_Type.PLAYER_NAME;
        req.name = inputField.text;
        // The request carries only type and name, and the panel hides without waiting for the
        // server's answer.
        SingleInstance<TCPConnection>.Instance.Send(229002, req);
      

        HideSelf();
    }

    public void Cancel()
    {
        HideSelf();
    }

}
