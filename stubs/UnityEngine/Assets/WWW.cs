// Stand-in of Unity's WWW and WWWForm (not the real engine): real HTTP through one shared HttpClient, done in the background.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false });
        readonly CancellationTokenSource cts = new CancellationTokenSource();
        readonly Task task;
        string mError;
        byte[] mBytes = new byte[0];

        public WWW(string url) { task = Run(url, null, null); }
        public WWW(string url, WWWForm form) { task = Run(url, form == null ? null : new FormUrlEncodedContent(form.fields), null); }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            task = Run(url, postData == null ? null : new ByteArrayContent(postData), headers);
        }

        public bool isDone { get { return task.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error { get { return isDone ? mError : null; } }
        public byte[] bytes { get { return isDone ? mBytes : new byte[0]; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int bom = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, bom, b.Length - bom);
            }
        }

        public void Dispose() { if (!task.IsCompleted) cts.Cancel(); }

        Task Run(string url, HttpContent content, Dictionary<string, string> headers)
        {
            return Task.Run(async () =>
            {
                try
                {
                    Uri uri = new Uri(url);
                    HttpRequestMessage req = new HttpRequestMessage(content == null ? HttpMethod.Get : HttpMethod.Post, MapHost(uri));
                    req.Content = content;
                    if (headers != null)
                        foreach (KeyValuePair<string, string> h in headers)
                            if (content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                            {
                                content.Headers.Remove(h.Key);
                                content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                            }
                            else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    using (HttpResponseMessage resp = await client.SendAsync(req, cts.Token))
                    {
                        mBytes = await resp.Content.ReadAsByteArrayAsync(cts.Token);
                        int code = (int)resp.StatusCode;
                        if (code >= 400) mError = code + " " + resp.ReasonPhrase;
                    }
                }
                catch (Exception e) { mError = e.Message; }
            });
        }

        // UNITY_HOSTS=name=127.0.0.1,other=127.0.0.1:9500 : a mapped host is sent to that address (and port, if given).
        static Uri MapHost(Uri uri)
        {
            // UNITY_HOSTS is read again on every request, while Unity's WWW has no such remapping
            // and always connects to the host named in the URL.
            string map = Environment.GetEnvironmentVariable("UNITY_HOSTS");
            if (string.IsNullOrEmpty(map)) return uri;
            foreach (string pair in map.Split(',', ';'))
            {
                int eq = pair.IndexOf('=');
                if (eq <= 0 || !string.Equals(pair.Substring(0, eq).Trim(), uri.Host, StringComparison.OrdinalIgnoreCase)) continue;
                string[] address = pair.Substring(eq + 1).Trim().Split(':');
                var mapped = new UriBuilder(uri) { Host = address[0] };
                if (address.Length > 1) mapped.Port = int.Parse(address[1]);
                return mapped.Uri;
            }
            return uri;
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
    }
}
