/*
 * Tests PlayerControlManager's gesture recognition from simulated mouse input, and the tap effect
 * shown on the canvas. Listener records each gesture the manager reports. In the drag test the
 * mouse is held for three frames, moving by the same step each frame, and released on the fourth
 * frame. The listener must then hold either exactly one gesture or none.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TouchInputTests : EngineTest
{
    private class Listener : IGesture
    {
        public List<EGestureType> Got = new List<EGestureType>();

        public void onDoGesture(EGestureType gesture)
        {
            Got.Add(gesture);
        }
    }

    [Theory]
    [InlineData(0, 100, EGestureType.Up)]
    [InlineData(0, -100, EGestureType.Down)]
    [InlineData(-100, 0, EGestureType.Left)]
    [InlineData(100, 0, EGestureType.Right)]
    [InlineData(10, 10, EGestureType.None)]
    public void DragGivesItsGestureOnceAndAShortTapNone(float dx, float dy, EGestureType expected)
    {
        Boot();
        var listener = new Listener();
        PlayerControlManager.Instance.SetControllable(true);
        PlayerControlManager.Instance.RegisterNotify(listener);
        var start = new Vector3(300, 600, 0);
        // Steps 0 to 2 hold the button and move by (dx, dy) each frame; step 3 releases at three
        // steps from the start. For example, (0, 100) ends 300 pixels up and gives Up, while (10,
        // 10) moves only 30 pixels each way and gives nothing.
        for (int step = 0; step <= 3; step++)
        {
            Player.SetMouse(step < 3, start + new Vector3(dx, dy, 0) * step);
            Frames(1);
        }
        PlayerControlManager.Instance.UnRegisterNotify(listener);

        Assert.Equal(expected == EGestureType.None ? new EGestureType[0] : new[] { expected }, listener.Got);
    }

    [Fact]
    public void TapInTheMainStateShowsTheTapEffectForHalfASecond()
    {
        Boot();
        Transform canvas = UIManager.Instance.pCanvase.transform;
        Player.SetMouse(true, new Vector3(200, 300, 0));
        Frames(1);
        Player.SetMouse(false, new Vector3(200, 300, 0));
        // The tap effect is the single canvas child whose name starts with UI_06.
        RectTransform effect = Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild)
            .OfType<RectTransform>().Single(t => t.name.StartsWith("UI_06"));
        Vector2 expected;
        // The tap point converted to the canvas's local space through the UI camera.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas as RectTransform, new Vector2(200, 300), UIManager.Instance.pUICamera, out expected);
        Assert.Equal(expected, effect.anchoredPosition);

        // The effect is still shown after 10 frames and gone after 20.
        Frames(10);
        Assert.True(effect.gameObject.activeSelf);
        Frames(10);
        Assert.False(effect.gameObject.activeSelf);
        Assert.Equal(0, Player.ErrorCount);
    }
}
