/*
 * Handles reply 237101 by handing its xiuZhen list to PlayerManager.ReceiveXiuZhenList, then
 * raising XiuZhen_List so listeners refresh only after the data is stored.
 */
using UnityEngine;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_XiuZhenListResponse : ProcesserBase<XiuZhenListResponse, Processer_XiuZhenListResponse>
    {
        public const int ID = 237101;
        public Processer_XiuZhenListResponse()
        { }

        public override void process()
        {
            BaseManager<PlayerManager>.Instance.ReceiveXiuZhenList(m_ProtoObj.xiuZhen);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.XiuZhen_List);
        }
    }
}
