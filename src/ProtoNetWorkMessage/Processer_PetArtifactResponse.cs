/*
 * Stores the pet artifact reply in PetManager, then raises Pet_Artifact with no payload. Listeners
 * must read the updated state from PetManager, not from the event.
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
    public class Processer_PetArtifactResponse : ProcesserBase<PetArtifactResponse, Processer_PetArtifactResponse>
    {
        public const int ID = 235132;

        public override void process()
        {
            BaseManager<PetManager>.Instance.ReceivePetArtifact(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Artifact);
        }
    }
}
