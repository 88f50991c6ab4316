// Stand-in of the game's activity server (not the real server): answers the endpoints that the game's
// ActivityOnlineCtl posts to, on 127.0.0.1 only, from its own state and its data file ActivityServer.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace ActivityServer
{
    /// <summary>The data file: activity switches by ActivityType, the twelve roulette weights, award ids accepted by ActivityType, redeem codes and the props each gives ("propId,num|propId,num").</summary>
    public class ServerData
    {
        public Dictionary<string, bool> Activities { get; set; } = new Dictionary<string, bool>();
        public int UserEnabled { get; set; } = -1;
        public List<int> Probability { get; set; } = new List<int>();
        public Dictionary<string, List<int>> Awards { get; set; } = new Dictionary<string, List<int>>();
        public Dictionary<string, string> Codes { get; set; } = new Dictionary<string, string>();
    }

    public class Server
    {
        public const int DefaultPort = 9448;

        public ServerData Data;
        // What the server keeps: the request bodies of saved awards, prize claims and complaints.
        public readonly List<JsonObject> SavedAwards = new List<JsonObject>();
        public readonly List<JsonObject> Claims = new List<JsonObject>();
        public readonly List<JsonObject> Complaints = new List<JsonObject>();
        readonly HashSet<string> usedCodes = new HashSet<string>();
        HttpListener listener;

        public Server(string dataFile = null)
        {
            dataFile = dataFile ?? Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "ActivityServer.json");
            Data = JsonSerializer.Deserialize<ServerData>(File.ReadAllText(dataFile), new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip });
        }

        /// <summary>Listens on 127.0.0.1:port (0 = a free port) and returns the port.</summary>
        public int Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start(listener);
            return port;
        }

        public void Stop()
        {
            listener?.Close();
            listener = null;
        }

        void Serve(object state)
        {
            HttpListener l = (HttpListener)state;
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); }
                catch (Exception) { return; }
                // A request cut off by its client hanging up, or by Stop, is dropped.
                try { Answer(ctx); }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is IOException) { }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            JsonObject req;
            try { req = JsonNode.Parse(body) as JsonObject ?? new JsonObject(); }
            catch (JsonException) { req = new JsonObject(); }
            JsonObject answer;
            lock (this)
                answer = ctx.Request.Url.AbsolutePath == "/complain/index.php" ? Complain(req)
                    : ctx.Request.Url.AbsolutePath == "/act/award.php" ? Act(ctx.Request.QueryString["act"], req) : null;
            Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " " + body + " -> " + answer?.ToJsonString());
            byte[] reply = Encoding.UTF8.GetBytes(answer == null ? "not found" : answer.ToJsonString());
            ctx.Response.StatusCode = answer == null ? 404 : 200;
            ctx.Response.ContentType = "application/json";
            ctx.Response.OutputStream.Write(reply, 0, reply.Length);
            ctx.Response.Close();
        }

        JsonObject Act(string act, JsonObject req)
        {
            string type = Str(req, "ActivityType");
            string imei = Str(req, "IMEI");
            switch (act)
            {
                case "status":
                    bool on;
                    return new JsonObject { ["ActivityEnabled"] = Data.Activities.TryGetValue(type, out on) && on };
                case "click":
                case "eggsclick":
                    return new JsonObject { ["UserEnabled"] = Data.UserEnabled, ["Probability"] = new JsonArray(Data.Probability.Select(p => (JsonNode)p).ToArray()) };
                case "getAward":
                case "getEggsAward":
                    List<int> ids;
                    bool saved = (act == "getEggsAward") == (type == "eggs")
                        && Data.Awards.TryGetValue(type, out ids) && ids.Contains(Int(req, "AwardID"));
                    if (saved)
                        SavedAwards.Add(req);
                    return new JsonObject { ["SaveSuccessful"] = saved };
                case "exchange":
                    bool claimed = Str(req, "PhoneNum") != "";
                    if (claimed)
                        Claims.Add(req);
                    return new JsonObject { ["Successful"] = claimed, ["AwardPrize"] = Int(req, "AwardID").ToString(), ["isGoods"] = 1 };
                case "getCode":
                    string code = Str(req, "awardCode"), props;
                    bool valid = Data.Codes.TryGetValue(code, out props) && usedCodes.Add(imei + "|" + code);
                    return new JsonObject { ["status"] = valid ? "1" : "0", ["code"] = valid ? props : "" };
            }
            return null;
        }

        JsonObject Complain(JsonObject req)
        {
            Complaints.Add(req);
            return new JsonObject { ["status"] = "1" };
        }

        static string Str(JsonObject o, string key)
        {
            JsonNode n = o[key];
            return n == null ? "" : n.ToString();
        }

        static int Int(JsonObject o, string key)
        {
            int v;
            return int.TryParse(Str(o, key), out v) ? v : -1;
        }
    }
}
