/*
 * Plays the success sound, hands the aptitude reset result to PetManager.ReceiveResetAptitude, and
 * then raises Pet_Attribute_Update.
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
    /// 宝宝洗天赋返回
    /// </summary>
    public class Processer_PetResetAptitudeResponse : ProcesserBase<PetResetAptitudeResponse, Processer_PetResetAptitudeResponse>
    {
        public const Int32 ID = 235107;
        public override void process()
        {
            AudioHelper.PlaySFXOneShot(AudioOneShotEvent.成功);
            BaseManager<PetManager>.instance.ReceiveResetAptitude(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Attribute_Update);
        }
    }
}
