/*
 * Applies a main-character experience change through mInfo.ChangeExp and then broadcasts the same
 * message as an ExpChanged event.
 */
using System;
using Game;
using Util;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class ProcesserResPlayerExpChangeMessage : ProcesserBase<ResPlayerExpChangeMessage, ProcesserResPlayerExpChangeMessage>
    {

        public const Int32 ID = 205105;
        public override void process()
        {
            MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.ChangeExp(this.m_ProtoObj);
            // Raised after ChangeExp, so listeners run once the change has been applied.
            SingleInstance<GameEventManager>.Instance.OnEvent<ResPlayerExpChangeMessage>(GameEventEnum.ExpChanged, this.m_ProtoObj);
        }
    }

}
