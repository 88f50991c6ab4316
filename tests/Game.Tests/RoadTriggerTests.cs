/*
 * Builds three trigger points on bare GameObjects, enters two of them with a null collider, and
 * checks the motion each one sets going. The path object moves along x toward its second child's
 * position, the platform drops, and two tilted roads turn back to level. A log line confirms the
 * platform was touched.
 */
using UnityEngine;
using Xunit;

public class RoadTriggerTests : EngineTest
{
    [Fact]
    public void TriggerPointsMoveTheirObjects()
    {
        var path = new GameObject("Path");
        new GameObject("P1").transform.SetParent(path.transform);
        var end = new GameObject("P2").transform;
        end.SetParent(path.transform);
        end.position = new Vector3(10, 0, 0);
        // This point is never entered; the path moves once the component is added.
        path.AddComponent<GoPathTriggerPoint>();

        var platform = new GameObject("Platform");
        platform.transform.localPosition = new Vector3(0, 2, 0);
        var fall = platform.AddComponent<PlatformTriggerPoint>();

        var roads = new[] { new GameObject("R0").transform, new GameObject("R1").transform };
        foreach (Transform road in roads)
            road.localRotation = Quaternion.Euler(0, 0, 30);
        var rise = new GameObject("Rise").AddComponent<PlatformRiseTriggerPoint>();
        rise.rotateRoads = roads;

        fall.TriggerPointEnter(null);
        rise.TriggerPointEnter(null);
        // At 36 frames the first road is already level while the second is still tilted, so the
        // roads turn one after the other.
        Frames(36);
        Assert.NotEqual(0f, path.transform.position.x);
        Assert.NotEqual(2f, platform.transform.localPosition.y);
        Assert.True(Quaternion.Angle(Quaternion.identity, roads[0].localRotation) < 0.1f);
        Assert.True(Quaternion.Angle(Quaternion.identity, roads[1].localRotation) > 10f);

        Frames(45);
        Assert.Equal(10f, path.transform.position.x, 3);
        // The platform ends 10 units below its starting y of 2.
        Assert.Equal(-8f, platform.transform.localPosition.y, 3);
        Assert.True(Quaternion.Angle(Quaternion.identity, roads[1].localRotation) < 0.1f);
        Assert.True(Logged("Touch Platform"));
    }
}
