/*
 * Raises Update_BattleBeatResponse with the whole BattleBeatResponse and keeps nothing, so the
 * beat data reaches other code only through that event's arguments, not through any manager.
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
    public class Processer_BattleBeatResponse : ProcesserBase<BattleBeatResponse, Processer_BattleBeatResponse>
    {
        public const int ID = 232070;

        public Processer_BattleBeatResponse()
        {

        }
        public override void process()
        {            
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_BattleBeatResponse, m_ProtoObj);
        }
    }
}
