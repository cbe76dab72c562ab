// Runs the start's scene (example/Game) the way the start does, one per test, in a fresh data folder.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Start : IDisposable
{
    public readonly string Data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    public Game Game;

    public Start(int port = 1, string playerIO = "127.0.0.1:1")
    {
        Game = new Game("127.0.0.1", port, playerIO, Data);
    }

    public string Show(string path) { return Game.Format(Game.Resolve(path)); }

    public void Do(params string[] commands)
    {
        foreach (string c in commands) Game.Do(c);
    }

    public void Dispose()
    {
        World.Quit();
        Game.Wait(0);
    }
}
