/*
 * Passes a TriggerPacksOneResponse to EncounterManager.ReceiveTriggerPacks, then raises
 * TriggerEncounterGifts with only its triggerPacks field.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;


namespace ProtoNetWorkMessage 
{

    /// <summary>
    /// 遭遇礼包购买
    /// </summary>
    public class Processer_TriggerPacksOneResponse : ProcesserBase<TriggerPacksOneResponse, Processer_TriggerPacksOneResponse>
    {
        public const int ID = 190003;

        public Processer_TriggerPacksOneResponse()
        {

        }

        public override void process()
        {
            BaseManager<EncounterManager>.instance.ReceiveTriggerPacks(m_ProtoObj);

            // Raised after the manager call, so listeners see EncounterManager already updated;
            // other message fields are not in the event.
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.TriggerEncounterGifts, m_ProtoObj.triggerPacks);
        }


    }
}
