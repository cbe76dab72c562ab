// Runs the start's scene (example/Game) the way the start does, one per test, in a fresh data
// folder, against the stand-in server in-process on a free port.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each instance owns one Game plus its servers, and Dispose quits the world and stops what was
/// started. Tests must not overlap because GameObject.Find and World are global, so the assembly
/// attribute turns parallel runs off.
/// </summary>
public class Start : IDisposable
{
    /// <summary>
    /// A new folder under the temp path, named with a GUID, unless the caller passes an earlier
    /// one.
    /// </summary>
    public readonly string Data;
    public readonly LineServer Server = new LineServer { Log = TextWriter.Null };
    public readonly PlayerIOServer Room = new PlayerIOServer();
    /// <summary>
    /// Holds every line the room logs, which Received and the tests search as text.
    /// </summary>
    public readonly StringWriter RoomLog = new StringWriter();
    public Game Game;

    /// <summary>A start; data, when given, is the folder of an earlier start, as after a restart.</summary>
    public Start(bool server = false, bool connect = true, bool room = false, string data = null)
    {
        Data = data ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        // The game gets the started server's port only when server and connect are both true;
        // otherwise it is given port 1.
        int port = server ? Server.Start(0) : 1;
        // The room writes through a synchronized wrapper of RoomLog.
        Room.Log = TextWriter.Synchronized(RoomLog);
        string pio = room ? "127.0.0.1:" + Room.Start(0) : "off";
        Game = new Game("127.0.0.1", connect ? port : 1, pio, Data);
        Game.Wait(0.05);
        // With a room, construction waits until the client shows the connected text and
        // Player_Player exists. The test fails if that takes more than 5 seconds.
        if (room) Assert.True(Until(() => Show("PlayerClient.infMesg") == "Подключения к серверу." && GameObject.Find("Player_Player") != null));
    }

    /// <summary>Waits until the room has printed the message (its type and arguments).</summary>
    public void Received(string message)
    {
        // The match needs a newline or a space after the message, so "T1" matches "T1 i:3" but not
        // "T10". A message without arguments is logged with a trailing newline.
        Assert.True(Until(() => RoomLog.ToString().Contains(": " + message + "\n") || RoomLog.ToString().Contains(": " + message + " ")), "room got no " + message);
    }

    /// <summary>The operator's `pio` line.</summary>
    public void Pio(string type, string args = "") { Room.Broadcast(PlayerIOServer.Parse(type, args)); }

    public string Show(string path) { return Game.Format(Game.Resolve(path)); }

    /// <summary>
    /// Returns the ArgumentException's message instead of throwing, so Shows keeps polling while a
    /// path does not resolve yet and can print why it failed.
    /// </summary>
    private string Shown(string path)
    {
        try { return Show(path); }
        catch (ArgumentException e) { return e.Message; }
    }

    /// <summary>
    /// The cast throws if the resolved object is not a T.
    /// </summary>
    public T Get<T>(string path) { return (T)Game.Resolve(path); }

    public void Do(params string[] commands)
    {
        foreach (string c in commands) Game.Do(c);
    }

    /// <summary>Runs frames until the condition holds; false after the timeout.</summary>
    public bool Until(Func<bool> condition, double seconds = 5)
    {
        // The condition is checked before each frame, so one that already holds costs no frame.
        // The deadline uses wall-clock time.
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end) return false;
            Game.Frame();
        }
        return true;
    }

    public void Shows(string path, string expected, double seconds = 5)
    {
        // The failure message is built after Until returns, so it reports the last value seen.
        Assert.True(Until(() => Shown(path) == expected, seconds), path + " = " + Shown(path));
    }

    /// <summary>Registers, creates a character in slot 1 and enters the world with it.</summary>
    public void EnterWorld(string login = "anna", string nik = "Anna")
    {
        // Each step waits for the screen it leads to: acc after registering, slotSel1 after
        // creating, then Player_nik and a non-empty first pet nick after login.
        Do("type Registration._login " + login, "type Registration._password pw", "type Registration._repassword pw",
            "click Registration.Reg");
        Shows("acc", "active=True");
        Do("click createPlayers.cid1", "type createPlayers.nik " + nik, "click createPlayers.Create");
        Shows("slotSel1", "active=True");
        Do("click selectedPlayer.tonik1", "click loadPlayer.Login");
        Assert.True(Until(() => GameObject.Find("Player_" + nik) != null && Show("PetPanel.PetNicks.0") != string.Empty));
    }

    public void Dispose()
    {
        // Only servers that were started have a non-zero Port, so only those are stopped.
        World.Quit();
        if (Server.Port != 0) Server.Stop();
        if (Room.Port != 0) Room.Stop();
    }
}

/// <summary>A second player on the line server, speaking the protocol directly.</summary>
public class Peer : IDisposable
{
    private readonly TcpClient tcp;
    private readonly StreamWriter writer;
    public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();

    public Peer(int port, string login, string nik)
    {
        tcp = new TcpClient("127.0.0.1", port);
        // UTF8Encoding(false) writes no byte order mark, so the first line sent starts with the
        // command itself.
        writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
        StreamReader reader = new StreamReader(tcp.GetStream(), new UTF8Encoding(false));
        // The reader thread queues each line until the stream ends or the socket is closed.
        // IsBackground keeps the thread from holding the process open.
        new System.Threading.Thread(() =>
        {
            try { for (string l = reader.ReadLine(); l != null; l = reader.ReadLine()) Lines.Add(l); }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }) { IsBackground = true }.Start();
        // Registers, creates and loads a character, then waits for the load_player reply before
        // the constructor returns.
        Send("Registration|" + login + "|pw");
        Send("Create_player|" + nik + "|1|1|2|1");
        Send("load_player|" + nik);
        Next("load_player|");
    }

    public void Send(string line) { writer.WriteLine(line); }

    public string Next(string prefix)
    {
        string line;
        // Lines that do not match the prefix are discarded. The 5-second limit applies to each
        // wait for a line, so steady unrelated traffic can extend the total wait.
        while (Lines.TryTake(out line, 5000))
            if (line.StartsWith(prefix)) return line;
        throw new TimeoutException("no " + prefix);
    }

    /// <summary>
    /// Closing the socket ends the reader loop.
    /// </summary>
    public void Dispose() { tcp.Close(); }
}

/// <summary>A second player in the PlayerIO room, speaking the stand-in's format directly.</summary>
public class RoomPeer : IDisposable
{
    private readonly TcpClient tcp;
    private readonly StreamWriter writer;
    public readonly BlockingCollection<PlayerIOClient.Message> Messages = new BlockingCollection<PlayerIOClient.Message>();

    public RoomPeer(int port, string userId)
    {
        tcp = new TcpClient("127.0.0.1", port);
        writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
        StreamReader reader = new StreamReader(tcp.GetStream(), new UTF8Encoding(false));
        new System.Threading.Thread(() =>
        {
            // Each line is decoded into a Message as it arrives.
            try { for (string l = reader.ReadLine(); l != null; l = reader.ReadLine()) Messages.Add(PlayerIOClient.Message.Decode(l)); }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }) { IsBackground = true }.Start();
        // Joins room "game" under the given userId and returns only after a Login message comes
        // back.
        Send("join", "game", userId);
        Next("Login");
    }

    /// <summary>
    /// Each message is encoded as one line.
    /// </summary>
    public void Send(string type, params object[] args) { writer.WriteLine(PlayerIOClient.Message.Create(type, args).Encode()); }

    public PlayerIOClient.Message Next(string type)
    {
        PlayerIOClient.Message m;
        // Same discard rule and per-wait timeout as Peer.Next, matching on Type instead of a
        // prefix.
        while (Messages.TryTake(out m, 5000))
            if (m.Type == type) return m;
        throw new TimeoutException("no " + type);
    }

    public void Dispose() { tcp.Close(); }
}
