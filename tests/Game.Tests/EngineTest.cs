using System;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: the engine stand-in is static state, so each test starts from an empty scene and clock.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        Player.Reset();
    }

    public virtual void Dispose()
    {
        Player.Reset();
    }

    protected static void Frames(int count, float dt = 1f / 30)
    {
        for (int i = 0; i < count; i++)
            Player.Step(dt);
    }

    /// <summary>
    /// Runs frames until the condition holds (work in the background, such as HTTP or file reads, takes real time).
    /// </summary>
    protected static bool FramesUntil(Func<bool> condition, float seconds = 5f)
    {
        var end = DateTime.UtcNow.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.UtcNow > end)
                return false;
            Player.Step(1f / 30);
            System.Threading.Thread.Sleep(1);
        }
        return true;
    }

    protected static bool Logged(string text)
    {
        return Player.Log.Any(line => line.Text.Contains(text));
    }
}
