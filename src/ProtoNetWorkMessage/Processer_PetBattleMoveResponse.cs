/*
 * Passes the whole pet battle move reply to PetManager, then raises Pet_BattleList and
 * Pet_List_Change, both without data. Listeners see the list only after PetManager has applied the
 * move.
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
    public class Processer_PetBattleMoveResponse : ProcesserBase<PetBattleMoveResponse, Processer_PetBattleMoveResponse>
    {
        public const int ID = 235120;

        public override void process()
        {
            BaseManager<PetManager>.instance.ReceivePetBattleMove(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_BattleList);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_List_Change);
        }
    }
}
