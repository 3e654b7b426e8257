/*
 * Stores the received map line list through NetWorkInfoManager.ReceiveMapLineList, then raises
 * MapLineListChanged so listeners refresh after the store.
 */
using System;
using Game;
using Util;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class Processer_MapLineChangeResponse : ProcesserBase<MapLineChangeResponse, Processer_MapLineChangeResponse>
    {
        public const Int32 ID = 214024;
        public override void process()
        {
            BaseManager<NetWorkInfoManager>.instance.ReceiveMapLineList(m_ProtoObj.lines);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MapLineListChanged);
        }
    }

}
