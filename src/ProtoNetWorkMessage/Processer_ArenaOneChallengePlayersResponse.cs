/*
 * Raises Update_ArenaOneChallengePlayers with the whole ArenaOneChallengePlayersResponse; nothing
 * is cached here, so the player list reaches other code only through the event's arguments.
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
    public class Processer_ArenaOneChallengePlayersResponse : ProcesserBase<ArenaOneChallengePlayersResponse, Processer_ArenaOneChallengePlayersResponse>
    {
        public const int ID = 232094;

        public Processer_ArenaOneChallengePlayersResponse()
        {

        }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_ArenaOneChallengePlayers, m_ProtoObj);
        }
    }
}
