/*
 * Copies status, the message itself and countDown into SignManager, overwriting earlier values,
 * then raises Sign_Activity_Push with the message.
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
    /// 活动推送签到
    /// </summary>
    public class Processer_DrawPushResponse : ProcesserBase<DrawPushResponse, Processer_DrawPushResponse>
    {
        public const int ID = 226001;

        public Processer_DrawPushResponse()
        {

        }
        public override void process()
        {            
            // All three fields are set before the event, so a listener reading SignManager sees
            // values from this same push.
            BaseManager<SignManager>.instance.signState = m_ProtoObj.status;
            BaseManager<SignManager>.instance.signPushMsg = m_ProtoObj;
            BaseManager<SignManager>.instance.countDown = m_ProtoObj.countDown;
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Sign_Activity_Push, m_ProtoObj);
        }
    }
}
