/*
 * Caches the latest ArenaInfoResponse in ArenaManager.response, replacing any earlier one, then
 * raises Update_ArenaInfo with the same message.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_ArenaInfoResponse : ProcesserBase<ArenaInfoResponse, Processer_ArenaInfoResponse>
    {
        public const int ID = 232086;

        public Processer_ArenaInfoResponse()
        {

        }
        public override void process()
        {
            // Set before the event, so a listener that reads ArenaManager.response gets this
            // message.
            BaseManager<ArenaManager>.instance.response = m_ProtoObj;

            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_ArenaInfo, m_ProtoObj);
           
        }
    }
}
