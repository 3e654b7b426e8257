/*
 * Raises FashionCultureUpLevel with no argument and passes nothing from the message to any
 * manager, so the event carries no data of its own.
 */
using Game;
using ProtoMessage;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class Processer_FashionCultureUpLevelResponse : ProcesserBase<FashionCultureUpLevelResponse, Processer_FashionCultureUpLevelResponse>
    {
        public new const int ID = 212113;
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FashionCultureUpLevel);
        }
    }
}
