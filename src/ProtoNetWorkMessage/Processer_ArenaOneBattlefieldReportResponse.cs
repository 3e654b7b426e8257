/*
 * Raises Update_ArenaOneBattlefieldReport with the whole ArenaOneBattlefieldReportResponse and
 * stores nothing; the report lives only in the event arguments, so listeners that need it
 * afterwards must keep it themselves.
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
    public class Processer_ArenaOneBattlefieldReportResponse : ProcesserBase<ArenaOneBattlefieldReportResponse, Processer_ArenaOneBattlefieldReportResponse>
    {
        public const int ID = 232092;

        public Processer_ArenaOneBattlefieldReportResponse()
        {

        }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_ArenaOneBattlefieldReport, m_ProtoObj);
        }
    }
}
