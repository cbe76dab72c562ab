// Stand-in for the Player.IO client SDK (PlayerIOClient) that PlayerClient calls. It talks to the
// stand-in server's PlayerIO port on loopback (PlayerIO.Endpoint, default 127.0.0.1:8184; `off` reaches
// no room, as with no server) with one line a message: the type, then each argument as i:, s:, b: or
// f: and its value, tab-separated.
// Callbacks and OnMessage are raised through the SynchronizationContext of the thread that called
// Connect (the main thread's, whose posts run in the frame loop).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace PlayerIOClient
{
    public delegate void Callback<T>(T value);
    public delegate void MessageReceivedEventHandler(object sender, Message e);

    public class PlayerIOError : Exception
    {
        public PlayerIOError(string message) : base(message) { }
    }

    public static class PlayerIO
    {
        public static string Endpoint = "127.0.0.1:8184";

        /// <summary>
        /// The gameId, connectionId, auth, partnerId and playerInsightSegments arguments are
        /// ignored here, and the stub only checks that its socket opens; the real SDK sends them to
        /// Player.IO to authenticate.
        /// </summary>
        public static void Connect(string gameId, string connectionId, string userId, string auth, string partnerId,
            string[] playerInsightSegments, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback)
        {
            SynchronizationContext context = SynchronizationContext.Current ?? UnityEngine.World.Context;
            Task.Run(() =>
            {
                try
                {
                    using (Open()) { }
                    Client client = new Client(userId, context);
                    context.Post(_ => successCallback(client), null);
                }
                catch (Exception e)
                {
                    context.Post(_ => errorCallback(new PlayerIOError(e.Message)), null);
                }
            });
        }

        internal static TcpClient Open()
        {
            if (Endpoint == "off") throw new SocketException((int)SocketError.ConnectionRefused);
            string[] hp = Endpoint.Split(':');
            return new TcpClient(hp[0], int.Parse(hp[1]));
        }
    }

    public class Client
    {
        public Multiplayer Multiplayer { get; private set; }

        internal Client(string userId, SynchronizationContext context) { Multiplayer = new Multiplayer(userId, context); }
    }

    public class Multiplayer
    {
        private readonly string userId;
        private readonly SynchronizationContext context;

        internal Multiplayer(string userId, SynchronizationContext context) { this.userId = userId; this.context = context; }

        /// <summary>
        /// roomType, visible, roomData and joinData are ignored here, so a room is known only by
        /// roomId, whereas the real SDK passes them on to create or join a room of that type.
        /// </summary>
        public void CreateJoinRoom(string roomId, string roomType, bool visible, Dictionary<string, string> roomData,
            Dictionary<string, string> joinData, Callback<Connection> successCallback, Callback<PlayerIOError> errorCallback)
        {
            Task.Run(() =>
            {
                try
                {
                    Connection con = new Connection(PlayerIO.Open(), context);
                    con.Send("join", roomId, userId);
                    Message reply = con.ReadMessage();
                    if (reply == null || reply.Type != "joined") throw new IOException(reply == null ? "connection closed" : reply.GetString(0));
                    context.Post(_ => { successCallback(con); con.StartReading(); }, null);
                }
                catch (Exception e)
                {
                    context.Post(_ => errorCallback(new PlayerIOError(e.Message)), null);
                }
            });
        }
    }

    public class Connection
    {
        private readonly TcpClient socket;
        private readonly StreamReader reader;
        private readonly StreamWriter writer;
        private readonly SynchronizationContext context;

        public event MessageReceivedEventHandler OnMessage;

        internal Connection(TcpClient socket, SynchronizationContext context)
        {
            this.socket = socket;
            this.context = context;
            NetworkStream stream = socket.GetStream();
            reader = new StreamReader(stream, new UTF8Encoding(false));
            writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
        }

        public void Send(string type, params object[] parameters) { Send(Message.Create(type, parameters)); }

        public void Send(Message message)
        {
            try { lock (writer) writer.WriteLine(message.Encode()); }
            catch (Exception e) { Console.WriteLine("PlayerIO send failed: " + e.Message); }
        }

        internal Message ReadMessage()
        {
            string line = reader.ReadLine();
            return line == null ? null : Message.Decode(line);
        }

        internal void StartReading()
        {
            new Thread(() =>
            {
                try
                {
                    for (Message m = ReadMessage(); m != null; m = ReadMessage())
                    {
                        Message received = m;
                        context.Post(_ => OnMessage?.Invoke(this, received), null);
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }
    }

    public class Message
    {
        private readonly List<object> values = new List<object>();

        public string Type { get; private set; }

        public static Message Create(string type, params object[] parameters)
        {
            Message m = new Message { Type = type };
            foreach (object p in parameters) m.Add(p);
            return m;
        }

        /// <summary>
        /// Only int, string, bool and float values are accepted, and a double is narrowed to float;
        /// the real Message also carries types such as long, uint, double and byte arrays.
        /// </summary>
        public void Add(object value)
        {
            if (value is double d) value = (float)d;
            if (!(value is int || value is string || value is bool || value is float))
                throw new ArgumentException("unsupported message value " + value);
            values.Add(value);
        }

        public int GetInt(int index) { return (int)values[index]; }
        public string GetString(int index) { return (string)values[index]; }
        public bool GetBoolean(int index) { return (bool)values[index]; }
        public float GetFloat(int index) { return (float)values[index]; }

        public string Encode()
        {
            var sb = new StringBuilder(Escape(Type));
            foreach (object v in values)
            {
                sb.Append('\t');
                switch (v)
                {
                    case int i: sb.Append("i:").Append(i.ToString(CultureInfo.InvariantCulture)); break;
                    case bool b: sb.Append("b:").Append(b ? "true" : "false"); break;
                    case float f: sb.Append("f:").Append(f.ToString("R", CultureInfo.InvariantCulture)); break;
                    default: sb.Append("s:").Append(Escape((string)v)); break;
                }
            }
            return sb.ToString();
        }

        public static Message Decode(string line)
        {
            string[] parts = line.Split('\t');
            Message m = new Message { Type = Unescape(parts[0]) };
            for (int k = 1; k < parts.Length; k++)
            {
                string v = parts[k].Substring(2);
                switch (parts[k][0])
                {
                    case 'i': m.values.Add(int.Parse(v, CultureInfo.InvariantCulture)); break;
                    case 'b': m.values.Add(v == "true"); break;
                    case 'f': m.values.Add(float.Parse(v, CultureInfo.InvariantCulture)); break;
                    default: m.values.Add(Unescape(v)); break;
                }
            }
            return m;
        }

        private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        public override string ToString() { return Encode().Replace('\t', ' '); }
    }
}
