/*
 * Tests the small framework pieces the game builds on: Timer stepped by hand through Update,
 * LogicManager driving LogicBase objects from the GameInterface frame loop, NotifyList's deferred
 * removal, TimeTool's System.Timers callback, RandomLogic's draws and MonoSingleton's instance
 * rule.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

public class FrameworkTests : EngineTest
{
    [Fact]
    public void TimerFiresIntervalsThenFinishesOnce()
    {
        var calls = new List<string>();
        var table = new ParamTable().SetValue("Name", "t");
        Timer timer = Timer.CreateTimer(1f, pt => calls.Add("finish " + pt.GetString("Name")), table);
        timer.SetIntervalCallback(0.4f, pt => calls.Add("interval"));

        // Five steps of 0.25 s run to 1.25 s. The 0.4 s interval fires at the steps reaching 0.5
        // and 1.0, the finish fires at 1.0, and the fifth step adds nothing because the timer has
        // finished.
        for (int i = 0; i < 5; i++)
            timer.Update(0.25f);

        Assert.Equal(new[] { "interval", "interval", "finish t" }, calls);
        Assert.True(timer.pIsFinish);
    }

    [Fact]
    public void TimerPausesResumesAndStartsAgain()
    {
        int finished = 0;
        Timer timer = Timer.CreateTimer(1f, pt => finished++);
        timer.Update(0.5f);
        timer.Pause();
        // While paused, 5 s of updates add nothing, and the 0.5 s after Resume completes the 1 s.
        timer.Update(5f);
        Assert.Equal(0, finished);
        timer.Resume();
        timer.Update(0.5f);
        Assert.Equal(1, finished);
        // A finished timer does not fire again.
        timer.Update(5f);
        Assert.Equal(1, finished);

        timer.Start();
        // After Start, 0.6 s then Reset and 0.6 s more stays below 1 s, and a stopped timer
        // ignores 5 s, so the count stays at 1.
        timer.Update(0.6f);
        timer.Reset();
        timer.Update(0.6f);
        Assert.Equal(1, finished);
        timer.Stop();
        timer.Update(5f);
        Assert.Equal(1, finished);
    }

    private class CountingLogic : LogicBase
    {
        public int Updates, Unloads, Destroys;

        protected override void OnLogicUpdate(float deltaTime)
        {
            ++Updates;
        }

        protected override void OnLogicLevelGoingUnload()
        {
            ++Unloads;
        }

        protected override void OnLogicDestroy()
        {
            ++Destroys;
        }
    }

    [Fact]
    public void LogicManagerUpdatesItsLogicUntilRemovedAndDestroysTheRest()
    {
        Boot();
        var kept = new CountingLogic();
        var removed = new CountingLogic();
        // kept is added twice, but it counts one update per frame over the five frames below, so a
        // repeated add is ignored.
        LogicManager.Instance.AddLogic(kept);
        LogicManager.Instance.AddLogic(kept);
        LogicManager.Instance.AddLogic(removed);
        Frames(2);
        LogicManager.Instance.RemoveLogic(removed);
        Frames(2);
        GameInterface.Instance.OnLevelGoingUnload();
        // Destroy takes effect after the next frame, in which kept still updates once and then
        // gets its one OnLogicDestroy; removed, gone from the manager, gets none.
        Object.Destroy(GameInterface.Instance.gameObject);
        Frames(1);

        Assert.Equal(5, kept.Updates);
        Assert.Equal(2, removed.Updates);
        Assert.Equal(1, kept.Unloads);
        Assert.Equal(1, kept.Destroys);
        Assert.Equal(0, removed.Destroys);
    }

    [Fact]
    public void NotifyListDefersRemovalUntilTheNotifyEnds()
    {
        var list = new NotifyList<string>();
        list.AddListener("a");
        list.AddListener("b");
        list.AddListener("a");
        // Adding a again was ignored, so the list holds a and b; during a notify RemoveListener
        // leaves the entry in place until EndNotify.
        list.BeginNotify();
        list.RemoveListener("a");
        Assert.Equal(2, list.Count);
        Assert.Equal("a", list[0]);
        list.EndNotify();
        Assert.Equal(1, list.Count);
        list.RemoveListener("b");
        Assert.Equal(0, list.Count);
    }

    [Fact]
    public void BackCountCallsBackOnAWallClockTimerUntilStopped()
    {
        int ticks = 0;
        // The callback runs on a System.Timers thread with a 0.02 interval, so the count uses
        // Interlocked and the wait is a real-time SpinUntil of up to 2 s.
        System.Timers.Timer timer = TimeTool.Instance.CreatBackCount(0.02, (s, e) => Interlocked.Increment(ref ticks));
        Assert.True(SpinWait.SpinUntil(() => ticks > 0, 2000));
        TimeTool.Instance.AutoStop();
        Assert.False(timer.Enabled);
    }

    [Fact]
    public void RandomArrayDrawsDistinctValuesInItsRange()
    {
        var logic = new RandomLogic();
        // Four distinct values from 3 up to but not including 7 can only be 3, 4, 5 and 6, which
        // is what the sorted draw has to equal.
        List<int> drawn = logic.RandomArray(3, 7, 4);
        drawn.Sort();
        Assert.Equal(new List<int> { 3, 4, 5, 6 }, drawn);
        Assert.True(logic.RandomArrayContain(drawn, 5));
        // An empty list answers false and logs a message.
        Assert.False(logic.RandomArrayEffect(new List<int>()));
        Assert.True(Logged("RandomArray Data Null"));
    }

    private class Holder : MonoSingleton<Holder>
    {
        public int Inits;

        public override void Init()
        {
            ++Inits;
        }
    }

    [Fact]
    public void SingletonsReuseTheirInstance()
    {
        // A component placed by hand becomes Instance without Init being called; once it is
        // destroyed, Instance makes a new one and calls Init exactly once.
        var placed = new GameObject("Placed").AddComponent<Holder>();
        Assert.Same(placed, Holder.Instance);
        Assert.Equal(0, placed.Inits);
        Object.Destroy(placed.gameObject);
        Frames(1);
        Holder made = Holder.Instance;
        Assert.NotSame(placed, made);
        Assert.Equal(1, made.Inits);
    }
}
