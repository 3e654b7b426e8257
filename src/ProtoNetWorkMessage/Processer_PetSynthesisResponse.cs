/*
 * Raises Pet_Synthesis with the whole synthesis reply and does nothing else. No manager is
 * updated, so only the listeners act on the result.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using Util;
using Util.DebugTools;
using Util.Network;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class Processer_PetSynthesisResponse : ProcesserBase<PetSynthesisResponse, Processer_PetSynthesisResponse>
    {
        public const int ID = 235134;

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Synthesis, m_ProtoObj);
        }
    }
}
