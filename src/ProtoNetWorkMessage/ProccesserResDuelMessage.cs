/*
 * Handles an incoming duel invitation by passing the decoded message straight to PKInfoManager's
 * ReceiveDuelInvite, and does nothing else.
 */
using Game;
using ProtoMessage;
using UnityEngine;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class ProccesserResDuelMessage : ProcesserBase<ResDuelMessage, ProccesserResDuelMessage>
    {
        public const int ID = 215024;

        public override void process()
        {
            PKInfoManager.instance.ReceiveDuelInvite(m_ProtoObj);
        }
    }
}
