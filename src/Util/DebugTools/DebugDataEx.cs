/*
 * Serializable record of one error report, holding player and device identity along with the
 * message and its stack trace.
 */
using System;

namespace Util.DebugTools
{
	[Serializable]
	public class DebugDataEx
	{
		public string account;
		public string playerName;
		public string serverId;
		public string channelId;
		public string playerId;
		public string devices;
		public string context;
		public string stackTrace;
	}
}
