/*
 * Replaces LoginSystem's server list with the list the server sent, sorts it, then raises an event
 * that carries the raw message.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class ProcesserLogin_ResGameListMessage : ProcesserBase<Login_ResGameListMessage, ProcesserLogin_ResGameListMessage>
    {
        public const int ID = 301102;

        public override void process()
        {
            LoginSystem.instance.m_server_list.Clear();
            LoginSystem.instance.m_server_list.AddRange(m_ProtoObj.serverlist);
            
            // Negating the comparison sorts newest first: openTime values 10, 30, 20 end up in the
            // order 30, 20, 10.
            LoginSystem.instance.m_server_list.Sort((x, y) => -x.openTime.CompareTo(y.openTime));
            
            GameEventManager.instance.OnEvent(GameEventEnum.Update_Login_ResServerList, m_ProtoObj);
        }
    }
}
