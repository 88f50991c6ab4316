/*
 * Covers code that reaches the platform or native side. GameCommand's eight index and resource key
 * bytes must match its per-index key calls, VideoTool runs its callbacks after their delays, and
 * the ScriptingExample component swaps a new texture onto its renderer after its Start button is
 * pressed.
 */
using System;
using UnityEngine;
using Xunit;

public class DeviceTests : EngineTest
{
    [Fact]
    public void KeyBytesAreTheLowBytesOfTheNativeAnswers()
    {
        byte[] index = GameCommand.GetIndexNumber();
        byte[] res = GameCommand.GetResNumber();

        Assert.Equal(8, index.Length);
        Assert.Equal(8, res.Length);
        for (int i = 0; i < 8; i++)
        {
            // Each byte is the cast, and so the low byte, of the key call for the same index.
            Assert.Equal((byte)GameCommand.GetIndexKey(i), index[i]);
            Assert.Equal((byte)GameCommand.GetResKey(i), res[i]);
        }
        // Every call builds a new array.
        Assert.NotSame(index, GameCommand.GetIndexNumber());
    }

    [Fact]
    public void VideoCallbackRunsAfterItsDelay()
    {
        int calls = 0;
        object param = null;
        VideoTool.Instance.PlayVideo("intro.mp4", () => calls++, 0.5f);
        VideoTool.Instance.PlayVideo("outro.mp4", p => param = p, "done", 0.2f);
        VideoTool.Instance.PlayVideo("plain.mp4");

        // Three frames at 1/30 s come to 0.1 s, before both delays; twenty more bring about 0.77
        // s, past 0.5 and 0.2, and each callback has run once.
        Frames(3);
        Assert.Equal(0, calls);
        Frames(20);
        Assert.Equal(1, calls);
        Assert.Equal("done", param);
        Assert.True(Logged("PlayFullScreenMovie intro.mp4"));
        // A call with no callback still logs its play line.
        Assert.True(Logged("PlayFullScreenMovie plain.mp4"));
    }

    [Fact]
    public void TinyPngExampleShowsTheResultOnItsRenderer()
    {
        var go = new GameObject("Example");
        var renderer = go.AddComponent<MeshRenderer>();
        renderer.sharedMaterial = new Material();
        var example = go.AddComponent<ScriptingExample>();
        example.ApiKey = "key";
        Frames(2);

        int mainTex = Shader.PropertyToID("_MainTex");
        Player.PressButton("Start");
        // The texture arrives from background work that takes real time, so FramesUntil steps
        // frames until _MainTex is set.
        Assert.True(FramesUntil(() => renderer.material.m_tex.ContainsKey(mainTex)));

        var texture = renderer.material.m_tex[mainTex] as Texture2D;
        Assert.NotNull(texture);
        Assert.Equal(64, texture.width);
        Assert.Equal(32, texture.height);

        // Start again after the first compression has finished and cleaned up.
        Frames(2);
        Player.PressButton("Start");
        // A second press after the first has finished puts a different texture object on the
        // material.
        Assert.True(FramesUntil(() => renderer.material.m_tex[mainTex] != texture));
    }

    [Fact]
    public void TinyPngExampleDoesNothingWithoutAnApiKey()
    {
        var go = new GameObject("Example");
        var renderer = go.AddComponent<MeshRenderer>();
        renderer.sharedMaterial = new Material();
        go.AddComponent<ScriptingExample>();
        Frames(2);

        Player.PressButton("Start");
        // With a condition that never holds, this steps frames for 0.5 s of real time, and its
        // result is ignored.
        FramesUntil(() => false, 0.5f);

        Assert.Empty(renderer.material.m_tex);
    }
}
