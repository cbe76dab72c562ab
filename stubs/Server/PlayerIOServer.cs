// Stand-in for the Player.IO room that PlayerClient joins: one room on 127.0.0.1 speaking the
// PlayerIO stand-in's line format (PlayerIOClient.Message). On join it sends Login with the
// connection's character (the Connect userId, numbered when taken); it answers Version (with Text),
// Registration, online (OldLogin both ways), Spawn, Move, Chat, ChatLs, mail and loadmail,
// Invite_to_Group, Create_Group and Load_Group, and sends Disconnect when a player leaves.
// Everything else it prints; the operator pushes what the server sends on its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PlayerIOClient;

public class PlayerIOServer
{
    public class Player
    {
        public int Id, Floor, Hair, Clothing, Weapon, StatusGroup, Gold = 500, Level = 1, Exp, MaxExp = 100,
            Hp = 100, MaxHp = 100, Mp = 50, MaxMp = 50, Forse = 5, Magic = 5, Buff = 5, Lov = 5, Pdef = 1, Mdef = 1;
        public string Nik, Login, Group;
        public float X, Y, Z;
        public StreamWriter Writer;
        public readonly HashSet<Player> Known = new HashSet<Player>();
        public readonly HashSet<Player> Spawned = new HashSet<Player>();
    }

    public class Mail
    {
        public string From, Date, Text;
        public bool Unread = true;
        public int Id;
    }

    // The settings that Version and Text answer with.
    public int Version = 3;
    public string News = "Добро пожаловать!";
    public string Title = "Новости";
    public string Url = "http://127.0.0.1/client";

    private readonly object gate = new object();
    public readonly List<Player> players = new List<Player>();
    public readonly Dictionary<string, string> accounts = new Dictionary<string, string>();
    public readonly Dictionary<string, List<Mail>> mails = new Dictionary<string, List<Mail>>();
    public readonly Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>();
    private TcpListener listener;
    private int nextId = 1;

    public int Port { get; private set; }
    public TextWriter Log = Console.Out;

    public int Start(int port)
    {
        listener = LineServer.Listen(port, Serve);
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        return Port;
    }

    public void Stop() { listener.Stop(); }

    /// <summary>Sends a message to everyone in the room (the operator's `pio` line).</summary>
    public void Broadcast(Message m)
    {
        lock (gate) foreach (Player p in players) Send(p, m);
    }

    private static void Send(Player p, string type, params object[] args) { Send(p, Message.Create(type, args)); }

    private static void Send(Player p, Message m)
    {
        try { p.Writer.WriteLine(m.Encode()); }
        catch (Exception) { }
    }

    private void Serve(TcpClient tcp)
    {
        Player me = null;
        try
        {
            StreamReader reader = new StreamReader(tcp.GetStream(), new UTF8Encoding(false));
            StreamWriter writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                Message m = Message.Decode(line);
                lock (gate)
                {
                    Log.WriteLine("pio " + (me?.Nik ?? "?") + ": " + m);
                    if (me == null && m.Type == "join") me = Join(m.GetString(1), writer);
                    else if (me != null)
                    {
                        try { Handle(me, m); }
                        catch (Exception e) { Log.WriteLine("pio: bad message (" + e.Message + ")"); }
                    }
                }
            }
        }
        catch (IOException) { }
        lock (gate)
        {
            if (me == null) return;
            players.Remove(me);
            foreach (Player o in players) Send(o, "Disconnect", me.Nik);
        }
    }

    private Player Join(string userId, StreamWriter writer)
    {
        string nik = userId;
        for (int n = 2; players.Any(p => p.Nik == nik); n++) nik = userId + n;
        Player me = new Player { Id = nextId++, Nik = nik, Login = nik, Writer = writer };
        players.Add(me);
        writer.WriteLine(Message.Create("joined").Encode());
        Send(me, Fields("Login", me));
        return me;
    }

    // Fields 0 to 25 as PlayerClient's Login and OldLogin cases read them.
    private static Message Fields(string type, Player p)
    {
        return Message.Create(type, p.Id, p.Nik, p.Floor, p.Hair, p.Clothing, p.Login, 0, p.Group ?? "нет", p.Gold, 0,
            p.Level, p.Exp, p.MaxExp, 0, p.Hp, p.MaxHp, p.Mp, p.MaxMp, p.Forse, p.Magic, p.Buff, p.Lov, p.Pdef, p.Mdef,
            p.Weapon, p.StatusGroup);
    }

    private void Handle(Player me, Message m)
    {
        Player to;
        switch (m.Type)
        {
            case "Version":
                Send(me, "Version", Version);
                Send(me, "Text", News, Title, Url);
                break;

            case "Registration":
                if (accounts.ContainsKey(m.GetString(0))) Send(me, "MesgReg", "Логин уже занят");
                else
                {
                    accounts[m.GetString(0)] = m.GetString(1);
                    Send(me, "MesgReg", "Регистрация прошла успешно");
                }
                break;

            case "online":
                foreach (Player o in players.Where(o => o != me))
                {
                    if (me.Known.Add(o)) Send(me, Fields("OldLogin", o));
                    if (o.Known.Add(me)) Send(o, Fields("OldLogin", me));
                }
                break;

            case "Spawn":
            case "spawn":
                foreach (Player o in players.Where(o => o == me || me.Known.Contains(o)))
                {
                    if (me.Spawned.Add(o)) Send(me, "Spawn", o.Id, o.X, o.Y, o.Z);
                    if (o != me && o.Known.Contains(me) && o.Spawned.Add(me)) Send(o, "Spawn", me.Id, me.X, me.Y, me.Z);
                }
                break;

            case "Move":
                me.X = m.GetFloat(0); me.Y = m.GetFloat(1); me.Z = m.GetFloat(2);
                foreach (Player o in players) Send(o, "Move", me.Nik, me.X, me.Y, me.Z);
                break;

            case "Chat":
                foreach (Player o in players) Send(o, "Chat", me.Nik, m.GetString(0), me.Floor, me.Hair, me.Level);
                break;

            case "ChatLs":
                to = players.FirstOrDefault(o => o.Nik == m.GetString(1));
                if (to != null) Send(to, "ChatLs", me.Nik, m.GetString(0), me.Floor, me.Hair, me.Level, to.Nik);
                break;

            case "mail":
                if (!mails.ContainsKey(m.GetString(0))) mails[m.GetString(0)] = new List<Mail>();
                List<Mail> box = mails[m.GetString(0)];
                box.Add(new Mail { From = me.Nik, Date = DateTime.Now.ToString("dd.MM.yyyy HH:mm"), Text = m.GetString(1), Id = box.Count + 1 });
                break;

            case "loadmail":
                if (mails.TryGetValue(me.Nik, out List<Mail> mine))
                    foreach (Mail x in mine) Send(me, "loadmail", x.From, x.Date, x.Unread, x.Text, x.Id);
                break;

            case "Invite_to_Group":
                to = players.FirstOrDefault(o => o.Nik == m.GetString(1));
                if (to != null) Send(to, "Invite_to_Group", true, to.Nik, me.Group ?? me.Nik);
                break;

            case "Create_Group":
                if (me.Group == null)
                {
                    me.Group = me.Nik;
                    groups[me.Group] = new List<string> { me.Nik };
                }
                SendGroup(me);
                break;

            case "Load_Group":
                SendGroup(me);
                break;
        }
    }

    private void SendGroup(Player me)
    {
        if (me.Group == null)
        {
            Send(me, "Load_Group", false);
            return;
        }
        string[] members = groups[me.Group].Concat(Enumerable.Repeat(string.Empty, 4)).Take(4).ToArray();
        Send(me, "Load_Group", true, me.Group, members[0], members[1], members[2], members[3]);
    }

    /// <summary>Reads an operator line's arguments: numbers, true/false and "quoted text".</summary>
    public static Message Parse(string type, string args)
    {
        Message m = Message.Create(type);
        int i = 0;
        while (i < args.Length)
        {
            if (args[i] == ' ') { i++; continue; }
            if (args[i] == '"')
            {
                int end = args.IndexOf('"', i + 1);
                if (end < 0) end = args.Length;
                m.Add(args.Substring(i + 1, end - i - 1));
                i = end + 1;
                continue;
            }
            int stop = args.IndexOf(' ', i);
            if (stop < 0) stop = args.Length;
            string word = args.Substring(i, stop - i);
            i = stop;
            if (int.TryParse(word, out int n)) m.Add(n);
            else if (word == "true" || word == "false") m.Add(word == "true");
            else if (float.TryParse(word, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f)) m.Add(f);
            else m.Add(word);
        }
        return m;
    }
}
