/*
 * Tests SpawnManager's pools for each kind of object: a spawned Transform is active, despawning
 * deactivates it, and later spawns hand it out again. Kinds supplies a spawn and despawn pair for
 * each kind, and each pair runs as its own theory case. The other tests check that an item looked
 * up by config id and one looked up by name come from the same pool, that unknown ids and names
 * give null, and that PrefabsCollection makes copies by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnTests : EngineTest
{
    public static IEnumerable<object[]> Kinds()
    {
        // Each row holds a label for failure messages, a spawn delegate and the matching despawn;
        // items spawned by id and by path are both returned through DespawnItem.
        yield return new object[] { "item id", (Func<Transform>)(() => SpawnManager.Instance.SpawnItem("Item", 1)), (Action<Transform>)(t => SpawnManager.Instance.DespawnItem(t)) };
        yield return new object[] { "item path", (Func<Transform>)(() => SpawnManager.Instance.SpawnItemByPath("Prefabs/GameScene/Item/Trap/WoodenBox")), (Action<Transform>)(t => SpawnManager.Instance.DespawnItem(t)) };
        yield return new object[] { "scenery", (Func<Transform>)(() => SpawnManager.Instance.SpawnScenery("Background", 2)), (Action<Transform>)(t => SpawnManager.Instance.DespawnScenery(t)) };
        yield return new object[] { "road", (Func<Transform>)(() => SpawnManager.Instance.SpawnRoad("Road", 1)), (Action<Transform>)(t => SpawnManager.Instance.DespawnRoad(t)) };
        yield return new object[] { "effect", (Func<Transform>)(() => SpawnManager.Instance.SpawnEffect("UI_06")), (Action<Transform>)(t => SpawnManager.Instance.DespawnEffect(t)) };
    }

    [Theory]
    [MemberData(nameof(Kinds))]
    public void DespawnedObjectComesOutOfItsPoolAgain(string kind, Func<Transform> spawn, Action<Transform> despawn)
    {
        Boot();

        Transform first = spawn();
        // The kind label names the failing row.
        Assert.True(first != null, kind);
        Assert.True(first.gameObject.activeSelf);
        despawn(first);
        Assert.False(first.gameObject.activeSelf);
        // The pool hands out its idle copies in turn (up to 5 preloaded), the despawned one among them.
        Assert.Contains(first, Enumerable.Range(0, 5).Select(i => spawn()).ToList());
        Assert.True(first.gameObject.activeSelf);
        Assert.Equal(0, Player.ErrorCount);
    }

    [Fact]
    public void ItemByNameSharesThePoolOfItsConfigIdAndUnknownIdsGiveNothing()
    {
        Boot();

        Transform byId = SpawnManager.Instance.SpawnItem("Item", 1);
        Transform byName = SpawnManager.Instance.SpawnItem("Item", "Coin");
        // One pool of 5 copies serves both keys.
        Assert.NotSame(byId, byName);
        Assert.Equal(5, byId.parent.childCount);

        Assert.Null(SpawnManager.Instance.SpawnItem("Item", 99));
        Assert.Null(SpawnManager.Instance.SpawnScenery("Background", 99));
        Assert.Null(SpawnManager.Instance.SpawnRoad("Road", 99));
        Assert.Null(SpawnManager.Instance.SpawnEffect("NoSuchEffect"));
    }

    [Fact]
    public void PrefabsCollectionMakesANewCopyByNameAndSkipsEmptySlots()
    {
        var coin = new GameObject("Coin").transform;
        var road = new GameObject("Road01").transform;
        var collection = new GameObject("Collection").AddComponent<PrefabsCollection>();
        // The null slot ahead of Coin must be skipped during lookup.
        collection.itemPrefabs.Add(null);
        collection.itemPrefabs.Add(coin);
        collection.roadprefabs.Add(road);

        Transform copy = collection.getItemTransformByName("Coin");
        Assert.NotNull(copy);
        // The lookup returns a new copy, not the stored prefab.
        Assert.NotSame(coin, copy);
        Assert.NotNull(collection.getRoadTransformByName("Road01"));
        // The road lookup does not search item names.
        Assert.Null(collection.getRoadTransformByName("Coin"));
    }
}
