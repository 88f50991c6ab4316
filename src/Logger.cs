using UnityEngine;

/// <summary>
/// 游戏日志: writes to the engine log. Global, so it wins over UnityEngine.Logger in files that use UnityEngine.
/// </summary>
public static class Logger
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void Warning(string message)
    {
        Debug.LogWarning(message);
    }

    public static void Error(string message)
    {
        Debug.LogError(message);
    }
}
