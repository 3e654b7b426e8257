/*
 * Reports a talent point purchase. The int result goes out on the purchase result event, and the
 * point source update event is then raised whatever that result is.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    public class ProcesserTalent_ResTalentPointBuyResultMessage : ProcesserBase<ResTalentPointBuyResultMessage, ProcesserTalent_ResTalentPointBuyResultMessage>
    {
        public const int ID = 223103;

        public ProcesserTalent_ResTalentPointBuyResultMessage() { }

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent<int>(GameEventEnum.Talent_PointBuy_Result, m_ProtoObj.result);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Talent_PointSource_Update);
        }
    }
}
