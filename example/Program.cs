using System;
using UnityEngine;

/// <summary>
/// Starts the server stand-in and the game's scene, then runs one frame for each line read from
/// standard input, holding the keys that the line names (e.g. "UpArrow", "Return", "10", or
/// nothing), until input ends. The game logs each GameState switch.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameServer server = new GameServer();
        GameScene.Build(server.Url);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Host.Hold(GameScene.ParseKeys(line));
            Host.Step();
        }
        server.Stop();
    }
}
