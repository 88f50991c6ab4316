/*
 * Tests that PropManager passes each DLPropTotalInfo to every registered IProp. Here the
 * notifications come from the ScoreAnimPrefab popup's animation events or from direct
 * PropDetailItem calls. Listener records each notification it receives.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PropTests : EngineTest
{
    private class Listener : IProp
    {
        public List<DLPropTotalInfo> Got = new List<DLPropTotalInfo>();
        /// <summary>
        /// When set, the listener unregisters inside its own callback, which changes the manager's
        /// list during a broadcast.
        /// </summary>
        public bool LeaveOnNotify;

        public void PropDetailInfo(DLPropTotalInfo val)
        {
            Got.Add(val);
            if (LeaveOnNotify)
                PropManager.Instance.UnRegisterNotify(this);
        }
    }

    [Fact]
    public void ScorePopupShowsTheAddedScoreAndItsEndIsToldToEveryPropListener()
    {
        var go = new GameObject("ScoreAnim");
        go.AddComponent<Text>();
        var anim = go.AddComponent<Animation>();
        go.AddComponent<ScoreAnimPrefab>();
        var first = new Listener();
        var second = new Listener();
        PropManager.Instance.RegisterNotify(first);
        PropManager.Instance.RegisterNotify(second);
        GameData.Instance.AddingScore = 250;

        // Animation events are simulated with SendMessage, using the event method names.
        go.SendMessage("PlayScoreAnimStart");
        Assert.Equal("250", go.GetComponent<Text>().text);
        Assert.True(anim.isPlaying);
        go.SendMessage("PlayScoreAnimEnd");
        foreach (Listener listener in new[] { first, second })
        {
            Assert.Single(listener.Got);
            Assert.Equal(UseInScope.UIScope, listener.Got[0].mScope);
            Assert.Equal(DLGameInfo.UIScore, listener.Got[0].mInfoType);
        }

        go.SendMessage("DestroyScoreAnimPrefab");
        // Destroy takes effect at the end of the frame, so one frame must pass before go compares
        // equal to null.
        Frames(1);
        Assert.True(go == null);
    }

    [Fact]
    public void ListenerLeavingWhileNotifiedLetsTheRestHearThatRound()
    {
        var leaving = new Listener { LeaveOnNotify = true };
        var staying = new Listener();
        PropManager.Instance.RegisterNotify(leaving);
        PropManager.Instance.RegisterNotify(staying);
        var info = new DLPropTotalInfo(UseInScope.UIScope, DLGameInfo.UIScore, 1, 2, 3);

        // The leaving listener hears only the first broadcast, while the staying one hears both,
        // so a removal mid-broadcast skips no one that round.
        PropManager.Instance.PropDetailItem(info);
        PropManager.Instance.PropDetailItem(info);
        Assert.Single(leaving.Got);
        Assert.Equal(2, staying.Got.Count);
    }
}
