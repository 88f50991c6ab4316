/*
 * Drives monster and trap prefabs spawned through SpawnManager and checks their movement, death,
 * triggers and pooled reuse frame by frame. Runner builds a GameObject with a Role and a box
 * collider that the obstacles react to. Tests simulate its touch by sending OnTriggerEnter
 * directly. Count tallies captured log lines containing a text, so animation and particle calls
 * can be counted. Several tests run two rounds to show that a recycled obstacle comes back from
 * the pool reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ObstacleTests : EngineTest
{
    private const string Monsters = "Prefabs/GameScene/Item/Monster/";
    private const string Traps = "Prefabs/GameScene/Item/Trap/";

    /// <summary>
    /// Lets the last test put DynamicTrapObstacle behaviour on a bare GameObject without a prefab.
    /// </summary>
    private class OncomingTrap : DynamicTrapObstacle
    {
    }

    private static Collider Runner(Vector3 position)
    {
        var go = new GameObject("Runner");
        go.layer = 12;
        go.transform.position = position;
        go.AddComponent<Role>();
        return go.AddComponent<BoxCollider>();
    }

    private static int Count(string text)
    {
        // Counts matching lines, not occurrences: a line that contains the text twice still counts
        // once.
        return Player.Log.Count(line => line.Text.Contains(text));
    }

    [Fact]
    public void MonstersWalkAndKilledOnesCountThenComeBackFromThePool()
    {
        Boot();
        Transform walker = SpawnManager.Instance.SpawnItemByPath(Monsters + "Monster01", 1);
        Transform noob = SpawnManager.Instance.SpawnItemByPath(Monsters + "Monster02", 1);
        Frames(30);
        Assert.Equal(-2f, walker.position.x, 3);
        Assert.Equal(0f, noob.position.x);

        int kills = GameData.Instance.KillMasterNum;
        int task = EndlessTaskManager.Instance.GetProgress(EnumDataDef.EndlessTaskType.MonsterKill);
        // Each round kills both monsters with two hits, checks that they stay visible for 20
        // frames and are gone by 40, then gets the same instances back from the pool.
        for (int round = 1; round <= 2; round++)
        {
            foreach (Transform monster in new[] { walker, noob })
            {
                monster.GetComponent<ObstacleBase>().BeAttack(1);
                monster.GetComponent<ObstacleBase>().BeAttack(1);
                Assert.False(monster.GetComponent<ObstacleBase>().pIsActive);
            }
            // Only the tutorial monster counts its kills.
            Assert.Equal(kills + round, GameData.Instance.KillMasterNum);
            Assert.Equal(task + round, EndlessTaskManager.Instance.GetProgress(EnumDataDef.EndlessTaskType.MonsterKill));
            Frames(20);
            Assert.True(noob.gameObject.activeSelf && walker.gameObject.activeSelf);
            Frames(20);
            Assert.False(noob.gameObject.activeSelf || walker.gameObject.activeSelf);
            // Spawning again returns the same pooled Transform, so the dead monster was despawned
            // rather than destroyed.
            Assert.Same(walker, SpawnManager.Instance.SpawnItemByPath(Monsters + "Monster01"));
            Assert.Same(noob, SpawnManager.Instance.SpawnItemByPath(Monsters + "Monster02"));
        }
        // A walking monster's logic with no obstacle attached dies too.
        new ML_Move().Injury(1);
        Assert.Equal(0, Player.ErrorCount);
    }

    [Fact]
    public void TriggerMonsterWalksOnlyOnceTheRunnerIsNearAndStandsAgainWhenReused()
    {
        Boot();
        Collider runner = Runner(new Vector3(-30, 0, 0));
        Transform monster = SpawnManager.Instance.SpawnItemByPath(Monsters + "Monster04", 1);
        // Each round resets the runner and the monster, so the second round checks that a reused
        // Monster04 stands still again until the runner comes near.
        for (int round = 0; round < 2; round++)
        {
            runner.transform.position = new Vector3(-30, 0, 0);
            monster.position = Vector3.zero;
            Frames(10);
            Assert.Equal(0f, monster.position.x);

            // At 30 units away the monster stands; at 12 units it starts walking toward negative
            // x.
            runner.transform.position = new Vector3(-12, 0, 0);
            Frames(10);
            Assert.True(monster.position.x < -0.3f);

            ObstacleBase obstacle = monster.GetComponent<ObstacleBase>();
            obstacle.BeAttack(1);
            obstacle.BeAttack(1);
            Assert.False(obstacle.pIsActive);
            Frames(40);
            // Recycle(true) returns the monster to the pool, so the next spawn yields the same
            // Transform.
            obstacle.Recycle(true);
            Assert.Same(monster, SpawnManager.Instance.SpawnItemByPath(Monsters + "Monster04"));
        }
    }

    [Fact]
    public void Monster3DAttacksOnceWhenTheRunnerComesWithinReachThenFalls()
    {
        Boot();
        Collider runner = Runner(new Vector3(-10, 0, 0));
        Transform monster = SpawnManager.Instance.SpawnItemByPath(Monsters + "Monster03");
        Frames(5);
        Assert.Equal(0, Count("\"Attack\""));

        // The runner stays within reach for five frames, yet only one Attack is logged, so the
        // monster attacks once rather than every frame.
        runner.transform.position = new Vector3(-2.5f, 0, 0);
        Frames(5);
        Assert.Equal(1, Count("\"Attack\""));

        // A single hit is enough to play HitDown and Dead, once each.
        monster.GetComponent<ObstacleBase>().BeAttack(1);
        Assert.Equal(1, Count("\"HitDown\""));
        Assert.Equal(1, Count("\"Dead\""));
    }

    [Theory]
    [InlineData("GroundStab", false)]
    [InlineData("SmokeStab", true)]
    [InlineData("FireInHole", false)]
    public void OneShotTrapFiresOnTheRunnersTouchAndAgainAfterRecycle(string trap, bool smoke)
    {
        Boot();
        Collider runner = Runner(Vector3.zero);
        for (int round = 0; round < 2; round++)
        {
            Transform obj = SpawnManager.Instance.SpawnItemByPath(Traps + trap, 1);
            // OnTriggerEnter is sent directly, so no physics step is needed.
            obj.SendMessage("OnTriggerEnter", runner);
            Assert.True(obj.GetComponent<Animation>().isPlaying);
            Assert.False(obj.Find("Collider").gameObject.activeSelf);
            Assert.Equal(smoke, ScreenEffectManager.Instance.pRoot.HasEffect(10001));

            // With the animation stopped, a second touch must not replay it. The hidden Collider
            // child comes back only after Recycle.
            obj.GetComponent<Animation>().Stop();
            obj.SendMessage("OnTriggerEnter", runner);
            Assert.False(obj.GetComponent<Animation>().isPlaying);

            obj.GetComponent<ObstacleBase>().Recycle(true);
            Assert.True(obj.Find("Collider").gameObject.activeSelf);
            Frames(100);
        }
        Assert.Equal(0, Player.ErrorCount);
    }

    [Theory]
    [InlineData("Missile")]
    [InlineData("RollStone")]
    [InlineData("RollWood")]
    public void TrackingTrapFollowsTheRunnerThenFires(string trap)
    {
        Boot();
        Collider runner = Runner(Vector3.zero);
        Transform obj = SpawnManager.Instance.SpawnItemByPath(Traps + trap);
        // The trap starts 5 units ahead of the runner in x and 3 units above it.
        obj.position = new Vector3(5, 3, 0);

        obj.SendMessage("OnTriggerEnter", runner);
        Assert.False(obj.Find("Collider").gameObject.activeSelf);
        // After the runner moves to x = 2, the trap reaches (7, 3, 0): it keeps its 5-unit lead in
        // x, and its y is unchanged.
        runner.transform.position = new Vector3(2, 0, 0);
        Frames(6);
        Assert.True(Vector3.Distance(new Vector3(7, 3, 0), obj.position) < 1e-3);

        runner.transform.position = new Vector3(4, 0, 0);
        // After 60 frames with the runner at x = 4, the trap is at (9, -2, 0): still 5 ahead in x,
        // having dropped from y = 3 to y = -2.
        Frames(60);
        Assert.True(Vector3.Distance(new Vector3(9, -2, 0), obj.position) < 1e-3);

        obj.SendMessage("OnTriggerEnter", runner);
        // Of the three traps, only RollStone plays its HitEffect particles on the second touch.
        Assert.Equal(trap == "RollStone" ? 1 : 0, Count("ParticleSystem.Play HitEffect"));
        Assert.Equal(0, Player.ErrorCount);
    }

    [Fact]
    public void KilledRollingTrapIsRecycledAndTracksAgainWhenReused()
    {
        Boot();
        Collider runner = Runner(Vector3.zero);
        Transform stone = SpawnManager.Instance.SpawnItemByPath(Traps + "RollStone", 1);
        stone.SendMessage("OnTriggerEnter", runner);
        // A killed stone is inactive after one frame; 60 more frames pass before it is spawned
        // again.
        stone.GetComponent<ObstacleBase>().BeAttack(1);
        Frames(1);
        Assert.False(stone.gameObject.activeSelf);
        Frames(60);

        Assert.Same(stone, SpawnManager.Instance.SpawnItemByPath(Traps + "RollStone"));
        Assert.True(stone.Find("Collider").gameObject.activeSelf);
        // After reuse the stone tracks again: with the runner moved to x = 3, six frames bring the
        // stone's x to 3.
        stone.SendMessage("OnTriggerEnter", runner);
        runner.transform.position = new Vector3(3, 0, 0);
        Frames(6);
        Assert.Equal(3f, stone.position.x, 3);
    }

    [Fact]
    public void MovingTrapSetsOffWhenTheRunnerIsWithinItsDistanceAndWoodenBoxIsATrigger()
    {
        Boot();
        Runner(Vector3.zero);
        var go = new GameObject("Oncoming");
        go.transform.position = new Vector3(0, 0, 80);
        OncomingTrap trap = go.AddComponent<OncomingTrap>();
        trap.mMoveSpeed = 10;
        // At z = 80 the trap stays put; moved to z = 50 it sets off, and 31 frames at mMoveSpeed
        // 10 carry it 10 units to z = 40.
        Frames(10);
        Assert.Equal(80f, go.transform.position.z);

        go.transform.position = new Vector3(0, 0, 50);
        Frames(31);
        Assert.Equal(40f, go.transform.position.z, 3);

        Transform box = SpawnManager.Instance.SpawnItemByPath(Traps + "WoodenBox");
        // Because the collider is a trigger, the runner enters the box instead of being blocked by
        // it.
        Assert.True(box.GetComponent<BoxCollider>().isTrigger);
    }
}
