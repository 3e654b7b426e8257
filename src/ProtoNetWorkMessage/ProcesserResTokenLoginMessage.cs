/*
 * Handles the token login reply, both on a first login and during automatic reconnection, and
 * releases WaitForResponse before anything else. On a reconnect the login data is not stored
 * again: the flow either ends the reconnect or sends server selection again. On a first login
 * LoginSystem stores the result, guest mode dispatches SelectServer resource loading, and
 * Update_Login_ResTokenLoginSuccess is raised.
 */
using UnityEngine;
using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class ProcesserResTokenLoginMessage : ProcesserBase<Login_ResTokenLoginMessage, ProcesserResTokenLoginMessage>
    {
        public const int ID = 301101;

        public override void process()
        {
            WaitForResponse.Release();
            
            if (SingleInstance<GameGlobalData>.instance.m_reconnection == true)
            {
                DisconnectHelper.Instance.isTimeouting = false;
                
                Debug.Log("重连成功");

                // A reconnect begun on the server select screen only needs a reset. From any later
                // state, the stored login server ID is requested again and DisconnectHelper's
                // TimeOut is started with 5 and BackType.SelectServer.
                if (DisconnectHelper.Instance.GameType == DisconnectHelper.GameStateType.SelectSever)
                {
                    DisconnectHelper.Instance.Reset();
                }
                else
                {
                    ReqSelectServerMessage l_msgContent = new ReqSelectServerMessage();
                    l_msgContent.userid = LoginSystem.instance.UserId;
                    l_msgContent.serverID = (int)SingleInstance<GameGlobalData>.instance.m_loginServerID;
                    l_msgContent.loginType = 1;
                    TCPConnection.Instance.Send((int)l_msgContent.msgID, l_msgContent);
                
                    DisconnectHelper.Instance.TimeOut(5,DisconnectHelper.BackType.SelectServer);
                }
            }
            else
            {
                LoginSystem.Instance.ReceiveLoginSuccessMsg(m_ProtoObj);
                
                if (AppConst.IsGuestMode)
                {
                    GSGuest.DispathchLoadRes(GSGuest.Type.SelectServer);
                }
                
                GameEventManager.instance.OnEvent(GameEventEnum.Update_Login_ResTokenLoginSuccess, m_ProtoObj);
            }
        }
    }
}
