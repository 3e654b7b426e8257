/*
 * Handles the silver instance layer message. It stores the message in the map instance data first,
 * then raises the layer update event with the same message, so listeners read state that is
 * already updated.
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
    public class ProcesserSilverInstanceLayerResponse : ProcesserBase<SilverInstanceLayerResponse, ProcesserSilverInstanceLayerResponse>
    {
        public const int ID = 2041056;

        public override void process()
        {
            BaseManager<MapInstanceData>.instance.SetInfo(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.Update_SilverInstanceLayer, m_ProtoObj);
        }
    }
}
