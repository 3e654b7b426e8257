/*
 * Drives the hint images on the mini chat. Friend-chat, audit-add and contact-add events light the
 * chat hint. Audit notices show or hide the friend hint based on the audit list. Opening the
 * friend panel clears both hints. hintAudit is only read here, to hold back the chat hint, and the
 * listeners are bound only while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using Util;
using Util.SingleInstance;
using UIFrameWork;
using System.Collections.Generic;

namespace UI
{
    /// <summary>
    /// 聊天MINI-提示
    /// </summary>
    public class ChatMiniTips : MonoBehaviour
    {
        public Image hintFriend;
        public Image hintAudit;
        public Image hintChat;

        private bool firstEnter = true;

        public void OpenPanel()
        {
            // Argument 2 is passed while the friend hint shows, and 1 otherwise. Both hints are
            // cleared afterwards.
            if (hintFriend.gameObject.activeSelf)
            {
                UIManager.Instance.ShowUI("ui_friend_panel", 2);
            }
            else
            {
                UIManager.Instance.ShowUI("ui_friend_panel", 1);
            }
            hintFriend.gameObject.SetActive(false);
            hintChat.gameObject.SetActive(false);
        }

        private void Start()
        {
            // Messages pending from login light the chat hint unless the audit hint is already
            // showing, and then the friend hint is turned off.
            if (ChatInfoManager.instance.HasNewMessageOnLogin() && !hintAudit.gameObject.activeSelf)
            {
                hintChat.gameObject.SetActive(true);
                hintFriend.gameObject.SetActive(false);
            }
        }

        private void OnEnable()
        {
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Chat_ResFriendChat, OnChatNotify);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Friend_Audit_Add, OnChatNotify);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Friend_Contact_Add, OnChatNotify);
            SingleInstance<GameEventManager>.instance.AddEvent(GameEventEnum.Friend_Audit_Notice, OnFriendChangedNotify);
        }

        private void OnDisable()
        {
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Chat_ResFriendChat, OnChatNotify);
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Friend_Audit_Add, OnChatNotify);
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Friend_Contact_Add, OnChatNotify);
            SingleInstance<GameEventManager>.instance.RemoveEvent(GameEventEnum.Friend_Audit_Notice, OnFriendChangedNotify);
        }

        private void OnFirstEnter(ProtoMessage.ResMailListMessage msg)
        {
            if (firstEnter)
            {
                firstEnter = false;
                
            }
        }

        private void OnNewMailNotify()
        {
            if (UIManager.Instance.IsShowPanel("ui_friend_panel"))
            {
                return;
            }
            hintChat.gameObject.SetActive(false);
            hintFriend.gameObject.SetActive(false);
        }

        private void OnFriendChangedNotify()
        {
            List<Game.FriendItem> list = FriendInfoManager.instance.GetAuditList();
            // A null or empty audit list hides the friend hint.
            if (list != null && list.Count > 0)
            {
                hintFriend.gameObject.SetActive(true);
            }
            else
            {
                hintFriend.gameObject.SetActive(false);
            }
        }

        private void OnChatNotify()
        {
            // No hint changes while the friend panel is open.
            if (UIManager.Instance.IsShowPanel("ui_friend_panel"))
            {
                return;
            }
            // The chat hint stays off while the audit hint shows, and the friend hint is hidden in
            // both cases.
            if (!hintAudit.gameObject.activeSelf)
            {
                hintChat.gameObject.SetActive(true);
            }          
            hintFriend.gameObject.SetActive(false);
        }
    }
}
