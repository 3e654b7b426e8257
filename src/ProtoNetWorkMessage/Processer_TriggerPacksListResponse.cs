/*
 * Passes a TriggerPacksListResponse to EncounterManager.ReceiveTriggerPacksList, then raises
 * EncounterGiftsUpdate with no payload.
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
    /// 遭遇礼包列表
    /// </summary>
    public class Processer_TriggerPacksListResponse : ProcesserBase<TriggerPacksListResponse, Processer_TriggerPacksListResponse>
    {
        public const int ID = 190002;

        public Processer_TriggerPacksListResponse()
        {

        }

        public override void process()
        {
            BaseManager<EncounterManager>.instance.ReceiveTriggerPacksList(m_ProtoObj);
            // Listeners get no data with this event, so they read EncounterManager, which the line
            // above has already updated.
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.EncounterGiftsUpdate);
        }


    }
}
