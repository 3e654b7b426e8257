/*
 * Declares the processer for ArenaOneGetCarerrAwardResponse; its process() reads nothing from
 * m_ProtoObj, stores no state and raises no event.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_ArenaOneGetCarerrAwardResponse : ProcesserBase<ArenaOneGetCarerrAwardResponse, Processer_ArenaOneGetCarerrAwardResponse>
    {
        public const int ID = 232090;

        public Processer_ArenaOneGetCarerrAwardResponse()
        {

        }
        public override void process()
        {
        }
    }
}
