// Stands in for the game's login and game server (a plain stand-in; no game rules rebuilt).
// Start, ports and connections; the frame format of the client's MessagePacket/SocketConnect.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServerStandIn
{
    public static class ServerMain
    {
        // Usage: GameServer [--login-port 27003] [--game-port 27004] [--data player.json] [--seconds N]
        public static int Main(string[] args)
        {
            int loginPort = 27003, gamePort = 27004, seconds = 0;
            string data = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--login-port": loginPort = int.Parse(args[i + 1]); break;
                    case "--game-port": gamePort = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--seconds": seconds = int.Parse(args[i + 1]); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (data == null)
            {
                data = Path.Combine(AppContext.BaseDirectory, "player.json");
                if (!File.Exists(data)) data = Path.Combine("stubs", "GameServer", "player.json");
            }
            var player = Player.Load(data);
            var map = new MessageMap(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(data)), "messages.txt"));
            var server = new Server(player, map, gamePort);
            server.Listen(loginPort, true);
            server.Listen(gamePort, false);
            new Thread(server.RunTimers) { IsBackground = true, Name = "timers" }.Start();
            Console.CancelKeyPress += (s, e) => { ServerLog.Line("stopped (Ctrl-C)"); Environment.Exit(0); };
            ServerLog.Line("login server on 127.0.0.1:" + loginPort + ", game server on 127.0.0.1:" + gamePort +
                     ", player '" + player.Name + "' from " + data + (seconds > 0 ? ", stops after " + seconds + " s" : ""));
            // End of standard input is not a stop: the server runs in the background.
            Thread.Sleep(seconds > 0 ? seconds * 1000 : Timeout.Infinite);
            ServerLog.Line("stopped (--seconds)");
            return 0;
        }
    }

    static class ServerLog
    {
        public static void Line(string s)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + s);
        }
    }

    /// <summary>One client connection. Frame: five little-endian ushorts (frame size = body + 11, id,
    /// flags 0, module 0, body length), the protobuf body, one trailer byte.</summary>
    public class Connection
    {
        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly object writeLock = new object();
        public readonly string Tag;
        public bool Open = true;

        public Connection(TcpClient c, string tag)
        {
            client = c;
            stream = c.GetStream();
            Tag = tag;
        }

        static bool ReadExactly(Stream s, byte[] buf, int n)
        {
            for (int got = 0; got < n;)
            {
                int r = s.Read(buf, got, n - got);
                if (r <= 0) return false;
                got += r;
            }
            return true;
        }

        /// <summary>Reads one frame; null when the peer closed.</summary>
        public byte[] Read(out int id)
        {
            id = 0;
            var head = new byte[10];
            if (!ReadExactly(stream, head, 10)) return null;
            id = BitConverter.ToUInt16(head, 2);
            int len = BitConverter.ToUInt16(head, 8);
            var rest = new byte[len + 1];
            if (!ReadExactly(stream, rest, len + 1)) return null;
            var body = new byte[len];
            Array.Copy(rest, body, len);
            return body;
        }

        public void Write(int id, byte[] body)
        {
            var frame = new byte[body.Length + 11];
            Put(frame, 0, body.Length + 11);
            Put(frame, 2, id);
            Put(frame, 8, body.Length);
            Array.Copy(body, 0, frame, 10, body.Length);
            lock (writeLock) stream.Write(frame, 0, frame.Length);
        }

        static void Put(byte[] b, int at, int v)
        {
            b[at] = (byte)v;
            b[at + 1] = (byte)(v >> 8);
        }

        public void Close()
        {
            Open = false;
            try { client.Close(); } catch (Exception) { }
        }
    }

    public partial class Server
    {
        readonly MessageMap map;
        Player player;   // the role of the account signed in (Handlers.Account.cs)
        readonly int gamePort;
        readonly object gate = new object();
        readonly List<KeyValuePair<DateTime, Action>> timers = new List<KeyValuePair<DateTime, Action>>();

        public Server(Player p, MessageMap m, int gamePort)
        {
            player = p;
            map = m;
            this.gamePort = gamePort;
        }

        public void Listen(int port, bool login)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                for (int n = 1; ; n++)
                {
                    var c = new Connection(listener.AcceptTcpClient(), (login ? "login#" : "game#") + n);
                    ServerLog.Line("[" + c.Tag + "] connected");
                    new Thread(() => Serve(c, login)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true, Name = "accept " + port }.Start();
        }

        void Serve(Connection c, bool login)
        {
            try
            {
                int id;
                byte[] body;
                while ((body = c.Read(out id)) != null)
                {
                    object req = map.Decode(id, body);
                    ServerLog.Line("[" + c.Tag + "] <- " + id + " " + map.Name(id) + " (" + body.Length + " B)");
                    try { lock (gate) Handle(c, login, id, req); }
                    catch (Exception e) { ServerLog.Line("[" + c.Tag + "]    handling " + id + " failed: " + e); }
                }
            }
            catch (Exception e)
            {
                if (c.Open) ServerLog.Line("[" + c.Tag + "] " + e.GetType().Name + ": " + e.Message);
            }
            c.Close();
            ServerLog.Line("[" + c.Tag + "] closed");
        }

        /// <summary>Sends a reply or push and logs it.</summary>
        public void Send(Connection c, int id, object msg)
        {
            if (!c.Open) return;
            byte[] body = map.Encode(msg);
            try { c.Write(id, body); }
            catch (Exception e) { ServerLog.Line("[" + c.Tag + "] send failed: " + e.Message); c.Close(); return; }
            ServerLog.Line("[" + c.Tag + "] -> " + id + " " + (msg == null ? "(empty)" : msg.GetType().Name) + " (" + body.Length + " B)");
        }

        /// <summary>Runs an action (under the state lock) after some seconds: finished build queues.</summary>
        public void After(int seconds, Action a)
        {
            lock (timers) timers.Add(new KeyValuePair<DateTime, Action>(DateTime.UtcNow.AddSeconds(seconds), a));
        }

        public void RunTimers()
        {
            for (;;)
            {
                Thread.Sleep(200);
                var due = new List<Action>();
                lock (timers)
                {
                    for (int i = timers.Count - 1; i >= 0; i--)
                    {
                        if (timers[i].Key > DateTime.UtcNow) continue;
                        due.Insert(0, timers[i].Value);
                        timers.RemoveAt(i);
                    }
                }
                foreach (var a in due)
                {
                    try { lock (gate) a(); }
                    catch (Exception e) { ServerLog.Line("timer: " + e.Message); }
                }
            }
        }
    }
}
