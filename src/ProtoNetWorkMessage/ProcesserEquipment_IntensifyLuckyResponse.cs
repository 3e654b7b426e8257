/*
 * Raises Equip_Intensify_Awaken with the int intensifyAwaken from an IntensifyLuckyResponse
 * through the generic OnEvent<int>; nothing is stored, so the value reaches other code only
 * through that event.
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
    /// 幸运数字返回铸魂觉醒
    /// </summary>
    public class ProcesserEquipment_IntensifyLuckyResponse : ProcesserBase<IntensifyLuckyResponse, ProcesserEquipment_IntensifyLuckyResponse>
    {
        public const int ID = 209106;

        public ProcesserEquipment_IntensifyLuckyResponse()
        {

        }

        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent<int>(GameEventEnum.Equip_Intensify_Awaken, m_ProtoObj.intensifyAwaken);
        }

    }
}
