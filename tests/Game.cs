using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scene with the server stand-in on a fresh save folder and runs
/// it to the menu; the helpers run frames as the host does.
/// </summary>
public abstract class Game : IDisposable
{
    protected readonly GameServer Server = new GameServer();
    protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));

    protected Game()
    {
        Start();
    }

    protected void Start()
    {
        Host.Reset();
        Application.persistentDataPath = SaveDir;
        GameScene.Build(Server.Url);
        RunUntil(() => State == GameState.GS_GAME_MENU);
    }

    public void Dispose()
    {
        Host.Reset();
        Server.Stop();
        Directory.Delete(SaveDir, true);
    }

    protected static UtilsShare Utils { get { return UtilsShare.GetUtils(); } }
    protected static GameCounter Counter { get { return GameCounter.GetIns(); } }
    protected static byte State { get { return GameState.GetIns().GetCurState(); } }

    protected static void Switch(byte state)
    {
        GameState.GetIns().SwitchState(state);
    }

    /// <summary>Runs frames holding these keys, then lets them go; wait gives replies real time.</summary>
    protected static void Run(int frames, params KeyCode[] keys)
    {
        Host.Hold(keys);
        for (int i = 0; i < frames; i++) Host.Step();
        Host.Hold();
    }

    protected static void Wait(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.Step();
            Thread.Sleep(2);
        }
    }

    protected static void RunUntil(Func<bool> done, int maxFrames = 3000)
    {
        for (int i = 0; !done(); i++)
        {
            Assert.True(i < maxFrames, "not reached in " + maxFrames + " frames");
            Host.Step();
            Thread.Sleep(1);
        }
    }

    protected void Load(int level)
    {
        SwitchSceneManager.GetIns().SwitchScene(level);
        RunUntil(() => State == GameState.GS_GETREADY);
    }

    /// <summary>From GS_GETREADY: Return on the mission, then the countdown.</summary>
    protected void Play()
    {
        Run(1, KeyCode.Return);
        RunUntil(() => State == GameState.GS_PLAYING);
    }
}
