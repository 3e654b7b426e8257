/*
 * Stores the main character's new PK value in PKInfoManager, then raises
 * MainCharacterPKValueChanged. Listeners that read the manager therefore see the updated value.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
    public class ProcesserResPkValueChangeMessage : ProcesserBase<ResPkValueChangeMessage, ProcesserResPkValueChangeMessage>
    {
        public const int ID = 215022;

        public override void process()
        {
            PKInfoManager.instance.ReceivePkValueChanged(m_ProtoObj.pkValue);
            
            GameEventManager.instance.OnEvent(GameEventEnum.MainCharacterPKValueChanged);
        }
    }
}
