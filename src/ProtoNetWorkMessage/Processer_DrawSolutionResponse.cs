/*
 * Raises Sign_Solution with the whole DrawSolutionResponse and stores nothing in SignManager, so
 * signState and countDown stay as the last push left them.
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
    /// 补签次日看活动签到
    /// </summary>
    public class Processer_DrawSolutionResponse : ProcesserBase<DrawSolutionResponse, Processer_DrawSolutionResponse>
    {
        public const int ID = 226103;

        public Processer_DrawSolutionResponse()
        {

        }
        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Sign_Solution, m_ProtoObj);
        }
    }
}
