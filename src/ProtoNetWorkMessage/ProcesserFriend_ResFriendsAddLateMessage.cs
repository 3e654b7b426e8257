/*
 * Handles the temporary-chat response. Status 1 shows ui_friend_panel with argument 1 and raises
 * Private_Chat_With_Stranger with the target player id. Status 2 only writes a log line, and any
 * other status does nothing.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 临时聊天
    /// </summary>
    public class ProcesserFriend_ResFriendsAddLateMessage : ProcesserBase<ResFriendsAddLateMessage, ProcesserFriend_ResFriendsAddLateMessage>
    {
        public new const int ID = 2500019;
        public override void process()
        {
            if (m_ProtoObj.status ==1)
            {
                // If the panel is already showing, it is shown again with argument 1 and the event
                // is raised at once.
                if (UIManager.Instance.IsShowPanel("ui_friend_panel"))
                {
                    UIManager.Instance.ShowUI("ui_friend_panel", 1);
                    SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Private_Chat_With_Stranger, m_ProtoObj.targetPlayerId);//通知
                }
                else
                {
                    // Otherwise the event is raised from the callback passed to ShowUIWithAction
                    // rather than immediately. The delegate reads m_ProtoObj.targetPlayerId when
                    // it runs, not when it is created.
                    UIManager.Instance.ShowUIWithAction(delegate
                    {
                        SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Private_Chat_With_Stranger, m_ProtoObj.targetPlayerId);//通知
                    }, "ui_friend_panel", 1);
                }
            }
            else if (m_ProtoObj.status == 2)
            {
                Debug.Log("服务器返回2，发起私聊失败");
            }

        }
    }
}
