// Stand-in game server for local runs of the client (not the real server): serves the gate list and the
// update files over HTTP and speaks the client's TCP framing with the message classes of src/ProtoMessage.
// Everything listens on 127.0.0.1 only. Ports: --http N / GAMESERVER_HTTP_PORT (8680, the port Launcher
// assumes when targetIp names none), --tcp N / GAMESERVER_TCP_PORT (8500), 0 picks a free port (the "ready"
// line names the ports); --root DIR / GAMESERVER_ROOT (the repository, found from the working folder).
// "--tables SRC OUT" only writes the config tables (see Tables.cs) and exits.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Log(string line)
        {
            lock (typeof(Program)) { Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line); }
        }

        static string Arg(string[] args, string name, string env, string fallback)
        {
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == name) return args[i + 1];
            return Environment.GetEnvironmentVariable(env) ?? fallback;
        }

        static string FindRoot()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Client.csproj"))) return d.FullName;
            return Directory.GetCurrentDirectory();
        }

        public static int Main(string[] args)
        {
            if (args.Length == 3 && args[0] == "--tables")
            {
                Tables.Build(args[1], args[2]);
                return 0;
            }
            int httpPort = int.Parse(Arg(args, "--http", "GAMESERVER_HTTP_PORT", "8680"));
            int tcpPort = int.Parse(Arg(args, "--tcp", "GAMESERVER_TCP_PORT", "8500"));
            string root = Path.GetFullPath(Arg(args, "--root", "GAMESERVER_ROOT", FindRoot()));
            Tables.Source = Path.Combine(FindRoot(), "stubs", "GameServer", "tables");

            var tcp = new TcpServer(tcpPort);
            tcp.Start();
            var http = new HttpServer(httpPort, tcp.Port, Path.Combine(root, "Assets", "StreamingAssets"));
            http.Start();
            Log(string.Format("ready http=127.0.0.1:{0} tcp=127.0.0.1:{1} root={2}", http.Port, tcp.Port, root));
            // Runs until standard input reads "quit" or the process is stopped; closed input leaves it running.
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit") { }
            if (line == null) Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
