using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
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
