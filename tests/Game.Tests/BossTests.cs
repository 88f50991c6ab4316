using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : EngineTest
{
    private static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3, "expected " + expected + ", was " + actual);
    }

    // BL_Stand 1 goes on with Stand 1 for a roll of 0-49 and with Enter 1 for 50-99.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void BossEntersAlongItsKeyframesStandsThenGoesOnByItsOdds(bool enterAgain)
    {
        Boot();
        var manager = new BossManager();
        manager.CreateBoss(1);
        MonsterBoss boss = Object.FindObjectOfType<MonsterBoss>();
        Assert.True(Logged("\"Run\""));

        // BL_Enter 1: (10,0,0) at 0 s, (5,2,0) at 0.5 s, (0,0,0) at 1 s, for 1.5 s.
        Frames(6);
        Near(new Vector3(8, 0.8f, 0), boss.pMovePos);
        Frames(15);
        Near(new Vector3(3, 1.2f, 0), boss.pMovePos);
        Frames(10);
        Near(Vector3.zero, boss.pMovePos);
        Assert.False(Logged("\"Stand\""));
        Frames(31);
        Assert.True(Logged("\"Stand\""));

        int seed = Enumerable.Range(0, 1000).First(s =>
        {
            Random.InitState(s);
            return Random.Range(0, 100) >= 50 == enterAgain;
        });
        Random.InitState(seed);
        Frames(78);
        Assert.True(enterAgain ? boss.pMovePos.x > 1 : boss.pMovePos.magnitude < 1e-3, "at " + boss.pMovePos);

        manager.Release();
        Assert.False(boss.gameObject.activeSelf);
        Assert.Equal(0, Player.ErrorCount);
    }

    [Fact]
    public void UnknownBossIsLoggedAndNothingIsMade()
    {
        Boot();
        new BossManager().CreateBoss(99);
        Assert.True(Logged("No Boss Data id=99"));
        Assert.Null(Object.FindObjectOfType<MonsterBoss>());
    }
}
