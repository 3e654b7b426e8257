/*
 * Forwards the ZhengTaoTianMo rank message as the payload of the rank update event. Nothing is
 * stored here, so any state must be kept by the listeners.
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
    public class Processer_ZhengTaoTianMoRankResponse : ProcesserBase<ZhengTaoTianMoRankResponse, Processer_ZhengTaoTianMoRankResponse>
    {
        public const int ID = 2041165;

        public override void process()
        {
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_ZhengTaoTianMoRank, m_ProtoObj);
        }
    }
}
