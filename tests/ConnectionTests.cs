using System;
using ProtoMessage;
using Util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Client.Tests
{
    /// <summary>Job 4: the connection keeps itself alive with heartbeats over the client's own framing and logs in again on a new socket; job 3: the create screen's career heads.</summary>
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

        // Job 4: a reconnect logs in again on the first socket that connects. That socket reads the server's
        // first frame (the encryption answer) as it connects, before the loop hears of it, and the wait takes it.
        [Fact]
        public void ReconnectLogsInAgainOnTheFirstSocketThatConnects()
        {
            Launch.Prepare();
            using var peer = new WirePeer();
            var root = UnityEngine.GameObject.Find("UIRootCanvas") ?? new UnityEngine.GameObject("UIRootCanvas");
            if (root.GetComponent<EffectQueuePlay>() == null) root.AddComponent<EffectQueuePlay>();
            Game.LoginSystem.instance.CurAccount = "alice";
            DisconnectHelper.Instance.isTimeouting = false;

            var accepted = peer.Accept();
            DisconnectHelper.Instance.Disconnect.Reconnect();
            accepted.Join();
            // the login's answer is awaited (its 5 s time-out runs) once the login is sent
            WirePeer.Pump(() => { UnityEngine.EngineLoop.Tick(); return DisconnectHelper.Instance.isTimeouting; });
            Assert.Equal("alice", peer.Expect<Login_ReqTokenLoginMessage>(MID.Login_ReqTokenLogin).username);
            DisconnectHelper.Instance.isTimeouting = false;
            DisconnectHelper.Instance.Reset();
        }
    
        // Job 3: a career head whose sex toggles were hidden while another head was selected finds them again
        // when it is selected, and switches on the bound sex (the first toggle is the woman).
        [Fact]
        public void SelectedCareerHeadShowsItsSexTogglesAgain()
        {
            var head = new UnityEngine.GameObject("2");
            UnityEngine.GameObject Part(string name)
            {
                var go = new UnityEngine.GameObject(name);
                go.transform.SetParent(head.transform);
                return go;
            }
            var pack = head.AddComponent<CharacterHeadPack>();
            var sex = Part("m_sex");
            foreach (string name in new[] { "Toggle_woman", "Toggle_man" })
            {
                var t = new UnityEngine.GameObject(name);
                t.transform.SetParent(sex.transform);
                t.AddComponent<UnityEngine.UI.Toggle>();
            }
            foreach (var f in new[] { "m_normalHead", "m_selectHead", "m_sex" })
                typeof(CharacterHeadPack).GetField(f, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(pack, f == "m_sex" ? sex : Part(f));
            var info = new Game.LoginCharacterInfo { m_career = Career_Type.Assassin };

            pack.SetInfo(info, false, Sex_Type.Man);
            Assert.False(sex.activeSelf);
            pack.SetInfo(info, true, Sex_Type.Woman);

            Assert.True(sex.activeSelf);
            Assert.True(sex.transform.GetChild(0).GetComponent<UnityEngine.UI.Toggle>().isOn);
        }

        // Job 2: ticking the agreement after the login reports it read for the account the login answered with.
        [Fact]
        public void TheAgreementReadGoesOutWithTheLoggedInUser()
        {
            Launch.Prepare();
            using var peer = new WirePeer();
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            ui.ShowUI("ui_login_panel");
            try
            {
                peer.Reply(MID.Login_ResTokenLogin, new Login_ResTokenLoginMessage { account = "alice", token = "t", userID = 10001, serverlist = { new ServerInfo { id = 2 } } });
                WirePeer.Pump(() => Game.LoginSystem.instance.UserId == 10001);
                var toggle = UITools.RecursionSearch(ui.GetPanel("ui_login_panel").transform, "ToggleRead").GetComponent<UnityEngine.UI.Toggle>();
                toggle.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null) { button = UnityEngine.EventSystems.PointerEventData.InputButton.Left });
                Assert.Equal(10001, peer.Expect<ReadAgreementMessage>(MID.ReadAgreement).userID);
            }
            finally { WirePeer.Unload("ui_login_panel"); }
        }

        // The start: a gate whose port refuses the connect is answered with a failure, so the start can try the next
        // gate or offer a retry (it waited for an answer that never came).
        [Fact]
        public void RefusedConnectIsAnsweredWithAFailure()
        {
            var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            closed.Start();
            int port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            new Util.SingleInstance.SingleInstance<Util.Network.TCPConnection>().Destroy();
            bool? connected = null;
            new Game.Game().Init("127.0.0.1", port, ok => connected = ok);
            WirePeer.Pump(() => connected.HasValue);
            Assert.False(connected);
        }

        // Job 4: a frame that fails to build (here an empty one, shorter than its id) is skipped, and the heartbeat
        // answer after it is handled (the frame stayed at the buffer's head and held up every later message).
        [Fact]
        public void FrameThatFailsToBuildIsSkipped()
        {
            using var peer = new WirePeer();
            var stream = (System.IO.Stream)typeof(WirePeer).GetField("stream", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(peer);
            stream.Write(Util.Network.TCPConnection.IntToBytes(0), 0, 4);
            long serverMs = DateTimeOffset.UtcNow.AddHours(-2).ToUnixTimeMilliseconds();
            peer.Reply(MID.Login_HeartBeatRes, new Login_HeartBeatResponse { systime = serverMs });
            WirePeer.Pump(() => Math.Abs(TimeHelper.GetServerTime() - serverMs / 1000) < 300);
        }
    }
}
