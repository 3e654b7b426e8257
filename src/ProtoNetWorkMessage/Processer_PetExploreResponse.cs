/*
 * Gives the full pet explore reply to PetManager's ReceivePetExplore, then raises Pet_Explore_List
 * without data. This is the same event the single-pet explore reply raises.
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
    public class Processer_PetExploreResponse : ProcesserBase<PetExploreResponse, Processer_PetExploreResponse>
    {
        public const int ID = 235024;

        public override void process()
        {
            BaseManager<PetManager>.instance.ReceivePetExplore(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Explore_List);
        }
    }
}
