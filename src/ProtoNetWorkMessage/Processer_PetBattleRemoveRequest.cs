/*
 * Removes the pet named by petId through PetManager, then raises Pet_BattleList and
 * Pet_List_Change without data. The update comes first, so listeners read the list after the
 * removal.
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
    public class Processer_PetBattleRemoveRequest : ProcesserBase<PetBattleRemoveRequest, Processer_PetBattleRemoveRequest>
    {
        public const int ID = 235111;

        public override void process()
        {
            BaseManager<PetManager>.instance.ReceivePetBattleRemove(m_ProtoObj.petId);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_BattleList);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_List_Change);
        }
    }
}
