/*
 * Stores the person panel response in InteractiveData.MessageData and then raises
 * InteractiveUpdate.
 */
using System;
using Game;
using Util;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 人物面板返回
    /// </summary>
    public class ProcesserPersonPanelInfoResponse : ProcesserBase<PersonPanelInfoResponse,ProcesserPersonPanelInfoResponse>
    {
        public const Int32 ID = 205110;
        public override void process()
        {
            BaseManager<InteractiveData>.instance.MessageData=m_ProtoObj;
            // The event fires after the store, so listeners that read MessageData see this
            // response.
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.InteractiveUpdate);
        }
    }
}
