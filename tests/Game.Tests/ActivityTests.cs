using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// A test against the activity server stand-in, started for it on a free loopback port that the game reaches
/// through UNITY_HOSTS.
/// </summary>
public abstract class ActivityServerTest : EngineTest
{
    protected readonly ActivityServer.Server mServer = new ActivityServer.Server();
    private readonly string mHosts = Environment.GetEnvironmentVariable("UNITY_HOSTS");

    protected ActivityServerTest()
    {
        int port = mServer.Start(0);
        Environment.SetEnvironmentVariable("UNITY_HOSTS", "app.activity-server.example=127.0.0.1:" + port);
    }

    public override void Dispose()
    {
        Environment.SetEnvironmentVariable("UNITY_HOSTS", mHosts);
        mServer.Stop();
        base.Dispose();
    }
}

public class ActivityTests : ActivityServerTest
{
    /// <summary>
    /// Makes one call of the client and waits for what its callback answers.
    /// </summary>
    private static bool Answer(Action<Action<bool>> call)
    {
        bool? answer = null;
        call(flag => answer = flag);
        Assert.True(FramesUntil(() => answer != null));
        return answer.Value;
    }

    [Fact]
    public void ClientGetsStatesWeightsAwardsCodesClaimsAndComplaintsFromTheServer()
    {
        mServer.Data.Activities["SummerActivity"] = false;
        Boot();
        ActivityOnlineCtl online = ActivityOnlineCtl.Instance;
        PlayerData player = DataCenter.Instance.PlayerData;

        Assert.True(FramesUntil(() => player.ActivityIndexControl(4)));
        Assert.Equal(new[] { true, true, false, true }, new[] { 6, 2, 7, 4 }.Select(player.ActivityIndexControl));

        Assert.True(Answer(online.ZhuanPanProbabilityPowerState));
        Assert.Equal(mServer.Data.Probability, online.l_Probability);
        Assert.Equal(-1, online.i_UserEnabled);
        Assert.True(Answer(online.EggProbabilityPowerState));
        Assert.Equal(mServer.Data.Probability, online.l_Probability);

        Assert.True(Answer(cb => online.ZhuanPanAwardID(12, cb)));
        Assert.True(online.b_SaveSuccessful);
        Assert.True(Answer(cb => online.EggAwardID(3, cb)));
        Assert.True(Answer(cb => online.SummerAwardID(7, cb)));
        Assert.False(online.b_SaveSuccessful);

        online.ExchangeContextInfo("RUNNER100");
        Assert.True(Answer(online.ExchangeAction));
        Assert.Equal("1", online.s_status);
        Assert.Equal("20005,10|20015,2", online.s_code);

        online.ServerContextInfo("13800000000", "Li", "Road 1");
        Assert.True(Answer(cb => online.ServerAction(online.RoundZhuanPan, cb)));
        Assert.True(online.b_Successful);

        online.TouShuContextInfo("13800000000", "Li", "too slow");
        Assert.True(Answer(online.TouShuAction));
        mServer.Stop();
        Assert.False(Answer(online.TouShuAction));

        Assert.Equal(new[] { "ZhuanPan:12", "eggs:3" }, mServer.SavedAwards.Select(a => a["ActivityType"] + ":" + a["AwardID"]));
        Assert.Equal("860000000000001", mServer.SavedAwards[0]["IMEI"].ToString());
        Assert.Equal("local", mServer.Claims.Single()["channelid"].ToString());
        Assert.Equal("13800000000", mServer.Claims[0]["PhoneNum"].ToString());
        Assert.Equal("too slow", mServer.Complaints.Single()["content"].ToString());
        Assert.Equal(0, Player.ErrorCount);
    }

    [Theory]
    [InlineData("<html>busy</html>")]
    [InlineData("[1]")]
    public void AnAnswerThatIsNotAJsonObjectIsReadAsNoAnswer(string text)
    {
        mServer.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://" + Environment.GetEnvironmentVariable("UNITY_HOSTS").Split('=')[1] + "/");
        listener.Start();
        Task.Run(() =>
        {
            byte[] reply = Encoding.UTF8.GetBytes(text);
            try { while (true) { HttpListenerContext ctx = listener.GetContext(); ctx.Response.OutputStream.Write(reply, 0, reply.Length); ctx.Response.Close(); } }
            catch (Exception) { }
        });
        Boot();
        ActivityOnlineCtl online = ActivityOnlineCtl.Instance;

        Assert.True(Answer(online.CheckActivityState));
        Assert.False(DataCenter.Instance.PlayerData.ActivityIndexControl(2));
        online.ExchangeContextInfo("RUNNER100");
        Assert.True(Answer(online.ExchangeAction));
        Assert.Equal("0", online.s_status);
        listener.Close();
    }

    [Fact]
    public void OfflineEveryCallAnswersFalseAndSendsNothing()
    {
        Boot();
        Player.InternetReachability = NetworkReachability.NotReachable;
        ActivityOnlineCtl online = ActivityOnlineCtl.Instance;
        var answers = new List<bool>();

        online.CheckActivityState(answers.Add);
        online.ZhuanPanProbabilityPowerState(answers.Add);
        online.EggProbabilityPowerState(answers.Add);
        online.ZhuanPanAwardID(1, answers.Add);
        online.EggAwardID(1, answers.Add);
        online.SummerAwardID(1, answers.Add);
        online.ExchangeAction(answers.Add);
        online.ServerAction(online.GoldenEgg, answers.Add);
        online.TouShuAction(answers.Add);
        Frames(10);

        Assert.Equal(Enumerable.Repeat(false, 9), answers);
        Assert.Empty(mServer.SavedAwards.Concat(mServer.Claims).Concat(mServer.Complaints));
    }

    [Fact]
    public void EggCountdownCountsDownAndMarksTheActivityDoneOnce()
    {
        Boot();
        PlayerData player = DataCenter.Instance.PlayerData;
        int done = 0;

        player.EggTime = DateTime.Now.AddSeconds(-180);
        Frames(1);
        Assert.Equal("02:00", EggsCountdownTime.Instance.EggsShowTime(1));

        player.EggTime = DateTime.Now.AddSeconds(-300);
        Frames(1);
        Assert.Equal("", EggsCountdownTime.Instance.EggsShowTime(1, flag => done++));
        Assert.Equal("", EggsCountdownTime.Instance.EggsShowTime(1, flag => done++));
        Assert.Equal(1, done);
        Assert.Equal(1, PlayerData.Load().DL0ActivityInfoData[1]);

        Frames(1);
        Assert.Equal("10:00", EggsCountdownTime.Instance.EggsShowTime(2));
    }

    [Theory]
    [InlineData(6, false)]
    [InlineData(2, true)]
    public void NoCountdownOutsideTheFiveActivitiesOrWhenTheDayIsDone(int index, bool dayDone)
    {
        Boot();
        PlayerData player = DataCenter.Instance.PlayerData;
        foreach (int key in player.DL0ActivityInfoData.Keys.ToList())
            player.DL0ActivityInfoData[key] = dayDone ? 1 : 0;
        player.EggTime = DateTime.Now.AddHours(-1);
        Frames(1);

        Assert.Equal("", EggsCountdownTime.Instance.EggsShowTime(index, flag => Assert.Fail("no activity is due")));
        Assert.Equal(dayDone ? 5 : 0, player.DL0ActivityInfoData.Values.Sum());
    }
}
