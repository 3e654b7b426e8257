/*
 * Handles reply 236116 by passing its lingYuanLevel to XiuyuanManager and then raising
 * XiuYuan_HoleList; m_ProtoObj is the decoded message that process reads from the ProcesserBase
 * base class.
 */
using UnityEngine;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_XiuYuanLevelUpResponse : ProcesserBase<XiuYuanLevelUpResponse, Processer_XiuYuanLevelUpResponse>
    {
        public const int ID = 236116;
        public Processer_XiuYuanLevelUpResponse()
        { }

        public override void process()
        {
            BaseManager<XiuyuanManager>.Instance.RespLevelUpdate(m_ProtoObj.lingYuanLevel);
            BaseManager<XiuyuanManager>.Instance.RespResetHole(m_ProtoObj.lingYuanLevel);
            // Raised after both manager calls, so listeners read the updated level and holes.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.XiuYuan_HoleList);
        }
    }
}
