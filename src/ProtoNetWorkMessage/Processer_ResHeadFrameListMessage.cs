/*
 * Passes the received headFrameID list to PlayerManager.ReceiveHeadFrameList, then raises
 * Head_Border_List so listeners run after the manager has the list.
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
    /// 获取徽章列表
    /// </summary>
    public class Processer_ResHeadFrameListMessage : ProcesserBase<ResHeadFrameListMessage, Processer_ResHeadFrameListMessage>
    {
        public const Int32 ID = 206127;

        public override void process()
        {
            BaseManager<PlayerManager>.Instance.ReceiveHeadFrameList(m_ProtoObj.headFrameID);
           SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Head_Border_List);
        }
    }
}
