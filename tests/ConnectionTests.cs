using System;
using ProtoMessage;
using Util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Client.Tests
{
    /// <summary>Job 4: the connection keeps itself alive with heartbeats over the client's own framing.</summary>
    public class ConnectionTests
    {
        [Fact]
        public void HeartbeatIsSentOnConnectAndItsReplySetsTheServerClock()
        {
            using var peer = new WirePeer();
            peer.Expect<Login_HeartBeatRequest>(MID.Login_HeartBeatReq);

            long serverMs = DateTimeOffset.UtcNow.AddHours(-1).ToUnixTimeMilliseconds();
            peer.Reply(MID.Login_HeartBeatRes, new Login_HeartBeatResponse { systime = serverMs });

            // GetServerTime works in float seconds, so it is exact to about a minute only
            WirePeer.Pump(() => Math.Abs(TimeHelper.GetServerTime() - serverMs / 1000) < 300);
        }
    }
}
