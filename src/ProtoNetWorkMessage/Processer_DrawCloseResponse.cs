/*
 * Raises Sign_Close_All with the whole DrawCloseResponse; SignManager is not touched here, unlike
 * the push reply, so listeners of that event must handle any state change themselves.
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
    /// 关闭所有签到活动推送
    /// </summary>
    public class Processer_DrawCloseResponse : ProcesserBase<DrawCloseResponse, Processer_DrawCloseResponse>
    {
        public const int ID = 226105;

        public Processer_DrawCloseResponse()
        {

        }
        public override void process()
        {                     
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Sign_Close_All, m_ProtoObj);
        }
    }
}
