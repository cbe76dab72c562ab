// Stand-in for the game's servers, as one console program on 127.0.0.1:
// `dotnet run --project stubs/Server -- [line port] [playerio port]` (defaults 7777 and 8184).
// Prints every message it receives. An operator line on stdin pushes what the server would send
// on its own: `tcp <line>` to every client of the line port, `pio <Type> <args…>` to everyone in
// the PlayerIO room (numbers, true/false and "quoted text").
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        LineServer line = new LineServer();
        line.Start(args.Length > 0 ? int.Parse(args[0]) : 7777);
        PlayerIOServer room = new PlayerIOServer();
        room.Start(args.Length > 1 ? int.Parse(args[1]) : 8184);
        Console.WriteLine("line server on 127.0.0.1:" + line.Port + ", PlayerIO room on 127.0.0.1:" + room.Port);
        for (string input = Console.ReadLine(); input != null; input = Console.ReadLine())
        {
            string[] words = input.Split(' ', 3);
            if (words[0] == "tcp" && words.Length > 1) line.Broadcast(input.Substring(4));
            else if (words[0] == "pio" && words.Length > 1) room.Broadcast(PlayerIOServer.Parse(words[1], words.Length > 2 ? words[2] : string.Empty));
            else Console.WriteLine("operator lines: tcp <line> | pio <Type> <args…>");
        }
    }
}
