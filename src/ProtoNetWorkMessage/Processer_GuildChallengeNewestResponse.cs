/*
 * Raises Update_GuildChallengeNewest with the whole GuildChallengeNewestResponse and caches
 * nothing, so the data reaches other code only through the arguments of that event.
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
    public class Processer_GuildChallengeNewestResponse : ProcesserBase<GuildChallengeNewestResponse, Processer_GuildChallengeNewestResponse>
    {
        public const int ID = 232065;

        public Processer_GuildChallengeNewestResponse()
        {

        }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_GuildChallengeNewest, m_ProtoObj);
        }
    }
}
