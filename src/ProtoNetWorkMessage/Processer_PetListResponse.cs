/*
 * Loads the full pet list. The grid limit is stored before the list through ReceiveGridNum and
 * ReceivePetList, and Pet_List_Change is raised only after both.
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
    /// 宝宝列表返回
    /// </summary>
    public class Processer_PetListResponse : ProcesserBase<PetListResponse, Processer_PetListResponse>
    {
        public const Int32 ID = 235105;
        public override void process()
        {
            BaseManager<PetManager>.instance.ReceiveGridNum(m_ProtoObj.gridMaxNum);
            BaseManager<PetManager>.instance.ReceivePetList(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_List_Change);
        }
    }
}
