/*
 * Stores the new pet grid count from an unlock reply through ReceiveGridNum and then raises
 * Pet_List_Change.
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
    /// 宝宝解锁返回
    /// </summary>
    public class Processer_PetUnLockResponse : ProcesserBase<PetUnLockResponse, Processer_PetUnLockResponse>
    {
        public const Int32 ID = 235106;
        public override void process()
        {
            BaseManager<PetManager>.instance.ReceiveGridNum(m_ProtoObj.gridNum);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_List_Change);
        }
    }
}
