using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: the engine stand-in is static state, so each test starts from an empty scene and clock.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        // Wrappers that an earlier test left behind report themselves from their finalizers now, not in this test.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        Player.Reset();
        ResetGame();
    }

    public virtual void Dispose()
    {
        Player.Reset();
        ResetGame();
    }

    /// <summary>
    /// Forgets the game's singletons and its saved files, so each test starts as a fresh install.
    /// </summary>
    private static void ResetGame()
    {
        const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        foreach (Type type in typeof(GameInterface).Assembly.GetTypes())
        {
            Type owner = type.BaseType != null && type.BaseType.IsGenericType && !type.IsGenericType
                && type.BaseType.GetGenericTypeDefinition() == typeof(SingletonNoMono<>) ? type.BaseType : type;
            if (owner.ContainsGenericParameters)
                continue;
            foreach (string name in new[] { "mInstance", "m_instance" })
            {
                FieldInfo field = owner.GetField(name, Static);
                if (field != null && !field.IsLiteral)
                    field.SetValue(null, null);
            }
        }
        File.Delete(PlayerData.SavePath);
        File.Delete(SystemConfig.ConfigPath);
    }

    /// <summary>
    /// Starts the game as the engine does: the object carrying GameInterface, then its first frames.
    /// </summary>
    protected static void Boot()
    {
        new GameObject("GameInterface").AddComponent<GameInterface>();
        Frames(2);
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
