// Stand-in of the Unity engine (not the real engine): Input, Touch, Screen, Application, Debug, GUILayout, LayerMask, attributes.
using System;
using System.IO;

namespace UnityEngine;

public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

public struct Touch
{
    public int fingerId { get; set; }
    public Vector2 position { get; set; }
    public Vector2 deltaPosition { get; set; }
    public TouchPhase phase { get; set; }
}

public static class Input
{
    internal static bool s_mouse, s_prev, s_cur, s_down, s_up;
    internal static Vector3 s_mousePos;
    internal static Touch[] s_touches = new Touch[0], s_nextTouches = new Touch[0];

    public static Vector3 mousePosition => s_mousePos;
    /// <summary>
    /// Only the left button (0) is simulated, so buttons 1 and 2 always read false here, whereas
    /// Unity also reports the right and middle buttons.
    /// </summary>
    public static bool GetMouseButton(int button) => button == 0 && s_cur;
    public static bool GetMouseButtonDown(int button) => button == 0 && s_down;
    public static bool GetMouseButtonUp(int button) => button == 0 && s_up;
    public static int touchCount => s_touches.Length;
    public static Touch GetTouch(int index) => s_touches[index];
    public static Touch[] touches => (Touch[])s_touches.Clone();

    internal static void BeginFrame()
    {
        s_cur = s_mouse; s_down = s_cur && !s_prev; s_up = !s_cur && s_prev;
        s_touches = s_nextTouches; s_nextTouches = new Touch[0];
    }
    internal static void EndFrame() { s_prev = s_cur; }
    internal static void Reset()
    {
        s_mouse = s_prev = s_cur = s_down = s_up = false; s_mousePos = Vector3.zero;
        s_touches = new Touch[0]; s_nextTouches = new Touch[0];
    }
}

public static class Screen
{
    /// <summary>
    /// The screen stays a fixed 720 by 1280 unless the host calls Player.SetScreen, whereas Unity
    /// reports the real display or window size.
    /// </summary>
    internal static int s_w = 720, s_h = 1280;
    public static int width => s_w;
    public static int height => s_h;
    internal static void Reset() { s_w = 720; s_h = 1280; }
}

public enum RuntimePlatform
{
    OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
    LinuxPlayer = 13
}

public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

public static class Application
{
    static string Base => AppContext.BaseDirectory.Replace('\\', '/').TrimEnd('/');
    public static string dataPath => Base + "/Assets";
    public static string persistentDataPath { get { var p = Base + "/Persistent"; Directory.CreateDirectory(p); return p; } }
    public static RuntimePlatform platform => Player.Platform;
    public static NetworkReachability internetReachability => Player.InternetReachability;
    public static bool isPlaying => true;
    public static bool isEditor => false;
    public static void Quit() { Player.Quit(); }
}

public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

public static class Debug
{
    public static void Log(object message) { Player.Write(LogType.Log, Str(message)); }
    public static void LogWarning(object message) { Player.Write(LogType.Warning, Str(message)); }
    public static void LogError(object message) { Player.Write(LogType.Error, Str(message)); }
    public static void LogException(Exception exception) { Player.Write(LogType.Exception, exception.ToString()); }
    static string Str(object m) => m == null ? "Null" : m.ToString();
}

public static class GUILayout
{
    internal static string s_pressed;
    /// <summary>
    /// Nothing is drawn. The button reads true only for the label the host passed to
    /// Player.PressButton, and only for the first call with that label, whereas Unity returns true
    /// when the drawn button is clicked.
    /// </summary>
    public static bool Button(string text)
    {
        if (s_pressed != text || text == null) return false;
        s_pressed = null;
        return true;
    }
}

public struct LayerMask
{
    static readonly string[] s_names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
    public static int NameToLayer(string layerName) => Array.IndexOf(s_names, layerName);
}

[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute
{
    public Type m_Type0;
    public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
}
