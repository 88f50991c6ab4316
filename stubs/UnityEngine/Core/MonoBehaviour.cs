// Stand-in of the Unity engine (not the real engine): MonoBehaviour, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class YieldInstruction { }

public sealed class WaitForSeconds : YieldInstruction
{
    internal float m_Seconds;
    public WaitForSeconds(float seconds) { m_Seconds = seconds; }
}

public abstract class CustomYieldInstruction : IEnumerator
{
    public abstract bool keepWaiting { get; }
    public object Current => null;
    public bool MoveNext() => keepWaiting;
    public virtual void Reset() { }
}

public sealed class Coroutine : YieldInstruction
{
    internal MonoBehaviour m_owner;
    internal IEnumerator m_routine;
    internal string m_method;
    internal object m_wait;
    internal double m_until;
    internal int m_frame;
    internal bool m_done;
    internal Coroutine m_parent;

    internal Coroutine(MonoBehaviour owner, IEnumerator routine, string method) { m_owner = owner; m_routine = routine; m_method = method; }

    internal bool Ready()
    {
        var w = m_wait;
        if (w == null) return true;
        if (w is WaitForSeconds) return Time.s_time >= m_until - 1e-6;
        if (w is Coroutine c) return c.m_done;
        if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
        return true;
    }

    internal void Advance()
    {
        m_frame = Time.frameCount;
        m_wait = null;
        bool more;
        try { more = m_routine.MoveNext(); }
        catch (Exception e) { Debug.LogException(e); more = false; }
        if (!more) { m_done = true; return; }
        var y = m_routine.Current;
        // Only WaitForSeconds, custom yield instructions, nested enumerators and coroutines are
        // waited on here. Any other yielded value resumes on the pass of a later frame. Unity
        // instead gives its own yield instructions, such as WaitForFixedUpdate, their own timing.
        if (y is WaitForSeconds ws) { m_wait = ws; m_until = Time.s_time + ws.m_Seconds; }
        else if (y is CustomYieldInstruction) m_wait = y;
        else if (y is IEnumerator e && Object.Alive(m_owner)) m_wait = m_owner.StartCoroutine(e);
        else if (y is Coroutine) m_wait = y;
        if (m_wait is Coroutine c) c.m_parent = this;
    }
}

public class MonoBehaviour : Behaviour
{
    internal bool m_awoken, m_live, m_started;
    internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();

    internal override void Sync(bool live)
    {
        if (m_destroyed || m_go == null) return;
        if (live && !m_awoken)
        {
            m_awoken = true;
            Loop.Behaviours.Add(this);
            Loop.Call(this, "Awake", null, false);
            live = m_go.Live;
        }
        bool want = live && m_enabled && !m_destroyed;
        if (want && !m_live) { m_live = true; Loop.Call(this, "OnEnable", null, false); }
        else if (!want && m_live) { m_live = false; Loop.Call(this, "OnDisable", null, false); }
        if (!live && m_coroutines.Count > 0 && !m_go.Live) StopAllCoroutines();
    }

    public Coroutine StartCoroutine(IEnumerator routine) => Start(routine, null);
    public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
    public Coroutine StartCoroutine(string methodName, object value)
    {
        var m = Loop.Find(GetType(), methodName, value != null ? 1 : 0);
        if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
        {
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }
        IEnumerator r;
        try { r = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        return Start(r, methodName);
    }

    Coroutine Start(IEnumerator routine, string method)
    {
        if (routine == null) throw new NullReferenceException("routine is null");
        if (m_go == null || !m_go.activeInHierarchy)
        {
            Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
            return null;
        }
        var c = new Coroutine(this, routine, method);
        m_coroutines.Add(c);
        c.Advance();
        if (c.m_done) m_coroutines.Remove(c);
        return c;
    }

    public void StopCoroutine(IEnumerator routine) { Stop(c => c.m_routine == routine); }
    public void StopCoroutine(Coroutine routine) { Stop(c => c == routine); }
    public void StopCoroutine(string methodName) { Stop(c => c.m_method == methodName); }
    public void StopAllCoroutines() { Stop(c => true); }
    void Stop(Predicate<Coroutine> p)
    {
        foreach (var c in m_coroutines) if (p(c)) c.m_done = true;
        m_coroutines.RemoveAll(c => c.m_done);
    }

    internal void RunCoroutines()
    {
        foreach (var c in m_coroutines.ToArray())
        {
            if (m_destroyed || !m_coroutines.Contains(c)) continue;
            if (!c.m_done && c.m_frame != Time.frameCount && c.Ready()) c.Advance();
            if (!c.m_done) continue;
            m_coroutines.Remove(c);
            // a coroutine waiting on this one resumes in the same frame
            for (var d = c; d.m_done && d.m_parent != null && d.m_parent.m_wait == d && !d.m_parent.m_done && Object.Alive(d.m_parent.m_owner); d = d.m_parent)
                d.m_parent.Advance();
        }
    }
}
