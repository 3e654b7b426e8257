/*
 * Passes the service privilege reply to OpenServicePrivilegeManager and then raises
 * OpenServicePrivilegeUpdate, so listeners react only after the manager has received the data.
 */
using System;
using Game;
using Util;
using Util.SingleInstance;
using Util.Network.NetWorkMessage;
using ProtoMessage;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 服务特权返回
    /// </summary>
    public class Processer_OpenPrivilegeResponse : ProcesserBase<OpenPrivilegeResponse, Processer_OpenPrivilegeResponse>
    {

        public const Int32 ID = 150033;

        public override void process()
        {
            BaseManager<OpenServicePrivilegeManager>.instance.ReceiveOpenPrivilegeResponse(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.OpenServicePrivilegeUpdate);
        }
    }
}
