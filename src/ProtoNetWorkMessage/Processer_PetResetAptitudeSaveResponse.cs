/*
 * Passes the pet id from the aptitude save reply to PetManager.ReceiveResetAptitudeSave, then
 * raises Pet_Attribute_Update followed by Pet_List_Change, so the attribute and list views
 * refresh.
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
    /// 宝宝洗天赋保存返回
    /// </summary>
    public class Processer_PetResetAptitudeSaveResponse : ProcesserBase<PetResetAptitudeSaveResponse, Processer_PetResetAptitudeSaveResponse>
    {
        public const Int32 ID = 235119;
        public override void process()
        {
            BaseManager<PetManager>.instance.ReceiveResetAptitudeSave(m_ProtoObj.petId);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_Attribute_Update);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Pet_List_Change);
        }
    }
}
