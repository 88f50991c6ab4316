/*
 * Tests short-lived UI effects and their cleanup, then the render-texture manager. The first test
 * plays a one-shot and a looping particle effect and a bonus text popup under the canvas. It
 * checks that each goes away on its own schedule or on StopEffect, then checks the press
 * animations, a boss bar shake tween and the Gradient mesh modifier. The second test creates
 * render-texture camera pairs, attaches a RenderShadowBehaviour and destroys one pair.
 */
using UGUI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UiEffectTests : EngineTest
{
    [Fact]
    public void EffectsAndPopupsPlayUnderTheirParentAndGoWhenTheirTimeIsOver()
    {
        Boot();
        Transform parent = UIManager.Instance.GetCanvasTrans();
        EffectSometing once = MiscUIAnimationManager.Instance.PlayEffect(parent, "Prefabs/DLEffects/UI_10024", Vector3.one);
        EffectSometing loop = MiscUIAnimationManager.Instance.PlayEffect(parent, "Prefabs/DLEffects/UI_10024", Vector3.one, null, true);
        MiscUIAnimation.BounsFontShow(parent, 7, "Prefabs/DLEffects/UI_Bouns");
        Transform bouns = parent.Find("BounsOB");
        Assert.Equal("+7", bouns.Find("BounsChild/BounsTxt").GetComponent<Text>().text);
        Assert.NotNull(once.pSystem);
        // Effect ids are handed out in sequence, so the second effect gets the next id.
        Assert.Equal(once.EffectID + 1, loop.EffectID);

        // The popup is gone after 20 frames. The one-shot effect outlives it and ends by frame 50,
        // while the looping one lasts until StopEffect.
        Frames(20);
        Assert.True(bouns == null);
        Assert.True(once.pSystem != null);
        Frames(30);
        Assert.True(once.pSystem == null);
        Assert.True(loop.pSystem != null);
        MiscUIAnimationManager.Instance.StopEffect(loop.EffectID);
        Frames(1);
        Assert.True(loop.pSystem == null);

        // 按下反馈: the DOTween press (0.7 back to 1) and the ButtonScale pulse, and the boss bar shake
        var button = new GameObject("btn", typeof(RectTransform), typeof(ButtonScale));
        var other = new GameObject("other", typeof(RectTransform));
        MiscUIDOAnimation.BtnDownAnimation(other);
        Assert.Equal(0.7f, other.transform.localScale.x, 3);
        Frames(5);
        Assert.Equal(1f, other.transform.localScale.x, 3);
        ExecuteEvents.Execute(button, new PointerEventData(EventSystem.current), ExecuteEvents.pointerDownHandler);
        // ButtonScale shrinks the button to 0.9 on pointer down.
        Assert.Equal(0.9f, button.transform.localScale.x, 3);
        var bar = new GameObject("bar", typeof(RectTransform), typeof(PlayTween));
        UITweenPosition shake = bar.AddComponent<UITweenPosition>();
        shake.to = new Vector3(10, 0, 0);
        shake.enabled = false;
        // After BossHpShake and 15 frames, the bar sits at x = 5, half of the tween's target of
        // 10.
        new MiscUGUIAnimation().BossHpShake(bar);
        Frames(15);
        Assert.Equal(5f, bar.GetComponent<RectTransform>().anchoredPosition.x, 0);

        var mesh = new Mesh { vertices = new[] { new Vector3(0, 0, 0), new Vector3(0, 5, 0), new Vector3(0, 20, 0) } };
        new GameObject("label", typeof(RectTransform), typeof(Gradient)).GetComponent<Gradient>().ModifyMesh(mesh);
        // Vertex heights of 0, 5 and 20 over a span of 20 give red values 0, 63 and 255: 5/20 of
        // 255 is 63.75, stored as 63.
        Assert.Equal(new byte[] { 0, 63, 255 }, System.Array.ConvertAll(mesh.colors32, c => c.r));
    }

    [Fact]
    public void RenderTexturePairsDrawAndAreReleasedAndTheShadowDrawsAfterTheCamera()
    {
        Boot();
        RenderTexObj ui = RenderTextureManager.Instance.CreateRenderTexObjectForUI(256, 128);
        RenderTexObj plain = RenderTextureManager.Instance.CreateRenderTexObject(64, 64);
        Assert.Equal("RenderTextureRoot", ui.pCamera.transform.parent.name);
        // Each UI camera sits under the root at x equal to 10 times its id.
        Assert.Equal(new Vector3(ui.pId * 10, 0, 0), ui.pCamera.transform.localPosition);
        Assert.Equal(1 << 12, ui.pCullingMask);
        Assert.Same(ui.pRenderTexture, ui.pCamera.targetTexture);
        Assert.Equal("RenderTexture_" + ui.pId, ui.pRenderTexture.name);
        Assert.Null(plain.pCamera.transform.parent);

        var shadow = new RenderShadow();
        ui.pCamera.gameObject.AddComponent<RenderShadowBehaviour>().SetRenderShadow(shadow);
        Frames(1);
        // The shadow records the frame in which it drew, which after one frame is the current
        // frame.
        Assert.Equal(Time.frameCount, shadow.pRenderFrame);

        Camera camera = ui.pCamera;
        // Destroying by id removes that camera within a frame and releases its texture, and the
        // other pair is left in place.
        RenderTextureManager.Instance.DestroyRenderObj(ui.pId);
        Frames(1);
        Assert.True(camera == null);
        Assert.True(plain.pCamera != null);
        Assert.True(Logged("RenderTexture.Release RenderTexture_" + ui.pId));
    }
}
