/*
 * Records server level data in PlayerManager and raises Server_Level. It then syncs the main
 * character's isExpAdd flag with the server's and raises MainCharacterExpBuffUpdate.
 */
using System;
using Game;
using Util;
using Util.Network.NetWorkMessage;
using ProtoMessage;
using UnityEngine;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
    public class ProcesserResServerLevelMessage : ProcesserBase<ResServerLevelMessage, ProcesserResServerLevelMessage>
    {
        public const Int32 ID = 205121;
        public override void process()
        {
            Debug.Log("服务器等级信息 "+m_ProtoObj.isExpAdd+" "+m_ProtoObj.serverLevel);
            BaseManager<PlayerManager>.Instance.ReceiveServerLevel(m_ProtoObj);
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Server_Level);
            // The flag is assigned only when it differs, but the buff update event below fires for
            // every message regardless.
            if (m_ProtoObj.isExpAdd != MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.isExpAdd)
            {
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.isExpAdd = m_ProtoObj.isExpAdd;
            }
            SingleInstance<GameEventManager>.instance.OnEvent(GameEventEnum.MainCharacterExpBuffUpdate);
        }
    }
}
