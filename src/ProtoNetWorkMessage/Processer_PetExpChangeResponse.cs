/*
 * Stores a pet's current experience through PetManager.ReceiveExpChange, then raises
 * Pet_Level_Exp_Change with the pet id so that pet's views refresh.
 */
using System;
using Game;
using ProtoMessage;
using Util;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 宝宝经验变更返回
    /// </summary>
    public class Processer_PetExpChangeResponse : ProcesserBase<PetExpChangeResponse, Processer_PetExpChangeResponse>
    {
        public const Int32 ID = 235102;
        public override void process()
        {
            BaseManager<PetManager>.Instance.ReceiveExpChange(m_ProtoObj.petId, m_ProtoObj.currentExp);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Level_Exp_Change, m_ProtoObj.petId);
        }
    }
}
