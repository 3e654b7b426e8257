/*
 * Raises Sign_Divination with the whole DrawDivinationResponse and stores nothing, so SignManager
 * keeps its earlier signState and countDown; the result reaches other code only through the event.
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
    /// 完成签到
    /// </summary>
    public class Processer_DrawDivinationResponse : ProcesserBase<DrawDivinationResponse, Processer_DrawDivinationResponse>
    {
        public const int ID = 226102;

        public Processer_DrawDivinationResponse()
        {

        }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Sign_Divination, m_ProtoObj);
        }
    }
}
