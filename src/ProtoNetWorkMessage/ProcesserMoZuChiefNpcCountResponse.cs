/*
 * Binds the MoZu chief NPC count message type to a handler whose process method does nothing with
 * the data received.
 */
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using Util.Network;
using Game;
using SingleMode;
using UIFrameWork;

namespace ProtoNetWorkMessage
{
    //魔族攻城其他挑战区通知npc死亡
    public class ProcesserMoZuChiefNpcCountResponse : ProcesserBase<MoZuChiefNpcCountResponse, ProcesserMoZuChiefNpcCountResponse>
    {
        public const int ID = 2041062;

        public override void process()
        {

        }

    }
}
