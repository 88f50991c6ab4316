/*
 * Tests booting the game and the GameStateManager's state transitions, then screen effects and the
 * quality level kept in SystemConfig. CountingState is a GameState that counts its OnActivity and
 * OnDeactivity calls, showing when the manager enters or leaves a state. CountTo is a coroutine
 * that records its progress in a ParamTable one step per frame, to check
 * GameInterface.DoCoroutine. The last test saves, reloads and rebuilds the local settings file.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class StartTests : EngineTest
{
    private class CountingState : GameState
    {
        public int Activity, Deactivity;

        public CountingState(EGameState state) : base(EGameMode.NormalGame, state)
        {
        }

        protected override void OnActivity()
        {
            ++Activity;
        }

        protected override void OnDeactivity()
        {
            ++Deactivity;
        }
    }

    private static IEnumerator CountTo(ParamTable table)
    {
        // Runs Count steps and stores i + 1 in Done before each yield, so with Count 3 Done goes
        // 1, 2, 3.
        for (int i = 0; i < table.GetFloat("Count"); i++)
        {
            table.SetValue("Done", i + 1);
            yield return null;
        }
    }

    [Fact]
    public void StartLoadsTablesEntersTheMainUiAndRunsCoroutines()
    {
        Boot();

        Assert.Equal(EGameState.GSMain, GameStateManager.Instance.pCurrentGS.pGameState);
        Assert.Equal(EGameMode.UI, GameStateManager.Instance.pCurrentGS.pGameMode);
        Assert.Equal(5, SingletonNoMono<DLGameGlobalData>.Instance.dl1ActivityDiamond);
        Assert.Equal(new[] { 1, 2, 3 }, SingletonNoMono<DLGameGlobalData>.Instance.passSelectPanel_package);
        Assert.NotNull(CfgCollectorManager.Instance.pItemCfgReader.GetData(1));

        var table = new ParamTable().SetValue("Count", 3);
        GameInterface.Instance.DoCoroutine(CountTo, table);
        // DoCoroutine runs the first step at once, so Done is already 1 before any frame runs.
        Assert.Equal(1, table.GetFloat("Done"));
        Frames(5);
        Assert.Equal(3, table.GetFloat("Done"));
        Assert.Equal(0, Player.ErrorCount);
    }

    [Fact]
    public void BattleTransitionsGoInAndComeBackToTheStateBelow()
    {
        Boot();
        var game = new CountingState(EGameState.GSGame);
        GameStateManager.Instance.JumpGS(game);
        Frames(3);

        GameStateManager.Instance.SwitchGS(new GSG2B());
        Frames(1);
        Assert.Equal(EGameState.GSG2B, GameStateManager.Instance.pCurrentGS.pGameState);
        Assert.True(ScreenEffectManager.Instance.pRoot.HasEffect((uint)EScreenEffectType.G2B));
        // The G2B transition still holds after 41 frames and hands over to the battle space within
        // 5 more.
        Frames(40);
        Assert.Equal(EGameState.GSG2B, GameStateManager.Instance.pCurrentGS.pGameState);
        Frames(5);
        Assert.Equal(EGameState.GSBattleSpace, GameStateManager.Instance.pCurrentGS.pGameState);
        Assert.Equal(EGameMode.NormalGame, GameStateManager.Instance.pCurrentGS.pGameMode);

        GameStateManager.Instance.SwitchGS(new GSB2G());
        Frames(45);
        // B2G brings back the same state object without another OnActivity or any OnDeactivity, so
        // the state below was kept, not re-entered.
        Assert.Same(game, GameStateManager.Instance.pCurrentGS);
        Assert.Equal(1, game.Activity);
        Assert.Equal(0, game.Deactivity);

        GameStateManager.Instance.SwitchGS(new GSL2G());
        Frames(20);
        Assert.Equal(EGameState.GSL2G, GameStateManager.Instance.pCurrentGS.pGameState);
        Frames(3);
        Assert.Same(game, GameStateManager.Instance.pCurrentGS);
    }

    [Fact]
    public void LoadingJumpsToTheQueuedStateAndDropsQueuedSwitches()
    {
        Boot();
        var before = new CountingState(EGameState.GSGame);
        GameStateManager.Instance.SwitchGS(before);
        Frames(1);
        Assert.Equal(1, before.Activity);
        var target = new CountingState(EGameState.GSEndless);

        // JumpGS goes through GSLoading at once, and the SwitchGS queued behind it is dropped: the
        // target becomes current and is still current three frames later.
        GameStateManager.Instance.JumpGS(target);
        GameStateManager.Instance.SwitchGS(new GSG2B());
        Assert.Equal(EGameState.GSLoading, GameStateManager.Instance.pCurrentGS.pGameState);
        Frames(3);

        Assert.Same(target, GameStateManager.Instance.pCurrentGS);
        Assert.Equal(1, target.Activity);
        Assert.Equal(1, before.Activity);
        // The jump deactivates the previous state exactly once.
        Assert.Equal(1, before.Deactivity);
        Frames(3);
        Assert.Same(target, GameStateManager.Instance.pCurrentGS);
    }

    [Fact]
    public void ScreenEffectHangsUnderTheRootUntilItsTimeIsOver()
    {
        Boot();
        ScreenEffect effect = ScreenEffectManager.Instance.CreateScreenEffect(10001);
        ScreenEffectRoot root = ScreenEffectManager.Instance.pRoot;
        Transform smoke = root.pRoot.pGameObject.transform.Find("SE_Smoke");
        Assert.NotNull(smoke);
        Assert.Equal(new Vector3(0, 0, 5), smoke.localPosition);

        // Effect 10001 lasts between 80 and 95 frames; after that, both the effect and its
        // SE_Smoke object are gone.
        Frames(80);
        Assert.True(root.HasEffect(10001));
        Frames(15);
        Assert.False(root.HasEffect(10001));
        Assert.True(smoke == null);
        // An unknown effect id gives null.
        Assert.Null(ScreenEffectManager.Instance.CreateScreenEffect(10099));
    }

    [Fact]
    public void UnscaledSkillEffectEndsWhileTheGameIsPausedAndCallsBack()
    {
        Boot();
        int finished = 0;
        ScreenEffectManager.Instance.CreateScreenEffect(10006).SetEffectFinish(() => finished++);
        TimeManager.Instance.GamePause();

        // The effect finishes within 35 frames even while paused, and its finish callback runs
        // exactly once.
        Frames(35);

        Assert.Equal(1, finished);
        Assert.False(ScreenEffectManager.Instance.pRoot.HasEffect(10006));
    }

    [Fact]
    public void QualityIsMeasuredInGameOnceAndReadBackAtTheNextStart()
    {
        Boot();
        int auto = QualityHelper.Instance.pCurrentQuality;
        GameStateManager.Instance.SwitchGS(new GameState(EGameMode.NormalGame, EGameState.GSGame));
        Frames(1);

        // 20 frames a second for 15 s: between 17.5 and 22.5 fps lowers detail one step
        Frames(300, 1f / 20);

        // Lowering detail one step shows as pCurrentQuality rising by one.
        Assert.Equal(auto + 1, QualityHelper.Instance.pCurrentQuality);
        // Clearing the instance and reloading reads the saved level back from disk.
        SystemConfig.Instance = null;
        SystemConfig.LoadConfig();
        Assert.Equal(auto + 1, SystemConfig.Instance.QualityLevel);

        // After Init the saved level stays: 400 frames at 10 fps change nothing, since the
        // measurement has already been done.
        QualityHelper.Instance.Init();
        Frames(400, 1f / 10);
        Assert.Equal(auto + 1, QualityHelper.Instance.pCurrentQuality);
    }

    [Fact]
    public void LocalSettingsSurviveASaveAndALoadAndAreRebuiltWhenBroken()
    {
        SystemConfig.Instance.QualityLevel = 3;
        SystemConfig.SaveConfig();
        SystemConfig.Instance = null;
        SystemConfig.LoadConfig();
        Assert.Equal(3, SystemConfig.Instance.QualityLevel);

        // Loading a file of the wrong shape rewrites it from the current settings, so QualityLevel
        // 3 appears in it again.
        System.IO.File.WriteAllText(SystemConfig.ConfigPath, "<root><record><id>7</id></record></root>");
        SystemConfig.LoadConfig();
        Assert.Contains("<QualityLevel>3</QualityLevel>", System.IO.File.ReadAllText(SystemConfig.ConfigPath));
    }
}
