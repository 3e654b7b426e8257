// Stand-in game server, HTTP side: a minimal file server on 127.0.0.1 (any method is answered like GET).
//   /gatelist                    "127.0.0.1:<tcp port>" (Launcher.WWWParseURL splits ';' then ':')
//   /links/<channel>.txt         "http://127.0.0.1:<http port>" (Launcher.GetTextIP appends "/gatelist")
//   .../StreamingAssets/<file>   Assets/StreamingAssets/<file> (UpdateAssets: AppConst.WebUrl + "/<platform>StreamingAssets/")
//                                md5file.txt is always computed from the files (the folder's own one is the
//                                package's list, see Tables.cs); version.txt, when the folder holds none, is the
//                                md5 of that list, so any changed file is a new version the client updates to
//   /errorLogSave                the client's error reports (DebugHelper, POST to port 8680): logged, answered 200
//   /<path>                      Assets/StreamingAssets/<path> (e.g. DownLoadManager's prefabs/<platform><name>.assetbundle)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class HttpServer
    {
        readonly TcpListener m_listener;
        readonly int m_tcpPort;
        readonly string m_assets;
        public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

        public HttpServer(int port, int tcpPort, string assets)
        {
            m_listener = new TcpListener(IPAddress.Loopback, port);
            m_tcpPort = tcpPort;
            m_assets = Path.GetFullPath(assets);
        }

        public void Start()
        {
            m_listener.Start();
            new Thread(() => { while (true) { var c = m_listener.AcceptTcpClient(); ThreadPool.QueueUserWorkItem(_ => Serve(c)); } }) { IsBackground = true }.Start();
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    var reader = new StreamReader(stream, Encoding.UTF8);
                    string requestLine = reader.ReadLine() ?? string.Empty;
                    int contentLength = 0;
                    string header;
                    while (!string.IsNullOrEmpty(header = reader.ReadLine()))
                        if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) contentLength = int.Parse(header.Substring(15).Trim());
                    var posted = new StringBuilder();
                    for (int read = 0, ch; read < contentLength && (ch = reader.Read()) >= 0; read += Encoding.UTF8.GetByteCount(new[] { (char)ch }))
                        posted.Append((char)ch);
                    string[] parts = requestLine.Split(' ');
                    string path = parts.Length > 1 ? Uri.UnescapeDataString(parts[1].Split('?')[0]) : "/";
                    int status;
                    byte[] body = Answer(path, out status);
                    if (posted.Length > 0) Program.Log("HTTP " + path + " posted: " + posted);
                    string head = string.Format("HTTP/1.1 {0} {1}\r\nContent-Length: {2}\r\nContent-Type: application/octet-stream\r\nConnection: close\r\n\r\n",
                        status, status == 200 ? "OK" : "Not Found", body.Length);
                    byte[] h = Encoding.ASCII.GetBytes(head);
                    stream.Write(h, 0, h.Length);
                    stream.Write(body, 0, body.Length);
                    Program.Log(string.Format("HTTP " + parts[0] + " {0} -> {1} ({2} bytes)", path, status, body.Length));
                }
                catch (Exception e)
                {
                    Program.Log("HTTP error " + e.Message);
                }
            }
        }

        byte[] Answer(string path, out int status)
        {
            status = 200;
            if (path == "/gatelist")
                return Encoding.UTF8.GetBytes("127.0.0.1:" + m_tcpPort);
            if (path == "/errorLogSave")
                return new byte[0];
            if (path.StartsWith("/links/") && path.EndsWith(".txt"))
                return Encoding.UTF8.GetBytes("http://127.0.0.1:" + Port);
            int at = path.IndexOf("/StreamingAssets/", StringComparison.Ordinal);
            string rel = at >= 0 ? path.Substring(at + "/StreamingAssets/".Length) : path.TrimStart('/');
            string file = Path.GetFullPath(Path.Combine(m_assets, rel));
            if (rel == "md5file.txt")
                return Encoding.UTF8.GetBytes(Md5List(m_assets));
            if (file.StartsWith(m_assets + Path.DirectorySeparatorChar) && File.Exists(file))
                return File.ReadAllBytes(file);
            if (rel == "version.txt")
                return Encoding.UTF8.GetBytes(Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Md5List(m_assets)))).ToLowerInvariant());
            status = 404;
            return new byte[0];
        }

        /// <summary>Lines "relative/path|md5|size" as UpdateAssets.OnUpdateResource splits them.</summary>
        public static string Md5List(string assets)
        {
            var sb = new StringBuilder();
            if (!Directory.Exists(assets)) return string.Empty;
            foreach (string f in Directory.GetFiles(assets, "*", SearchOption.AllDirectories).OrderBy(x => x, StringComparer.Ordinal))
            {
                string rel = Path.GetRelativePath(assets, f).Replace('\\', '/');
                if (rel == "version.txt" || rel == "md5file.txt") continue;
                byte[] data = File.ReadAllBytes(f);
                sb.Append(rel).Append('|').Append(Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant()).Append('|').Append(data.Length).Append('\n');
            }
            return sb.ToString();
        }
    }
}
