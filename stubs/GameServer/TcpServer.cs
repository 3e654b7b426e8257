// Stand-in game server, TCP side, in the framing of src/Util/Network/TCPConnection.cs (all ints big-endian):
//   frame   = int32 length | int32 message id | protobuf body, length = 4 + body bytes (the id is counted)
//   on connect the server sends one frame with id 100000 (MID.UseEncrypteRes) and no body: the client's
//   GetEncryption reads it and keeps the connection plain (no RC4, no Snappy flag 0x40000000 is ever set).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoMessage;

namespace GameServer
{
    /// <summary>
    /// Each client gets its own background thread, which first sends the empty UseEncrypteRes frame
    /// and then loops reading frames. A length under 4 or over 1 MiB ends the connection, and an id
    /// with no message class is passed on as null. Each message goes to World.Handle under a lock
    /// on World, and World.Leave runs however the loop ends. Sends lock the stream, so frames from
    /// different threads never interleave.
    /// </summary>
    public class Session
    {
        static int s_next;
        public readonly int Number = Interlocked.Increment(ref s_next);
        readonly NetworkStream m_stream;
        public Account Account;
        public int ServerId;
        public Player Player;

        public Session(NetworkStream stream) { m_stream = stream; }

        public void SendFrame(int id, byte[] body)
        {
            var frame = new byte[8 + body.Length];
            WriteInt(frame, 0, 4 + body.Length);
            WriteInt(frame, 4, id);
            Buffer.BlockCopy(body, 0, frame, 8, body.Length);
            lock (m_stream) m_stream.Write(frame, 0, frame.Length);
        }

        /// <summary>Sends a message with the id its class presets; null (class not there yet) sends nothing.</summary>
        public void Send(object msg)
        {
            if (msg == null) return;
            int id = Convert.ToInt32(Proto.Get(msg, "msgID"));
            try
            {
                SendFrame(id, Proto.Encode(msg));
                Program.Log(string.Format("#{0} <- {1} {2}", Number, id, Proto.Describe(msg)));
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                Program.Log(string.Format("#{0} send of {1} failed: {2}", Number, id, e.Message));
            }
        }

        public static void WriteInt(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        public static int ReadInt(byte[] b, int at)
        {
            return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
        }
    }

    public class TcpServer
    {
        readonly TcpListener m_listener;
        public readonly World World = new World();
        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        public TcpServer(int port) { m_listener = new TcpListener(IPAddress.Loopback, port); }

        public void Start()
        {
            m_listener.Start();
            Program.Log("message classes found: " + Proto.Count);
            new Thread(() => { while (true) { var c = m_listener.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
        }

        static bool ReadFull(NetworkStream s, byte[] b)
        {
            int got = 0;
            while (got < b.Length)
            {
                int n = s.Read(b, got, b.Length - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        void Serve(TcpClient client)
        {
            client.NoDelay = true;
            var stream = client.GetStream();
            var session = new Session(stream);
            Program.Log(string.Format("#{0} connected from {1}", session.Number, client.Client.RemoteEndPoint));
            try
            {
                session.SendFrame((int)MID.UseEncrypteRes, new byte[0]);
                var head = new byte[4];
                while (ReadFull(stream, head))
                {
                    int length = Session.ReadInt(head, 0);
                    if (length < 4 || length > 1 << 20) throw new InvalidDataException("bad frame length " + length);
                    var content = new byte[length];
                    if (!ReadFull(stream, content)) break;
                    int id = Session.ReadInt(content, 0);
                    var body = new byte[length - 4];
                    Buffer.BlockCopy(content, 4, body, 0, body.Length);
                    Type t = Proto.TypeOf(id);
                    object msg = t == null ? null : Proto.Decode(t, body);
                    Program.Log(string.Format("#{0} -> {1} {2}", session.Number, id, msg == null ? "(no class, " + body.Length + " bytes)" : Proto.Describe(msg)));
                    lock (World) World.Handle(session, id, msg);
                }
            }
            catch (Exception e)
            {
                Program.Log(string.Format("#{0} error {1}", session.Number, e.Message));
            }
            lock (World) World.Leave(session);
            client.Close();
            Program.Log(string.Format("#{0} closed", session.Number));
        }
    }
}
