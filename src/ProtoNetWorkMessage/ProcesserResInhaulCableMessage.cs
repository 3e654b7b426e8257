/*
 * Keeps BattleManager's battle-sign table in step with server updates. It always raises
 * Update_Inhaul_Cable and logs the message, even when neither branch changed anything.
 */
using Game;
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;

namespace ProtoNetWorkMessage
{
	public class ProcesserResInhaulCableMessage : ProcesserBase<ResInhaulCableMessage, ProcesserResInhaulCableMessage>
	{
		public const int ID = 206129;

		public override void process()
		{
			// A type 1 message adds an entry only if endTime is positive, so a type 1 message with
			// endTime 0 changes nothing.
			if (m_ProtoObj.type == 1 && m_ProtoObj.endTime>0)
			{ 
				BaseManager<BattleManager>.instance.AddBattleSignInfo(m_ProtoObj);
			}
			else if(m_ProtoObj.type ==2&& BaseManager<BattleManager>.instance.battleSignDic.ContainsKey(m_ProtoObj.inhaulCable))
			{
				BattleSignInfo info = BaseManager<BattleManager>.instance.battleSignDic[m_ProtoObj.inhaulCable];
				info.battleSignType = m_ProtoObj.inhaulCable;
				info.endTime = m_ProtoObj.endTime;
				info.type = m_ProtoObj.type;
			}

			GameEventManager.instance.OnEvent(GameEventEnum.Update_Inhaul_Cable);

			Debug.Log("拉锁消息" + m_ProtoObj.type + "  类型" + (int)m_ProtoObj.inhaulCable + "时间：" + m_ProtoObj.endTime);
		}
	}
}
