using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using ProtoMessage;
using Util.Network;
using Util.SingleInstance;

namespace Client.Tests
{
    /// <summary>
    /// What the start leaves behind that the jobs read: the project folder for the engine stand-in, the update
    /// folder (UpdateAssets.DataPath) that the launcher's update step fills from the streaming assets, and the
    /// level-cap row (GlobalDef 110) that the team manager reads.
    /// </summary>
    public static class Launch
    {
        static bool s_assetsCopied;

        public static void Prepare([System.Runtime.CompilerServices.CallerFilePath] string self = "")
        {
            SingleInstance<GlobalDefManager>.instance.data[110] = new GlobalDef { m_id = 110, m_value = "100" };
            if (s_assetsCopied) return;
            s_assetsCopied = true;
            string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(self), ".."));
            Environment.SetEnvironmentVariable("UNITY_STUB_ROOT", repo);
            string from = Path.Combine(repo, "Assets", "StreamingAssets"), to = Path.GetFullPath(UpdateAssets.DataPath);
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, f));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(f, target, true);
            }
        }
    }

    /// <summary>
    /// Plays the game server's side of one client connection in a test: it accepts the client's own
    /// TCPConnection, speaks its framing ([int32 BE length = 4 + body][int32 BE id][protobuf body]),
    /// reads the requests the client sends and writes replies that the client's handlers process.
    /// </summary>
    public sealed class WirePeer : IDisposable
    {
        readonly TcpListener listener;
        Socket socket;
        NetworkStream stream;

        public WirePeer()
        {
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // the network state object and the handler table, as Launcher and Game.Init make them
            NetWorkStateData.GetInstance();
            var finder = SingleInstance<MessageClassFinder>.GetInstance();
            Pump(() => { try { return finder.GetMessageBuilder((int)MID.Login_HeartBeatRes) != null; } catch (NullReferenceException) { return false; } });
            // a fresh connection and message queue for every peer, as after a new start
            new SingleInstance<TCPConnection>().Destroy();
            SingleInstance<MessageProcesser>.Instance.Destroy();
            bool? connected = null;
            var acceptor = Accept();
            SingleInstance<TCPConnection>.Instance.Connection("127.0.0.1", port, ok => connected = ok);
            acceptor.Join();
            Pump(() => connected.HasValue);
            if (connected != true) throw new InvalidOperationException("client did not connect");
            SingleInstance<TCPConnection>.Instance.Work();
        }

        /// <summary>
        /// Accepts the client's next connection and sends the unencrypted handshake (id 100000, no body) on
        /// another thread: the client's connect callback may run at once and waits 500 ms for that first frame.
        /// The frames after are read from and written to that connection.
        /// </summary>
        public Thread Accept()
        {
            var acceptor = new Thread(() =>
            {
                var s = listener.AcceptSocket();
                var frame = new byte[8];
                TCPConnection.IntToBytes(4).CopyTo(frame, 0);
                TCPConnection.IntToBytes(100000).CopyTo(frame, 4);
                s.Send(frame);
                socket?.Close();
                socket = s;
                stream = new NetworkStream(s);
            });
            acceptor.Start();
            return acceptor;
        }

        /// <summary>Runs the client's network step (connection and message handlers) until done holds.</summary>
        public static void Pump(Func<bool> done, int timeoutMs = 5000)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.ElapsedMilliseconds > timeoutMs) throw new TimeoutException("condition not met");
                SingleInstance<TCPConnection>.Instance.Update();
                SingleInstance<MessageProcesser>.Instance.Update();
                Thread.Sleep(5);
            }
        }

        /// <summary>Loads the config tables a test reads, as Configure does (each a Def manager and a row it holds once
        /// loaded), and runs the engine until every row is there.</summary>
        public static void Tables(params (dynamic table, int row)[] tables)
        {
            foreach (var t in tables) if (t.table.GetDataByID(t.row) == null) t.table.LoadFile();
            Pump(() => { UnityEngine.EngineLoop.Tick(); return Array.TrueForAll(tables, t => t.table.GetDataByID(t.row) != null); });
        }

        /// <summary>Destroys a loaded panel with the listeners it added when loaded (a panel keeps them for the session),
        /// so that it does not answer other tests' replies.</summary>
        public static void Unload(string name)
        {
            UIFrameWork.UIManager ui = UIFrameWork.UIManager.Instance;
            UIFrameWork.UIBase panel = ui.GetPanel(name);
            if (panel == null) return;
            var events = (System.Collections.IDictionary)typeof(Util.EventSystem.EventControler<Game.GameEventEnum>).GetField("m_events",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Game.GameEventManager.instance);
            foreach (System.Collections.IList list in events.Values)
                for (int i = list.Count - 1; i >= 0; i--)
                    if (((Delegate)list[i]).Target is UnityEngine.Component c && c != null && c.transform.IsChildOf(panel.transform)) list.RemoveAt(i);
            ui.HideUI(name, true);
        }

        /// <summary>Reads frames until one with the given id arrives and decodes it as T.</summary>
        public T Expect<T>(MID id, int timeoutMs = 5000)
        {
            var clock = Stopwatch.StartNew();
            while (true)
            {
                var frame = ReadFrame(timeoutMs - (int)clock.ElapsedMilliseconds);
                if (frame.body == null) throw new TimeoutException("no " + id + " from the client");
                if (frame.id == (int)id) return Serializer.Deserialize<T>(new MemoryStream(frame.body));
            }
        }

        /// <summary>True when no frame with the id comes within the wait.</summary>
        public bool Silent(MID id, int waitMs = 500)
        {
            var clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < waitMs)
            {
                var frame = ReadFrame(waitMs - (int)clock.ElapsedMilliseconds);
                if (frame.body != null && frame.id == (int)id) return false;
            }
            return true;
        }

        (int id, byte[] body) ReadFrame(int timeoutMs)
        {
            var clock = Stopwatch.StartNew();
            while (socket.Available < 8)
            {
                if (clock.ElapsedMilliseconds > Math.Max(timeoutMs, 0)) return (0, null);
                Thread.Sleep(5);
            }
            int length = ReadInt();
            int msgId = ReadInt();
            return (msgId, ReadExactly(length - 4));
        }

        public void Reply(MID id, IExtensible message)
        {
            var body = new MemoryStream();
            Serializer.Serialize(body, message);
            Write((int)id, body.ToArray());
        }

        void Write(int id, byte[] body)
        {
            var frame = new MemoryStream();
            frame.Write(TCPConnection.IntToBytes(body.Length + 4), 0, 4);
            frame.Write(TCPConnection.IntToBytes(id), 0, 4);
            frame.Write(body, 0, body.Length);
            stream.Write(frame.ToArray(), 0, (int)frame.Length);
        }

        int ReadInt() => TCPConnection.BytesToInt(ReadExactly(4), 0);

        byte[] ReadExactly(int n)
        {
            var buffer = new byte[n];
            int read = 0;
            while (read < n)
            {
                int got = stream.Read(buffer, read, n - read);
                if (got <= 0) throw new IOException("connection closed");
                read += got;
            }
            return buffer;
        }

        public void Dispose()
        {
            SingleInstance<TCPConnection>.Instance.DisposeThread();
            socket.Close();
            listener.Stop();
        }
    }
}
