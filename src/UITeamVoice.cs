/*
 * Shows the team voice controls: a speaking indicator, a listening indicator and a mask over them.
 * Listeners are added in Awake and removed in OnDestroy, so they stay active while the object is
 * hidden. Joining a team room greys both controls and starts a blinking loading dot on each; a
 * realtime voice change to a team room greys them and raises the mask, whose click only shows a
 * tip. currentRoomID remembers the joined room so QuitGuildVoice can rejoin it.
 */
using System;
using ProtoMessage;

using Game;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using Util;
using Util.SingleInstance;

public class UITeamVoice : MonoBehaviour
{
    private Transform voiceState;           // 发言状态
    private Transform micState;             // 是否听到别人发言
    private DG.Tweening.Tweener soundT;
    private DG.Tweening.Tweener micT;
    /// <summary>
    /// Empty until a team room is joined; QuitGuildVoice does nothing while it is empty.
    /// </summary>
    private string currentRoomID = string.Empty;
    private GameObject mask;

    private void Awake()
    {
        voiceState = UITools.RecursionSearch(transform, "VoiceState");
        micState = UITools.RecursionSearch(transform, "MicState");
        mask = UITools.RecursionSearch(transform, "Mask").gameObject;
        SingleInstance<GameEventManager>.Instance.AddEvent<string>(GameEventEnum.EntryTeamVoice, OnJoinTeam);
        SingleInstance<GameEventManager>.instance.AddEvent<string>(GameEventEnum.Chat_RealtimeVoice,OnRealtimeVoiceChanged);
        SingleInstance<GameEventManager>.instance.AddEvent<Action>(GameEventEnum.QuitGuildVoice, QuitGuildVoice);
    }

    private void Start()
    {
        UIEventListener.Get(micState.gameObject).OnClick = OnClickMic;
        UIEventListener.Get(mask).OnClick = OnClickMask;
    }

    private void OnClickMask(GameObject obj)
    {
        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010346));
    }

    private void OnDestroy()
    {
        SingleInstance<GameEventManager>.Instance.RemoveEvent<string>(GameEventEnum.EntryTeamVoice, OnJoinTeam);
        SingleInstance<GameEventManager>.instance.RemoveEvent<string>(GameEventEnum.Chat_RealtimeVoice, OnRealtimeVoiceChanged);
        SingleInstance<GameEventManager>.instance.RemoveEvent<Action>(GameEventEnum.QuitGuildVoice, QuitGuildVoice);
    }

    private void QuitGuildVoice(Action call)
    {
        Debug.Log("进入QuitGuildVoice:"+currentRoomID);
        // With no remembered room there is nothing to return to.
        if(string.IsNullOrEmpty(currentRoomID))
        {
            return;
        }
        OnJoinTeam(currentRoomID, call);
    }


    private void OnRealtimeVoiceChanged(string roomID)
    {
        // Only room ids containing "Team" count. The mask is raised after EnableAllButton because
        // that call always hides the mask first.
        if(roomID.Contains("Team"))
        {
            EnableAllButton(false);
            mask.SetActive(true);
        }
    }

    private void OnClickMic(GameObject obj)
    {
        // With room voice turned off the click only shows a tip.
        if (!ChatHelper.VoiceOpen_Room)
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MoveTips, Helper.GetLanguage(50010227));
            return;
        }

        bool micEnable = obj.transform.Find("CheckMask").gameObject.activeSelf;
    }

    private void OnJoinTeam(string teamID)
    {
        // Joining is ignored while room voice is off, so currentRoomID is not updated.
        if(!ChatHelper.VoiceOpen_Room)
        {
            return;
        }
        currentRoomID = teamID;
        EnableAllButton(false);
        Loading(true);
    }

    private void OnJoinTeam(string teamID, Action call)
    {
        // Adds the "Team" prefix unless the id already holds it: "42" becomes "Team42", while
        // "Team42" is kept. Unlike the one-argument overload it does not check VoiceOpen_Room.
        currentRoomID = currentRoomID.Contains("Team") ? currentRoomID : "Team" + teamID;
        EnableAllButton(false);
        Loading(true);
    }

    /// <summary> 修改发言状态 </summary>
    private void EnableSound(bool isEnable)
    {
        // CheckMask shown means off, so the flag is inverted.
        voiceState.Find("CheckMask").gameObject.SetActive(!isEnable);
    }

    /// <summary> 修改听到别人发言状态 </summary>
    private void EnableMic(bool isEnable)
    {
       // Same inverted CheckMask rule as EnableSound.
       micState.Find("CheckMask").gameObject.SetActive(!isEnable);
    }

    /// <summary> 设置图标加载状态 </summary>
    private void Loading(bool isLoading)
    {
        Image voicePoint = voiceState.Find("Point").GetComponent<Image>();
        Image micPoint = micState.Find("Point").GetComponent<Image>();
        // Both dots are shown here because EnableAllButton hides them; OnJoinTeam relies on
        // calling this after it.
        voicePoint.gameObject.SetActive(true);
        micPoint.gameObject.SetActive(true);

        if(isLoading)
        {
            // Loops of -1 repeat forever: each dot fades toward clear over one second, again and
            // again, until Loading(false) kills the tween.
            soundT = voicePoint.DOColor(Color.clear, 1).SetEase(Ease.InQuart).SetLoops(-1);
            micT= micPoint.DOColor(Color.clear, 1).SetEase(Ease.InQuart).SetLoops(-1);
        }
        else
        {
            if(soundT != null)
            {
                // Kill(false) stops the tween where it is, without jumping to its end value.
                soundT.Kill(false);
            }
            if(micT != null)
            {
                micT.Kill(false); 
            }
        }

        // Dots get a red tone (231, 75, 67 of 255) while loading and a green tone (105, 219, 59 of
        // 255) otherwise.
        voicePoint.color = isLoading ? new Color(231f / 255f, 75f / 255f, 67f / 255f) : new Color(105f / 255f, 219f / 255f, 59f / 255f);
        micPoint.color = isLoading ? new Color(231f / 255f, 75f / 255f, 67f / 255f) : new Color(105f / 255f, 219f / 255f, 59f / 255f);
    }

    /// <summary>
    /// 设置所有按钮是否可按
    /// </summary>
    /// <param name="isEnable"></param>
    private void EnableAllButton(bool isEnable)
    {
        // Every call hides the mask, so a caller that wants it visible must set it afterwards.
        mask.SetActive(false);

        Image voiceImage = voiceState.GetComponent<Image>();
        voiceImage.color = isEnable ? Color.white : Color.black;
        // raycastTarget follows isEnable, so a greyed control also stops receiving clicks.
        voiceImage.raycastTarget = isEnable;
        Image check = voiceState.Find("CheckMask").GetComponent<Image>();
        check.gameObject.SetActive(true);
        check.color = isEnable ? Color.white : Color.black;
        voiceState.Find("Point").gameObject.SetActive(false);
        
        Image micImage = micState.GetComponent<Image>();
        micImage.color = isEnable ? Color.white : Color.black;
        micImage.raycastTarget = isEnable;
        check = micState.Find("CheckMask").GetComponent<Image>();
        check.gameObject.SetActive(true);
        check.color = isEnable ? Color.white : Color.black;
        micState.Find("Point").gameObject.SetActive(false);
    }
}
