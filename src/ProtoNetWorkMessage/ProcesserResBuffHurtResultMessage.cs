/*
 * Shows floating damage numbers for buff damage. Each hurt result in the message is sent on its
 * own to the damage number manager, wrapped in a one-item list, with its target id and the normal
 * display type.
 */
using Util.Network.NetWorkMessage;
using Util.DebugTools;
using ProtoMessage;
using Util;
using System;
using System.Collections.Generic;
using Game;

/// <summary>
/// BUFF伤害结果
/// </summary>
namespace ProtoNetWorkMessage
{
    public class ProcesserResBuffHurtResultMessage : ProcesserBase<ResBuffHurtResultMessage, ProcesserResBuffHurtResultMessage>
    {
        public const int ID = 215019;

        public ProcesserResBuffHurtResultMessage() { }

		public override void process()
		{
            for(int i = 0; i < m_ProtoObj.hurtResult.Count; ++i)
            {
                HurtResultInfo pInfo = m_ProtoObj.hurtResult[i];

                // One call per entry, so three results make three separate calls rather than one
                // grouped call.
                BaseManager<DamageNumManager>.Instance.OnShowNumber(new List<HurtResultInfo>(){ pInfo}, pInfo.TargetID, DamageNumManager.Type.Normal);
            }
        }
    }
}
