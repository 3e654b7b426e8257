/*
 * Passes the server's delete-player reply on to listeners by raising Delete_Player_Update with the
 * whole message. No local state is changed here.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class ProcesserResDeletePlayerMessage : ProcesserBase<ResDeletePlayerMessage, ProcesserResDeletePlayerMessage>
    {
        public const int ID = 213105;

        public override void process()
        {
            GameEventManager.instance.OnEvent(GameEventEnum.Delete_Player_Update, m_ProtoObj);
        }
    }
}
