/*
 * Turns the apprentice-close reply into a Mentor_Close event. The message content is not read, so
 * any reply of this type triggers the event.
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
    /// 暂停收徒应答
    /// </summary>
    public class Processer_MentorgApprenticeCloseRespons : ProcesserBase<MentorgApprenticeCloseRespons, Processer_MentorgApprenticeCloseRespons>
    {
        public const Int32 ID = 130017;
        public override void process()
        {
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Mentor_Close);
        }
    }
}
