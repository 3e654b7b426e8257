/*
 * Applies the realm level-up response through FiveElementManager.ReceiveRealmLevelUp, then raises
 * FiveElement_RealmSelect_Up carrying the whole message.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    /// <summary>
    /// 请求升级境界
    /// </summary>
    public class ProcesserFiveElement_RealmUpResponse : ProcesserBase<RealmUpResponse, ProcesserFiveElement_RealmUpResponse>
    {
        public new const int ID = 227113;
        public override void process()
        {
            FiveElementManager.instance.ReceiveRealmLevelUp(m_ProtoObj);
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.FiveElement_RealmSelect_Up, m_ProtoObj);
        }
    }
}
