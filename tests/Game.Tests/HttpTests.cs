/*
 * Tests the game's HTTP request manager and its payload serialization against a local HttpListener
 * that the constructor starts on a free loopback port. Requests are created through
 * HttpRequestManager with a result callback that appends to a list. The Reply helper waits in real
 * time until the request's WWW is done, then runs one frame so the manager hands the result to the
 * callback. Dispose releases any held /slow requests before closing the listener. The last two
 * tests need no server: they check that payload classes round-trip through raw JSON, encrypted
 * JSON and bytes, and that malformed bytes give null and raise Player.ErrorCount.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class HttpTests : EngineTest
{
    private readonly HttpListener mListener = new HttpListener();
    /// <summary>
    /// Stays unset while a test runs, so each /slow handler blocks; Dispose sets it and those
    /// handlers then abort their responses.
    /// </summary>
    private readonly ManualResetEventSlim mRelease = new ManualResetEventSlim();
    private readonly string mUrl;

    /// <summary>
    /// A loopback server: /fail answers 500, /slow answers only when the test ends, others echo method, query and body.
    /// </summary>
    public HttpTests()
    {
        // Binding port 0 lets the OS pick a free port; the probe is stopped so the listener can
        // claim the same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        mUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        mListener.Prefixes.Add(mUrl);
        mListener.Start();
        Task.Run(() =>
        {
            while (true)
            {
                HttpListenerContext ctx;
                // GetContext throws once Dispose closes the listener, which ends this loop.
                try { ctx = mListener.GetContext(); }
                catch (Exception) { return; }
                if (ctx.Request.Url.AbsolutePath == "/slow")
                {
                    // Each /slow request waits on its own task, so the loop keeps serving other
                    // requests while this one hangs until Dispose.
                    Task.Run(() => { mRelease.Wait(); ctx.Response.Abort(); });
                    continue;
                }
                string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                // The reply joins the method, the query and the URL-decoded body with spaces; a
                // GET to echo?a=1&b=x with no body yields "GET ?a=1&b=x " with a trailing space.
                byte[] reply = Encoding.UTF8.GetBytes(ctx.Request.HttpMethod + " " + ctx.Request.Url.Query + " " + WebUtility.UrlDecode(body));
                ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/fail" ? 500 : 200;
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
        });
    }

    public override void Dispose()
    {
        // Released before closing, so pending /slow tasks finish instead of waiting forever.
        mRelease.Set();
        mListener.Close();
        base.Dispose();
    }

    /// <summary>
    /// Waits in real time for the reply of a request (frames run much faster than the clock), then runs the frame
    /// that hands it over.
    /// </summary>
    private static void Reply(uint id)
    {
        // Fails the test if the reply has not arrived within 5000 ms.
        Assert.True(SpinWait.SpinUntil(() => HttpRequestManager.Instance.GetRequest(id).pWWW.isDone, 5000));
        Frames(1);
    }

    [Fact]
    public void GetAndPostRequestsBringBackTheirResults()
    {
        Boot();
        HttpRequestManager http = HttpRequestManager.Instance;
        var results = new List<string>();
        HttpRequest.HttpRequestResult done = (type, request) => results.Add(type + " " + request.pResultText);

        uint get = http.CreateGetRequest(mUrl + "echo", new Dictionary<string, object> { { "a", 1 }, { "b", "x" } }, done, false);
        Reply(get);
        string payload = new HD_RequestRoulette { UserID = "u1", CostCoin = 10 }.ToJson();
        Reply(http.CreatePostRequest(mUrl + "echo", payload, null, done, false));

        Assert.Equal("Success GET ?a=1&b=x ", results[0]);
        // The POST body reaches the server as the form field JsonText, so the echo is POST, an
        // empty query, then JsonText=payload, hence the two spaces.
        Assert.Equal("Success POST  JsonText=" + payload, results[1]);
        // Everything after the first '=' is turned back into an object, showing that the encrypted
        // payload survives the round trip.
        Assert.Equal(10, HttpDataBase.ToObject<HD_RequestRoulette>(results[1].Substring(results[1].IndexOf('=') + 1)).CostCoin);
        Assert.True(http.GetRequest(get).pIsDone);
        http.RemoveRequest(get);
        Assert.Null(http.GetRequest(get));
    }

    [Fact]
    public void AFailedAndATimedOutRequestAreEachReportedOnce()
    {
        Boot();
        var results = new List<string>();
        HttpRequest.HttpRequestResult done = (type, request) => results.Add(type + " " + request.pErrorString);
        uint fail = HttpRequestManager.Instance.CreateGetRequest(mUrl + "fail", new Dictionary<string, object>(), done, false);
        HttpRequestManager.Instance.CreateGetRequest(mUrl + "slow", new Dictionary<string, object>(), done, false);

        Reply(fail);
        // Thirty frames after the 500 reply, the slow request has not yet timed out, so only the
        // failure has been reported.
        Frames(30);
        Assert.Equal(new[] { "Fail 500 Internal Server Error" }, results);
        // Twenty frames of 1 s each push the slow request past its timeout; it is reported as
        // TIME_OUT, and the earlier failure is not repeated.
        Frames(20, 1f);
        Assert.Equal(new[] { "Fail 500 Internal Server Error", "Fail TIME_OUT" }, results);
    }

    [Fact]
    public void PayloadsTravelAsRawAndAsEncryptedJson()
    {
        var ticket = new HD_ScratchTicket { GoldCnt = 5, ResultCode = 1, UserType = 2 };
        ticket.TickList.Add(3);
        string raw = ticket.ToRawJson();
        string sealedJson = ticket.ToJson();

        Assert.Contains("\"GoldCnt\":5", raw);
        // The sealed form is Base64, and its decoded bytes do not show the field name in clear.
        Assert.DoesNotContain("GoldCnt", Encoding.UTF8.GetString(Convert.FromBase64String(sealedJson)));
        Assert.Equal(raw, HttpDataBase.ToObject<HD_ScratchTicket>(sealedJson).ToRawJson());
        Assert.Equal(raw, HttpDataBase.ToObject<HD_ScratchTicket>(ticket.ToByteData()).ToRawJson());
        Assert.Equal(raw, HttpDataBase.RawJsonToObject<HD_ScratchTicket>(raw).ToRawJson());
        var center = new GameCenter_UserDataBase { phone = 4000000000, userid = "p1" };
        // A value above Int32.MaxValue survives the encrypted round trip.
        Assert.Equal(4000000000, HttpDataBase.ToObject<GameCenter_UserDataBase>(center.ToJson()).phone);
    }

    [Fact]
    public void BytesThatAreNotAnEncryptedPayloadGiveNullAndAnError()
    {
        // Valid Base64 whose bytes are not an encrypted payload.
        string truncated = Convert.ToBase64String(new byte[20]);

        Assert.Null(HttpDataBase.ToObject<HD_Roulette>(Encoding.UTF8.GetBytes("{\"GoldCnt\":5}")));
        Assert.Null(HttpDataBase.ToObject<HD_Roulette>(Encoding.UTF8.GetBytes(truncated)));
        // Each of the two rejected inputs adds one error.
        Assert.Equal(2, Player.ErrorCount);
    }
}
