/*
 * Handles the JuLing pill time message. It logs the end time, stores the message in the map
 * instance data and then raises the pill time update event, so listeners see the stored value.
 */
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network.NetWorkMessage;
using Util.Network;
using Game;
using SingleMode;
using UIFrameWork;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    public class Processer_JuLingPillTimeResponse : ProcesserBase<JuLingPillTimeResponse, Processer_JuLingPillTimeResponse>
    {
        public const int ID = 2041164;

        public override void process()
        {
            Debug.Log("收到JuLingPillTimeResponse " + m_ProtoObj.endTime);
            BaseManager<MapInstanceData>.instance.SetJuLingPillTimeResponse(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_JuLingPillTime, m_ProtoObj);
        }
    }
}
