/*
 * Handles the VIP recharge reply. It writes the new VIP level onto the main character's info and
 * raises the level-changed event. It then raises RechargeVip_Info with the full message.
 */
using Game;
using ProtoMessage;
using UI;
using Util;
using Util.Network.NetWorkMessage;
using UIFrameWork;
using UnityEngine;

namespace ProtoNetWorkMessage
{
    public class Processer_RechargeVipResponse : ProcesserBase<ProtoMessage.RechargeVipResponse, Processer_RechargeVipResponse>
    {
        public const int ID = 150002;

        public Processer_RechargeVipResponse() { }

        public override void process()
        {
            MainCharacterBase.instance.mInfo.VipLevel = m_ProtoObj.vipLevel;
            GameEventManager.Instance.OnEvent(GameEventEnum.MainCharacterVIPLevelChanged);
            GameEventManager.Instance.OnEvent<RechargeVipResponse>(GameEventEnum.RechargeVip_Info, m_ProtoObj);
        }
    }
}
