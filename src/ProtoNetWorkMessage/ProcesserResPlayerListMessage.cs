/*
 * Handles the character list the server sends. During a reconnect the list is not stored: the flow
 * either ends the reconnect or selects the previous character again. On a normal login the list
 * goes to LoginSystem and the state machine moves to Create_Role. PlayerList_Update is raised in
 * every case.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class ProcesserResPlayerListMessage : ProcesserBase<ResPlayerListMessage, ProcesserResPlayerListMessage>
    {
        public const int ID = 213101;

        public override void process()
        {
            if (SingleInstance<GameGlobalData>.instance.m_reconnection == true)
            {
                DisconnectHelper.Instance.isTimeouting = false;
                
                // A reconnect begun on the role selection screen only needs a DisconnectHelper
                // reset. From any other state, the saved selectPlayerid is requested again along
                // with the user id and channel.
                if (DisconnectHelper.Instance.GameType == DisconnectHelper.GameStateType.SelectRole)
                {
                    DisconnectHelper.Instance.Reset();
                }
                else
                {
                    //处理自动重连与选区后服务器端选角限制
                    ReqSelectPlayerMessage l_msgContent = new ReqSelectPlayerMessage();
                    l_msgContent.userid = LoginSystem.instance.UserId;
                    l_msgContent.loginType = 1;
                    l_msgContent.playerid = LoginSystem.instance.selectPlayerid;
                    l_msgContent.channel = AppConst.Chanel;
                    TCPConnection.instance.Send((int) l_msgContent.msgID, l_msgContent);
                }
            }
            else
            {
                LoginSystem.Instance.ReceiveAllCharacterInfoMsg(m_ProtoObj);
                
                SingleInstance<GameStateMachine>.instance.ChangeState(GameStateEnum.Create_Role);
            }

            GameEventManager.instance.OnEvent(GameEventEnum.PlayerList_Update, m_ProtoObj);
        }
    }
}
