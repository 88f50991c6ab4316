/*
 * Drives every UI tween kind through the engine's frame loop and checks shared tweener behaviour.
 * It covers halfway and end values, disabling, a single finish callback, lookup by type, the Once,
 * Loop and PingPong styles, reverse play after a delay, and the easing methods. Begin builds each
 * kind on a fresh RectTransform object, adding whatever component the tween drives. It hands back
 * a reader for the animated value plus the expected start and end, so one theory covers all kinds.
 * The expectations fit 30 frames per second on a 1 s tween: 15 frames is halfway and 31 passes the
 * end.
 */
using System;
using UGUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTweenTests : EngineTest
{
    /// <summary>
    /// Every name here must match a case label in Begin, because any name that does not match falls
    /// through to the WidthHeight default.
    /// </summary>
    public static TheoryData<string> Kinds => new TheoryData<string> { "Alpha", "Color", "ColorFromTo", "FOV", "OrthoSize",
        "Fill", "Slider", "LayoutPreferredSize", "ShadowDistance", "NumberCounter", "Position", "PositionFromTo",
        "PositionLocal", "Rotation", "Rotation3D", "Scale", "ScaleFromTo", "SpeedMove", "WidthHeight" };

    // Each Begin form from its start value to its end value in 1 s; read gives the tweened value.
    private static UITweenerBase Begin(string kind, GameObject go, out Func<float> read, out float from, out float to)
    {
        // These defaults suit the anchored-position kinds, where x goes from 0 to 10, and each
        // case overrides only what differs.
        RectTransform rt = go.GetComponent<RectTransform>();
        from = 0; to = 10;
        read = () => rt.anchoredPosition3D.x;
        switch (kind)
        {
            case "Alpha": { Image img = go.AddComponent<Image>(); read = () => img.color.a; from = 1; to = 0;
                // Alpha and WidthHeight are started from a tween component passed in, while the
                // other kinds are started from the GameObject.
                return UITweenAlpha.Begin(go.AddComponent<UITweenAlpha>(), 1, 0); }
            case "Color": { Image img = go.AddComponent<Image>(); read = () => img.color.r; from = 1; to = 0;
                return UITweenColor.Begin(go, 1, Color.black); }
            // The from-to form starts at black, so red runs from 0 to 1 whatever colour the Image
            // began with.
            case "ColorFromTo": { Image img = go.AddComponent<Image>(); read = () => img.color.r; to = 1;
                return UITweenColor.Begin(go, 1, Color.black, Color.white); }
            // FOV and OrthoSize expect a new Camera to start at 60 and at 5.
            case "FOV": { Camera cam = go.AddComponent<Camera>(); read = () => cam.fieldOfView; from = 60; to = 80;
                return UITweenFOV.Begin(go, 1, 80); }
            case "OrthoSize": { Camera cam = go.AddComponent<Camera>(); read = () => cam.orthographicSize; from = 5;
                return UITweenOrthoSize.Begin(go, 1, 10); }
            case "Fill": { Image img = go.AddComponent<Image>(); read = () => img.fillAmount; from = 1; to = 0;
                return UITweenerFill.Begin(go, 1, 0); }
            case "Slider": { Slider s = go.AddComponent<Slider>(); read = () => s.value; to = 1;
                return UITweenerSlider.Begin(go, 1, 1); }
            case "LayoutPreferredSize": { LayoutElement le = go.AddComponent<LayoutElement>(); read = () => le.preferredWidth;
                // from is read from the component rather than fixed, so the midpoint check does
                // not depend on the default preferred width.
                from = le.preferredWidth; return UITweenLayoutPreferredSize.Begin(go, 1, new Vector2(10, 10)); }
            case "ShadowDistance": { Shadow sh = go.AddComponent<Shadow>(); read = () => sh.effectDistance.x; from = 1;
                return UITweenShadowDistance.Begin(go, 1, new Vector2(10, -1)); }
            // The counter writes numbers into the text, so parsing the text reads the tweened
            // value, and the text must start as a number.
            case "NumberCounter": { Text t = go.AddComponent<Text>(); t.text = "0"; read = () => float.Parse(t.text);
                return UITweenNumberCounter.Begin(go, 1, 10); }
            case "Position": return UITweenPosition.Begin(go, 1, new Vector3(10, 0, 0));
            case "PositionFromTo": from = 10; to = 20; return UITweenPosition.Begin(go, 1, new Vector3(10, 0, 0), new Vector3(20, 0, 0));
            // The true flag drives localPosition instead of the anchored position, hence the
            // different reader.
            case "PositionLocal": read = () => go.transform.localPosition.x; return UITweenPosition.Begin(go, 1, new Vector3(10, 0, 0), true);
            // Euler z is read back, and the 90 target stays below 360, so no angle wrapping
            // affects the comparison.
            case "Rotation": read = () => go.transform.localRotation.eulerAngles.z; to = 90; return UITweenRotation.Begin(go, 1, Quaternion.Euler(0, 0, 90));
            case "Rotation3D": read = () => go.transform.localRotation.eulerAngles.z; to = 90; return Tween3DRotation.Begin(go, 1, new Vector3(0, 0, 90));
            case "Scale": read = () => go.transform.localScale.x; from = 1; return UITweenScale.Begin(go, 1, Vector3.one * 10);
            case "ScaleFromTo": read = () => go.transform.localScale.x; return UITweenScale.Begin(go, 1, Vector3.zero, Vector3.one * 10);
            // SpeedMove takes a speed instead of a duration, and 10 units at speed 10 also lasts 1
            // s.
            case "SpeedMove": return UITweenSpeedMove.Begin(go, new Vector3(10, 0, 0), 10);
            // The default covers WidthHeight and reads sizeDelta width from its current value.
            default: read = () => rt.sizeDelta.x; from = rt.sizeDelta.x;
                return UITweenWidthHeight.Begin(go.AddComponent<UITweenWidthHeight>(), 1, new Vector2(10, 10));
        }
    }

    [Theory, MemberData(nameof(Kinds))]
    public void EveryTweenGoesHalfWayThenEndsStopsAndCallsBackOnce(string kind)
    {
        var go = new GameObject(kind, typeof(RectTransform));
        UITweenerBase tween = Begin(kind, go, out Func<float> read, out float from, out float to);
        int finished = 0;
        // Counting the callbacks lets the test prove the finish fires exactly once and not again
        // on later frames.
        tween.AddOnFinished(t => finished++);

        Frames(15);
        // At 15 frames the value must sit at the midpoint, for example 0.5 for Alpha going from 1
        // to 0.
        Assert.Equal((from + to) / 2, read(), 1);
        Assert.Equal(0, finished);
        // 31 frames in total pass the 1 s end, so the value must rest exactly on to and the
        // tweener must disable itself.
        Frames(16);
        Assert.Equal(to, read(), 2);
        Assert.False(tween.enabled);
        Assert.Equal(1, finished);
        // GetTween with index 0 must find this same component on the object by its type.
        Assert.Same(tween, UITweenerBase.GetTween(go.transform, tween.GetType(), 0));
    }

    /// <summary>
    /// 39 frames is 1.3 s. Once clamps at the end, giving 10 and stopping. Loop wraps to 0.3,
    /// giving 3. PingPong turns back to 0.7, giving 7. Both Loop and PingPong keep running.
    /// </summary>
    [Theory]
    [InlineData(UITweenerBase.Style.Once, 10f, false)]
    [InlineData(UITweenerBase.Style.Loop, 3f, true)]
    [InlineData(UITweenerBase.Style.PingPong, 7f, true)]
    public void StylesEndWrapOrTurnBackAtTheEnd(UITweenerBase.Style style, float x, bool running)
    {
        var go = new GameObject("w", typeof(RectTransform));
        UITweenPosition tween = UITweenPosition.Begin(go, 1, new Vector3(10, 0, 0));
        tween.style = style;
        Frames(39);
        Assert.Equal(x, go.GetComponent<RectTransform>().anchoredPosition.x, 1);
        Assert.Equal(running, tween.enabled);
    }

    [Fact]
    public void ReverseRunsBackToTheStartAfterTheDelay()
    {
        var go = new GameObject("w", typeof(RectTransform));
        UITweenPosition tween = UITweenPosition.Begin(go, 1, new Vector3(10, 0, 0));
        Frames(31);
        // The forward run has already finished at 10 when the delay and the reverse are set.
        tween.delay = 0.5f;
        tween.PlayReverse();
        // 14 frames stay inside the 0.5 s delay, so x holds at 10. 15 more frames reach halfway
        // back at 5. 16 more end at 0 and disable the tween.
        Frames(14);
        Assert.Equal(10, go.GetComponent<RectTransform>().anchoredPosition.x, 2);
        Frames(15);
        Assert.Equal(5, go.GetComponent<RectTransform>().anchoredPosition.x, 0);
        Frames(16);
        Assert.Equal(0, go.GetComponent<RectTransform>().anchoredPosition.x, 2);
        Assert.False(tween.enabled);
    }

    /// <summary>
    /// Linear passes the factor through unchanged. In these rows, EaseIn gives the same value as
    /// SineIn and EaseOut the same as SineOut at 0.25.
    /// </summary>
    [Theory]
    [InlineData(UITweenerBase.Method.Linear, 0.25f, 0.25f)]
    [InlineData(UITweenerBase.Method.EaseIn, 0.25f, 0.07612f)]
    [InlineData(UITweenerBase.Method.EaseOut, 0.25f, 0.38268f)]
    [InlineData(UITweenerBase.Method.EaseInOut, 0.25f, 0.090845f)]
    [InlineData(UITweenerBase.Method.BounceIn, 0.3636f, 0.99978f)]
    [InlineData(UITweenerBase.Method.BounceOut, 0.25f, 0.02734f)]
    [InlineData(UITweenerBase.Method.BackIn, 0.25f, -0.06414f)]
    [InlineData(UITweenerBase.Method.BackOut, 0.25f, 0.81741f)]
    [InlineData(UITweenerBase.Method.ElasticIn, 0.99f, 0.92155f)]
    [InlineData(UITweenerBase.Method.ElasticOut, 0.01f, 0.07845f)]
    [InlineData(UITweenerBase.Method.SineIn, 0.25f, 0.07612f)]
    [InlineData(UITweenerBase.Method.SineOut, 0.25f, 0.38268f)]
    public void EasingMethodsShapeTheFactor(UITweenerBase.Method method, float factor, float expected)
    {
        var go = new GameObject("w", typeof(RectTransform));
        UITweenPosition tween = UITweenPosition.Begin(go, 1, Vector3.zero, new Vector3(1, 0, 0));
        tween.method = method;
        // With withoutCurve set and a move from 0 to 1, x equals the eased factor directly.
        tween.withoutCurve = true;
        // Sampling directly applies one factor without running any frames.
        tween.Sample(factor, false);
        Assert.Equal(expected, go.GetComponent<RectTransform>().anchoredPosition.x, 3);
    }
}
