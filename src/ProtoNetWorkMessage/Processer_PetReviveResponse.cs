/*
 * Applies the pet revive reply through PetManager, then raises Pet_List_Change without data, so
 * listeners rebuild the pet list from the revived state.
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
    public class Processer_PetReviveResponse : ProcesserBase<PetReviveResponse, Processer_PetReviveResponse>
    {
        public const int ID = 235121;

        public override void process()
        {
            BaseManager<PetManager>.instance.ReceivePetRevive(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_List_Change);
        }
    }
}
