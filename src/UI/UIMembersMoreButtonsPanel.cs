/*
 * Action menu for one chosen player, identified by playerId. Enabling it subscribes to interactive
 * updates and requests that player's panel info, and UpdateShow hides the menu if the returned
 * data has no info. Each button calls OnItemClick with its index, which closes the menu and sends
 * the matching team, friend, chat, equipment or guild request.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;
using Util.Network;
using ProtoMessage;
using Util.SingleInstance;
using Game;
using UIFrameWork;

namespace UI
{
    public class UIMembersMoreButtonsPanel : MonoBehaviour
    {
        /// <summary>
        /// Must be set before the object is enabled, because OnEnable sends the request with this
        /// id.
        /// </summary>
        [HideInInspector] public long playerId = 0;
        
        private void OnEnable()
        {
            GameEventManager.Instance.AddEvent(GameEventEnum.InteractiveUpdate, UpdateShow);
            var packet = new PersonPanelInfoRequest();
            packet.playerId = playerId;
            TCPConnection.Instance.Send(MID.PersonPanelInfoReq, packet);
        }

        private void OnDisable()
        {
            GameEventManager.Instance.RemoveEvent(GameEventEnum.InteractiveUpdate, UpdateShow);
        }

        /// <summary>
        /// 更新面板显示
        /// </summary>
        void UpdateShow()
        {
            // Reads the shared InteractiveData filled by the response; missing info means there is
            // nothing to act on, so the menu closes.
            var packet= Util.BaseManager<InteractiveData>.Instance.MessageData;
            if (packet.info == null)
            {
                gameObject.SetActive(false);
                return;
            }
        }

        public void OnItemClick(int buttonIndex)
        {
            // 交互面板已关闭
            gameObject.SetActive(false);
            // 0 邀请组队
            // 1 申请加好友
            // 2 私聊
            // 3 查看装备
            // 4 职位升职
            // 5 职位降职
            // 6 踢人
            // 7 任命副官
            // 8 任命执法官
            // 9 任命青龙
            // 10 邀请玩家领取徽章

            switch (buttonIndex)
            {
                // The team invite passes the level taken from the last interactive response.
                case 0:
                {
                    TeamInfoManager.instance.RequestInviteTeam(this.playerId, InteractiveData.instance.MessageData.info.level, 1);
                }
                    break;
                case 1:
                {
                    FriendInfoManager.instance.RequestFriendsOperation(1, this.playerId, 0L);
                }
                    break;
                case 2:
                {
                    FriendInfoManager.instance.RequestCreateAPrivateChat(this.playerId);
                }
                    break;
                case 3:// 查看装备
                {
                    var msgData = InteractiveData.instance.MessageData;
                    UIManager.Instance.ShowUI("ui_equip_preview_panel", msgData.info, playerId);
                }
                    break;
                case 4:
                {
                    this.UpPost();
                }
                    break;
                case 5:
                {
                    this.DownPost();
                }
                    break;
                case 6:
                {
                    GuildInfoManager.instance.RequestKickMember(playerId);
                }
                    break;
                // Cases 7 to 9 send the same request with privilege codes 1, 2 and 3.
                case 7: //副官
                {
                   GuildInfoManager.instance.ReqGuildActivationPrivilege(playerId, 1);
                }
                    break;
                case 8:
                {
                    GuildInfoManager.instance.ReqGuildActivationPrivilege(playerId, 2);
                }
                    break;
                case 9:
                {
                    GuildInfoManager.instance.ReqGuildActivationPrivilege(playerId, 3);
                }
                    break;
                case 10: //邀请玩家领取徽章
                {
                    GuildInfoManager.instance.RequestGuildBadge(playerId);
                }
                    break;
            }
        }
        
        /// <summary>
        /// 升职
        /// </summary>
        private void UpPost()
        {
            // Promotion moves one step: a member becomes UNIONPROBADGE, and UNIONPROBADGE becomes
            // UNIONBADGE; any other post sends nothing.
            var post = FindMemberPost();
            if (post == GuildPost.UNIONMEMBER)
            {
                GuildInfoManager.instance.RequestPostModify(playerId, GuildPost.UNIONPROBADGE);
            }
            else if (post == GuildPost.UNIONPROBADGE)
            {
                GuildInfoManager.instance.RequestPostModify(playerId,GuildPost.UNIONBADGE);
            }
        }

        private GuildPost FindMemberPost()
        {
            // A player not found in the own guild list counts as a plain member, so promoting that
            // player requests UNIONPROBADGE.
            var post = GuildPost.UNIONMEMBER;
            var memberList = GuildInfoManager.instance.GetSelfMemberList();
            foreach (var item in memberList)
            {
                if (item.targetMember.member_id == playerId)
                {
                    post = item.targetMember.member_post;
                    break;
                }
            }

            return post;
        }
        
        /// <summary>
        /// 降职
        /// </summary>
        void DownPost()
        {
            // Demotion always targets UNIONMEMBER, whatever the current post.
            GuildInfoManager.instance.RequestPostModify(playerId, GuildPost.UNIONMEMBER);
        }
    }
}
