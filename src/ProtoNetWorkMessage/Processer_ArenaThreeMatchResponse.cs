/*
 * Declares the processer for ArenaThreeMatchResponse; its process() reads nothing from m_ProtoObj,
 * stores no state and raises no event.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_ArenaThreeMatchResponse : ProcesserBase<ArenaThreeMatchResponse, Processer_ArenaThreeMatchResponse>
    {
        public const int ID = 232098;

        public Processer_ArenaThreeMatchResponse()
        {

        }
        public override void process()
        {
        }
    }
}
