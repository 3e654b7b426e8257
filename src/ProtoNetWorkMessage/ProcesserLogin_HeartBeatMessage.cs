/*
 * Handles the server's heartbeat reply: it records the keep-alive on the TCP connection, sets the
 * clock from the server's systime, marks the heartbeat in the network state, then broadcasts the
 * response with that systime.
 */
using Game;
using ProtoMessage;
using Util;
using Util.Network;
using Util.Network.NetWorkMessage;
using Util.SingleInstance;

namespace ProtoNetWorkMessage
{
	public class ProcesserLogin_HeartBeatMessage : ProcesserBase<Login_HeartBeatResponse, ProcesserLogin_HeartBeatMessage>
	{
		public const int ID = 100101;

		public override void process()
		{
			SingleInstance<TCPConnection>.instance.RecvKeepAlive();
			TimeHelper.ServerTime(m_ProtoObj.systime);
			
			MonoSingleInstanceDontDestroy<NetWorkStateData>.instance.ReceiveHeartTag();
			
			SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.HeartBeatResponse, m_ProtoObj.systime);
		}
	}
}
