using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly List<string> Log = new List<string>();
    protected readonly StringWriter Output = new StringWriter();
    private MatchScenes _match;

    protected SceneTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        GameAnalyticsSDK.GameAnalytics.SentEvents.Clear();
        Console.SetOut(Output);
    }

    /// <summary>
    /// The "Lobby" scene, connected.
    /// </summary>
    protected MatchScenes Match()
    {
        _match = new MatchScenes(Log.Add);
        Build.Run(0.1f);
        return _match;
    }

    /// <summary>
    /// The "Game" scene entered from the lobby, its eight mice in the leaderboard.
    /// </summary>
    protected GameScene Game()
    {
        Match().Lobby.Lobby.ConnectToRoom();
        Host.Step(1 / 30f);
        _match.Game.AddMice();
        Host.Step(1 / 30f);
        return _match.Game;
    }

    public void Dispose()
    {
        // A fog pass still on the thread pool would find the grid gone.
        for (var i = 0; i < 1000 && ThreadPool.PendingWorkItemCount > 0; i++)
        {
            Thread.Sleep(1);
        }
        if (Map.inst != null)
        {
            lock (Map.inst.lockObj)
            {
            }
        }
        _match?.Dispose();
        Host.Reset();
    }

    /// <summary>
    /// Steps frames of 1/30 s, giving the thread pool time, until the condition holds.
    /// </summary>
    protected static void StepUntil(Func<bool> condition)
    {
        for (var i = 0; i < 3000 && !condition(); i++)
        {
            Host.Step(1 / 30f);
            Thread.Sleep(1);
        }
        Assert.True(condition());
    }

    /// <summary>
    /// The cells flagged on the fog texture since its last pass, as (x, z).
    /// </summary>
    protected static HashSet<(int, int)> Flagged()
    {
        var grid = FogOfWarGrid.inst;
        var cells = new HashSet<(int, int)>();
        for (var x = 0; x < grid.xNum; x++)
        {
            for (var z = 0; z < grid.zNum; z++)
            {
                if (grid.fogTextrue.hasArrived[(grid.zNum - 1 - z) * grid.xNum + grid.xNum - 1 - x] == 1)
                {
                    cells.Add((x, z));
                }
            }
        }
        return cells;
    }
}
