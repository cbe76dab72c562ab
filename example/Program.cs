// The start: `dotnet run --project example -- [host] [port] [playerio host:port | off] [data folder]`.
// Builds the scene, runs it in real time and reads one typed command a line from stdin; the end
// of input quits.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string host = args.Length > 0 ? args[0] : "127.0.0.1";
        int port = args.Length > 1 ? int.Parse(args[1]) : 7777;
        string playerIO = args.Length > 2 ? args[2] : "127.0.0.1:8184";
        string data = args.Length > 3 ? args[3] : System.IO.Path.Combine(Environment.CurrentDirectory, "playerdata");

        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            for (string l = Console.ReadLine(); l != null; l = Console.ReadLine()) lines.Add(l);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();

        Game game = new Game(host, port, playerIO, data);
        while (!World.QuitRequested)
        {
            if (lines.TryTake(out string line))
            {
                try
                {
                    string shown = game.Do(line);
                    if (shown != null) Console.WriteLine(shown);
                }
                catch (Exception e) { Console.WriteLine(line + ": " + e.Message); }
            }
            else if (lines.IsCompleted) World.Quit();
            else game.Frame();
        }
    }
}
