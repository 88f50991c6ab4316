// Stand-in of the Unity engine (not the real engine): Time, the player loop, destruction, and the host API Player.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public static class Time
{
    internal static double s_time, s_unscaled, s_fixedAcc;
    internal static float s_dt, s_udt;
    internal static bool s_inFixed;
    static float s_scale = 1f, s_fixed = 0.02f;
    static int s_frame;

    public static float deltaTime => s_inFixed ? s_fixed : s_dt;
    public static float unscaledDeltaTime => s_udt;
    public static float time => (float)s_time;
    public static float unscaledTime => (float)s_unscaled;
    /// <summary>
    /// Here this is stepped unscaled time, so it only advances by the dt given to each frame,
    /// whereas Unity's value is wall-clock time since startup and also moves within a frame.
    /// </summary>
    public static float realtimeSinceStartup => (float)s_unscaled;
    public static float timeScale { get { return s_scale; } set { s_scale = Math.Max(0f, value); } }
    public static float fixedDeltaTime { get { return s_fixed; } set { s_fixed = Math.Max(0.0001f, value); } }
    public static int frameCount => s_frame;

    internal static void Begin(float dt)
    {
        s_frame++;
        // dt is used as given with no upper clamp, while Unity caps a frame's deltaTime at
        // Time.maximumDeltaTime.
        s_udt = dt; s_dt = dt * s_scale;
        s_time += s_dt; s_unscaled += dt; s_fixedAcc += s_dt;
    }
    internal static void Reset() { s_time = s_unscaled = s_fixedAcc = 0; s_dt = s_udt = 0f; s_scale = 1f; s_fixed = 0.02f; s_frame = 0; s_inFixed = false; }
}

internal static class Loop
{
    internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
    internal static readonly List<KeyValuePair<Object, double>> Pending = new List<KeyValuePair<Object, double>>();
    static readonly Dictionary<(Type, string), (MethodInfo M, int N)[]> s_methods = new Dictionary<(Type, string), (MethodInfo M, int N)[]>();

    // A message: the most derived declaration of that name (any visibility) taking 0 or 1 parameter, preferring argc parameters.
    internal static MethodInfo Find(Type t, string name, int argc) => Find(t, name, argc, out _);
    static MethodInfo Find(Type t, string name, int argc, out int n)
    {
        if (!s_methods.TryGetValue((t, name), out var ms))
        {
            var l = new List<(MethodInfo, int)>();
            for (var x = t; x != null && x != typeof(MonoBehaviour) && x != typeof(Object) && l.Count == 0; x = x.BaseType)
                foreach (var m in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) l.Add((m, m.GetParameters().Length));
            s_methods[(t, name)] = ms = l.ToArray();
        }
        n = 0;
        if (ms.Length == 0) return null;
        foreach (var m in ms) if (m.N == argc) { n = m.N; return m.M; }
        n = ms[0].N; return ms[0].M;
    }

    internal static bool Call(Object target, string name, object arg, bool hasArg)
    {
        var m = Find(target.GetType(), name, hasArg && arg != null ? 1 : 0, out int n);
        if (m == null) return false;
        try { m.Invoke(target, n == 1 ? new[] { arg } : null); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        return true;
    }

    static void Each(string msg, bool needStart)
    {
        foreach (var mb in Behaviours.ToArray())
            if (mb.m_live && !mb.m_destroyed && (!needStart || mb.m_started)) Call(mb, msg, null, false);
    }
    static void Starts()
    {
        foreach (var mb in Behaviours.ToArray())
            if (mb.m_live && !mb.m_started && !mb.m_destroyed) { mb.m_started = true; Call(mb, "Start", null, false); }
    }
    internal static void Broadcast(string msg, object arg)
    {
        foreach (var mb in Behaviours.ToArray())
            if (!mb.m_destroyed && mb.m_go != null && mb.m_go.Live) Call(mb, msg, arg, arg != null);
    }

    // The thread that runs the frames; as in Unity, scene calls from another thread (a finalizer, say) are refused.
    internal static int s_mainThread = Environment.CurrentManagedThreadId;
    internal static bool OnMainThread(string call)
    {
        if (Environment.CurrentManagedThreadId == s_mainThread) return true;
        // A refused call is only logged as an error and reported to the caller as false, whereas
        // Unity throws a UnityException in the calling thread.
        Debug.LogError(call + " can only be called from the main thread.");
        return false;
    }

    internal static void Frame(float dt)
    {
        s_mainThread = Environment.CurrentManagedThreadId;
        Time.Begin(dt);
        Input.BeginFrame();
        Starts();
        // At most 8 FixedUpdate steps run per frame, and any backlog still above one step is then
        // dropped. For example, dt 0.5 with fixedDeltaTime 0.02 runs 8 steps, leaves 0.34 and
        // resets it to 0. Unity instead bounds this catch-up through Time.maximumDeltaTime rather
        // than a step count.
        for (int n = 0; Time.s_fixedAcc >= Time.fixedDeltaTime - 1e-6 && n < 8; n++)
        {
            Time.s_fixedAcc -= Time.fixedDeltaTime;
            Time.s_inFixed = true;
            try { Each("FixedUpdate", true); } finally { Time.s_inFixed = false; }
        }
        if (Time.s_fixedAcc > Time.fixedDeltaTime) Time.s_fixedAcc = 0;
        Starts();
        Each("Update", true);
        foreach (var mb in Behaviours.ToArray()) if (!mb.m_destroyed && mb.m_coroutines.Count > 0) mb.RunCoroutines();
        Each("LateUpdate", true);
        GUILayout.s_pressed = Player.s_press; Player.s_press = null;
        Each("OnGUI", false);
        GUILayout.s_pressed = null;
        EndOfFrame();
        Input.EndFrame();
    }

    internal static void EndOfFrame()
    {
        for (int guard = 0; guard < 100; guard++)
        {
            var due = Pending.FindAll(p => p.Value <= Time.s_time + 1e-6);
            if (due.Count == 0) break;
            Pending.RemoveAll(p => p.Value <= Time.s_time + 1e-6);
            foreach (var p in due) DestroyNow(p.Key);
        }
        Behaviours.RemoveAll(b => b.m_destroyed);
    }

    internal static void DestroyNow(Object o)
    {
        if (!Object.Alive(o)) return;
        if (o is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
        if (o is GameObject go)
        {
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (var g in all) g.m_dying = true;
            foreach (var g in all) foreach (var c in g.m_comps.ToArray()) c.Sync(false);
            foreach (var g in all) foreach (var c in g.m_comps.ToArray()) Gone(c);
            go.transform.SetParentRaw(null);
            foreach (var g in all) { g.m_destroyed = true; GameObject.s_all.Remove(g); }
            return;
        }
        if (o is Component comp)
        {
            comp.Sync(false);
            Gone(comp);
            comp.m_go?.m_comps.Remove(comp);
            return;
        }
        o.m_destroyed = true;
    }
    static void Collect(GameObject g, List<GameObject> all)
    {
        all.Add(g);
        foreach (var ch in g.transform.m_children) Collect(ch.gameObject, all);
    }
    static void Gone(Component c)
    {
        if (c.m_destroyed) return;
        if (c is MonoBehaviour mb)
        {
            mb.StopAllCoroutines();
            if (mb.m_awoken) Call(mb, "OnDestroy", null, false);
        }
        c.m_destroyed = true;
    }

    internal static void ResetAll()
    {
        for (int i = 0; i < 4 && GameObject.s_all.Count > 0; i++)
            foreach (var go in GameObject.s_all.ToArray()) if (go.transform.m_parent == null) DestroyNow(go);
        foreach (var go in GameObject.s_all) { go.m_destroyed = true; foreach (var c in go.m_comps) c.m_destroyed = true; }
        GameObject.s_all.Clear();
        Behaviours.Clear(); Pending.Clear();
    }
}

public static class Player
{
    internal static string s_press;
    internal static bool s_quit;
    static readonly List<(LogType Type, string Text)> s_log = new List<(LogType Type, string Text)>();
    static int s_errors;

    internal static event Action ResetAll;

    public static void Step(float dt) { Loop.Frame(dt); }
    // Frames take real time, as the engine's do: each frame's time is waited out on the clock after it is stepped.
    public static void Run(float seconds, float dt = 1f / 30f)
    {
        int n = (int)Math.Ceiling(seconds / dt - 1e-4);
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (int i = 0; i < n && !s_quit; i++)
        {
            Step(dt);
            TimeSpan wait = TimeSpan.FromSeconds((i + 1) * (double)dt) - clock.Elapsed;
            if (wait > TimeSpan.Zero) System.Threading.Thread.Sleep(wait);
        }
    }
    public static void Reset()
    {
        Loop.s_mainThread = Environment.CurrentManagedThreadId;
        Loop.ResetAll();
        Resources.Clear();
        Time.Reset();
        Input.Reset();
        Screen.Reset();
        Platform = RuntimePlatform.WindowsPlayer;
        InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        s_press = null; s_quit = false;
        lock (s_log) { s_log.Clear(); s_errors = 0; }
        ResetAll?.Invoke();
    }

    public static void SetScreen(int width, int height) { Screen.s_w = width; Screen.s_h = height; }
    // WindowsPlayer by default: the game keeps its files beside the program there (SystemConfig.PCPath).
    public static RuntimePlatform Platform { get; set; } = RuntimePlatform.WindowsPlayer;
    public static NetworkReachability InternetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    public static void SetMouse(bool down, Vector3 position) { Input.s_mouse = down; Input.s_mousePos = position; }
    public static void SetTouches(params Touch[] touches) { Input.s_nextTouches = touches ?? new Touch[0]; }
    public static void PressButton(string label) { s_press = label; }
    public static void Focus(bool focus) { Loop.Broadcast("OnApplicationFocus", focus); }
    public static void Pause(bool pause) { Loop.Broadcast("OnApplicationPause", pause); }
    public static void Quit()
    {
        if (s_quit) return;
        s_quit = true;
        Loop.Broadcast("OnApplicationQuit", null);
    }

    public static IReadOnlyList<(LogType Type, string Text)> Log { get { lock (s_log) return s_log.ToArray(); } }
    public static int ErrorCount => s_errors;

    internal static void Write(LogType type, string text)
    {
        string tag = type == LogType.Log ? "[Log] " : type == LogType.Warning ? "[Warning] " : "[Error] ";
        lock (s_log)
        {
            s_log.Add((type, text));
            if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert) s_errors++;
            Console.WriteLine(tag + text);
        }
    }
}
