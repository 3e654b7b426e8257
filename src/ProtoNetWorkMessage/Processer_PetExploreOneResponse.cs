/*
 * Gives the single-pet explore reply to PetManager, then raises Pet_Explore_List without data, so
 * the explore list is refreshed from PetManager after the update.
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
    public class Processer_PetExploreOneResponse : ProcesserBase<PetExploreOneResponse, Processer_PetExploreOneResponse>
    {
        public const int ID = 235125;

        public override void process()
        {
            BaseManager<PetManager>.instance.ReceivePetExploreOne(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Explore_List);
        }
    }
}
