using System.Linq;
using UnityEngine;
using Xunit;

public class BackgroundTests : EngineTest
{
    [Fact]
    public void BackgroundCopiesAreRecycledAheadOfTheCameraAndReleased()
    {
        Boot();
        Transform camera = new GameObject("MainCamera").AddComponent<Camera>().transform;
        var background = new GameBackgroundControl();
        background.CreateBackground("1");
        Transform[] copies = GameObject.s_all.Where(g => g.name == "Background:1").Select(g => g.transform).ToArray();
        Transform[] pieces = copies.SelectMany(c => Enumerable.Range(0, c.childCount).Select(c.GetChild)).ToArray();
        Assert.Equal(2, copies.Length);
        Assert.Equal(4, pieces.Length);

        // Group 1: a unit cube at 0 and a cube of 2 at 4, so one copy spans 5.5 from x = -0.5.
        for (float x = 0; x <= 40; x += 0.5f)
        {
            camera.position = new Vector3(x, 0, 1);
            background.LateUpdate(1f / 30);
            float[] xs = copies.Select(c => c.position.x).OrderBy(v => v).ToArray();
            Assert.Equal(5.5f, xs[1] - xs[0], 3);
            Assert.True(xs[1] + 5 > x, "no copy ahead of the camera at " + x);
            Assert.All(copies, c => Assert.Equal(16.4f, c.position.z, 3));
        }
        Assert.True(copies.Min(c => c.position.x) > 30);

        background.Release();
        Frames(1);
        Assert.All(copies, c => Assert.True(c == null));
        Assert.All(pieces, p => Assert.False(p.gameObject.activeSelf));
        Assert.Equal(0, Player.ErrorCount);
    }

    [Fact]
    public void EnvironmentLoadsItsBackdropAndFogUntilReleased()
    {
        Boot();
        EnvironmentManager.Instance.CreateEnvironment("Forest");
        BGAnimation drift = Object.FindObjectOfType<BGAnimation>();
        Assert.NotNull(drift);
        Assert.True(RenderSettings.fog);
        Assert.Equal(new Color(1f, 128f / 255f, 0f, 1f), RenderSettings.fogColor);

        // Children drift by moveDeltaPos a second and wrap past -9 by 20.48.
        drift.moveDeltaPos = new Vector3(-6, 0, 0);
        Transform cloud = drift.transform.GetChild(0);
        Frames(30);
        Assert.Equal(-6f, cloud.localPosition.x, 2);
        Frames(16);
        Assert.Equal(-9.2f + 20.48f, cloud.localPosition.x, 2);

        EnvironmentManager.Instance.ReleaseEnvironment();
        Frames(1);
        Assert.True(drift == null);
        Assert.False(RenderSettings.fog);
        EnvironmentManager.Instance.ReleaseEnvironment();
        Assert.Equal(0, Player.ErrorCount);
    }
}
