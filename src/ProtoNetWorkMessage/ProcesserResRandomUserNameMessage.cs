/*
 * Forwards the server's random user name reply to listeners through the Regist_Fast_Success event,
 * passing the whole message. Nothing is stored here.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class ProcesserResRandomUserNameMessage : ProcesserBase<ResRandomUserNameMessage, ProcesserResRandomUserNameMessage>
    {
        public const int ID = 301012;

        public override void process()
        {
            GameEventManager.instance.OnEvent(GameEventEnum.Regist_Fast_Success, m_ProtoObj);
        }
    }
}
