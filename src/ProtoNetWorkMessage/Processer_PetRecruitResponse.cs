/*
 * Raises Pet_Recruit with the whole recruit reply. PetManager is not updated here, so any change
 * of state is left to the event's listeners.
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
    public class Processer_PetRecruitResponse : ProcesserBase<PetRecruitResponse, Processer_PetRecruitResponse>
    {
        public const int ID = 235131;

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Recruit, m_ProtoObj);
        }
    }
}
