/*
 * Guild real-time voice panel. Awake caches the child widgets, and Start wires the buttons. Show
 * redraws the mode label from the guild entity and the buttons from the local voice flags.
 * Choosing a mode sends a request, and the response event updates the label. Quitting voice, or a
 * change to a guild voice room, resets the flags and redraws.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.SingleInstance;
using ProtoBuf;
using ProtoMessage;
using System;
using Game;
using Util.Network;

public class GuildRealtime : MonoBehaviour {

    private Transform mode;
    private GameObject open;
    private GameObject close;
    private Transform sound;
    private Transform voice;
    private Text count;
    private Text currentMode;
    private int currentModeType;
    private Transform modeSetting;

	public bool isJoinVoice;
    private bool isUpMic;
    private bool isListen = true;

    private void Awake()
    {
        mode = UITools.RecursionSearch(transform, "Mode");
        open = UITools.RecursionSearch(transform, "Open").gameObject;
        close = UITools.RecursionSearch(transform, "Close").gameObject;
        sound = UITools.RecursionSearch(transform, "Sound");
        voice = UITools.RecursionSearch(transform, "Voice");
        count = UITools.RecursionSearch(transform, "Count").GetComponent<Text>();
        currentMode = UITools.RecursionSearch(mode, "CurrentModeLabel").GetComponent<Text>();
        modeSetting = UITools.RecursionSearch(mode, "ModeSetting");
    }

	private void Start () {
        UIEventListener.Get(mode.gameObject).OnClick = OnClickMode;
        // Each Grid child stands for a mode by its position, so the order of the children sets the
        // mode numbers used in OnClickSelectMode.
        Transform grid = modeSetting.Find("Grid");
        foreach (Transform item in grid)
        {
            UIEventListener.Get(item.gameObject).OnClick = OnClickSelectMode;
        }
        UIEventListener.Get(open).OnClick = OnClickOpen;
        UIEventListener.Get(close).OnClick = OnClickClose;
	}

    private void OnClickClose(GameObject obj)
    {
        // The button is dimmed and made unclickable until the quit callback restores it; when not
        // in a team it returns early without dimming.
        if (!BaseManager<TeamInfoManager>.instance.HasJoinedTeam())
        {
            return;
        }
        Image closeImage = obj.GetComponent<Image>();
        closeImage.color = Color.black;
        closeImage.raycastTarget = false;
        // QuitGuildVoice is raised with a callback. When it runs, the flags return to not joined,
        // mic down and listening, and Show redraws the panel.
        SingleInstance<GameEventManager>.instance.OnEvent<Action>(GameEventEnum.QuitGuildVoice,()=> 
        {
            closeImage.color = Color.white;
            closeImage.raycastTarget = true;
            isJoinVoice = false;
            isUpMic = false;
            isListen = true;
            Show();
        });
    }

    private void OnClickOpen(GameObject obj)
    {
        // When room voice is off, a tip is shown and nothing else happens.
        if (!ChatHelper.VoiceOpen_Room)
        {

            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010227));
            return;
        }
        long guildEntutyId = BaseManager<GuildInfoManager>.instance.GetSelfGuildEntity().guildEntutyId;
        Image openImage = obj.GetComponent<Image>();
        openImage.color = Color.black;
        openImage.raycastTarget = false;
    }

    private void OnClickSelectMode(GameObject obj)
    {
        if (!ChatHelper.VoiceOpen_Room)
        {
            
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010227));
            return;
        }
        // Sibling index starts at zero, so the first Grid child requests mode 1 and the second
        // requests mode 2. Picking the current mode only closes the list and sends nothing.
        int select = obj.transform.GetSiblingIndex() + 1;
        if (currentModeType == select)
        {
            modeSetting.gameObject.SetActive(false);
            return;
        }
        // currentModeType is not changed here. It changes only when the server response reaches
        // OnModifyType.
        ReqGuildMoveChatJurisdictionMessage msg = new ReqGuildMoveChatJurisdictionMessage();
        msg.chatJurisdiction = select;
        SingleInstance<TCPConnection>.Instance.Send(MID.ReqGuildMoveChatJurisdiction, msg);
        modeSetting.gameObject.SetActive(false);
    }

    private void OnClickMode(GameObject obj)
    {
        if (modeSetting.gameObject.activeSelf)
        {
            modeSetting.gameObject.SetActive(false);
            return;
        }

        // Plain members (UNIONMEMBER) get a tip in place of the mode list.
        if (BaseManager<GuildInfoManager>.instance.GetSelfMemberInfo().member_post == GuildPost.UNIONMEMBER)
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, SingleInstance<LanguageDefManager>.Instance.GetDataByID(6001001).m_chinese);
            return;
        }
        modeSetting.gameObject.SetActive(true);
    }

    private void OnEnable()
    {
        Show();
        SingleInstance<GameEventManager>.instance.AddEvent<ResGuildMoveChatJurisdictionMessage>(GameEventEnum.ResGuildMoveChatJurisdiction, OnModifyType);
        // Removing before adding keeps only one Chat_RealtimeVoice handler across repeated
        // enables. It is removed only in OnDestroy, so it still fires while the panel is disabled.
        SingleInstance<GameEventManager>.instance.RemoveEvent<string>(GameEventEnum.Chat_RealtimeVoice, OnRealtimeVoiceChanged);
        SingleInstance<GameEventManager>.instance.AddEvent<string>(GameEventEnum.Chat_RealtimeVoice, OnRealtimeVoiceChanged);
    }

    private void OnDisable()
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent<ResGuildMoveChatJurisdictionMessage>(GameEventEnum.ResGuildMoveChatJurisdiction, OnModifyType);
    }

    private void OnDestroy()
    {
        SingleInstance<GameEventManager>.instance.RemoveEvent<string>(GameEventEnum.Chat_RealtimeVoice, OnRealtimeVoiceChanged);
    }

    private void OnRealtimeVoiceChanged(string roomID)
    {
        // Only room IDs that contain "Guild" reset the voice state; other rooms are ignored.
        if (roomID.Contains("Guild"))
        {
            isJoinVoice = false;
            isUpMic = false;
            isListen = true;
            Show();
        }
    }

    private void OnModifyType(ResGuildMoveChatJurisdictionMessage msg)
    {
        // Status 1 is treated as success. Any other status leaves the mode unchanged and is only
        // logged.
        if (msg.status == 1)
        {
            currentModeType = msg.chatJurisdiction;
            currentMode.text = currentModeType == 1 ? Helper.GetLanguage(50010231) : Helper.GetLanguage(50010232);
        }
        else
        {
            Debug.Log("帮会修改结果状态错误code:" + msg.status);
        }
    }

    private void Show()
    {
        // Show reads the mode from the guild entity, not from currentModeType, so the label
        // follows whatever that entity holds.
        currentModeType = BaseManager<GuildInfoManager>.instance.GetSelfGuildEntity().chatJurisdiction;
        currentMode.text = currentModeType == 1 ? Helper.GetLanguage(50010231) : Helper.GetLanguage(50010232);
        open.SetActive(!isJoinVoice);
        close.SetActive(isJoinVoice);
        // Sound's first child shows unless the player has joined and is listening. Voice's first
        // child shows unless the player has joined with the mic up. For example, joined and
        // listening with the mic down hides Sound's child and shows Voice's.
        sound.GetChild(0).gameObject.SetActive(!isJoinVoice || !isListen);
        voice.GetChild(0).gameObject.SetActive(!isUpMic || !isJoinVoice);
    }
}
