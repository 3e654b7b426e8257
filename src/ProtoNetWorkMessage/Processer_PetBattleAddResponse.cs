/*
 * Adds the pet named by petId to PetManager's battle list, then raises Pet_BattleList and
 * Pet_List_Change in that order. Neither event carries data, so listeners read PetManager after
 * the update.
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
    public class Processer_PetBattleAddResponse : ProcesserBase<PetBattleAddResponse, Processer_PetBattleAddResponse>
    {
        public const int ID = 235112;

        public override void process()
        {
            BaseManager<PetManager>.instance.ReceivePetBattleAdd(m_ProtoObj.petId);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_BattleList);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_List_Change);
        }
    }
}
