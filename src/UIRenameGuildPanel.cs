/*
 * Renames the player's guild. PreShow closes the panel at once with a localized tip when the
 * player has no guild member info or holds a post other than UNIONBADGE. Otherwise the player
 * types a name or fills in a random one, and Sure sends a guild-name change request and closes the
 * panel. Unlike the player and pet rename panels, the input field is not cleared on show.
 */
using UnityEngine;
using Game;
using ProtoMessage;
using Util.Network;
using ProtoBuf;
using Util;
using Util.SingleInstance;
using UI;

public class UIRenameGuildPanel : UIFrameWork.UIBase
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

        if (GuildInfoManager.instance.GetSelfMemberInfo() != null)
        {
            // Any post other than UNIONBADGE gets one tip; missing member info gets a different
            // tip, and both paths hide the panel.
            if (GuildInfoManager.instance.GetSelfMemberInfo().member_post != GuildPost.UNIONBADGE)
            {
                SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010092));
                HideSelf();
            }
        }
        else
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010093));
            HideSelf();
        }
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
        // The random name is drawn by the main character's sex, the same call the player rename
        // panel uses.
        inputField.text = LoginSystem.instance.GetRandomNameBySex(MainCharacterBase.instance.mInfo.m_sex);
    }

    public void Sure()
    {
        if (string.IsNullOrEmpty(inputField.text))
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(50010094));
            return;
        }

        GoodsNameChangeRequest req = new GoodsNameChangeRequest();
        req.type = NameChange_Type.GUILD_NAME;
        req.name = inputField.text;
        // Sent with the shared rename message id and no petId; the panel closes right away without
        // waiting for a reply.
        SingleInstance<TCPConnection>.Instance.Send(229002, req);
        
        HideSelf();
    }

    public void Cancel()
    {
        HideSelf();
    }
}
