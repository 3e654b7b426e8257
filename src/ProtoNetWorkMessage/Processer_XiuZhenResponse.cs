/*
 * Handles reply 237102 by passing the whole decoded message to PlayerManager.ReceiveXiuZhen, then
 * raising the same XiuZhen_List event as reply 237101, so one listener covers both replies.
 */
using UnityEngine;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_XiuZhenResponse : ProcesserBase<XiuZhenResponse, Processer_XiuZhenResponse>
    {
        public const int ID = 237102;
        public Processer_XiuZhenResponse()
        { }

        public override void process()
        {
            BaseManager<PlayerManager>.Instance.ReceiveXiuZhen(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.XiuZhen_List);
        }
    }
}
