/*
 * Shows one pending friend request and keeps the requester's player id for the buttons. The row
 * holds the level, name, a career icon and a head portrait chosen by job and sex. Accept and
 * Refuse each send an operation for that id, show a moving tip and destroy the row.
 * FriendInteractive opens the interaction panel with the friend filter.
 */
using Game;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Resources;
using UIFrameWork;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    public class UIFriendAuditItem : MonoBehaviour
    {
        public Text textLevel;
        public Image iconHead;
        public Text textName;
        public Image iconCareer;

        /// <summary>
        /// Set by UpdateItem. The button handlers read it, so UpdateItem must run first.
        /// </summary>
        private long targetPlayerId;

        public UIFriendAuditItem()
        {
        }

        public bool UpdateItem(ProtoMessage.Friends item)
        {
            this.targetPlayerId = item.playerId;
            this.textLevel.text = item.level.ToString();
            this.textName.text = item.userNickName;
            SingleInstance<ResourceManager>.instance.LoadSpriteAsset(GameDefine.GetCareerIconName((Career_Type)item.job), delegate (Sprite sprite)
            {
                this.iconCareer.sprite = sprite;
            }, true);
            SingleInstance<ResourceManager>.instance.LoadSpriteAsset(GameDefine.GetCareerHeadName((Career_Type)item.job, (Sex_Type)item.sex), delegate (Sprite sprite)
            {
                this.iconHead.sprite = sprite;
            }, true);
            // Always returns true. UIFriendAuditList uses the return value to decide whether to
            // keep the row.
            return true;
        }

        public void Accept()
        {
            // Operation 2 is sent for accept, with the target's id. The row is destroyed in the
            // same call, right after sending.
            BaseManager<FriendInfoManager>.instance.RequestFriendsOperation(2, this.targetPlayerId, 1L);
            SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(1350185));
            Object.Destroy(base.gameObject);
        }

        public void Refuse()
        {
            // Refuse follows the same path with operation 5 and a different tip text.
            BaseManager<FriendInfoManager>.instance.RequestFriendsOperation(5, this.targetPlayerId, 1L);
            SingleInstance<GameEventManager>.instance.OnEvent<string>(GameEventEnum.MoveTips, Helper.GetLanguage(1350186));
            Object.Destroy(base.gameObject);
        }

        public void FriendInteractive()
        {
            // The panel receives the target id and the Friend filter as its arguments.
            UIManager.Instance.ShowUI("ui_interactive_panel", new object[]
            {
                this.targetPlayerId,
                GameDefine.INTERACTIVE_FILTER.Friend
            });
        }
    }
}
