// Stand-in for the Unity engine: WWW, a real HTTP request (POST with a form, else GET); the host 203.0.113.10 is sent to the setting GAME_SERVER instead.
using System;
using System.Net.Http;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        public const string FixedServer = "203.0.113.10";
        /// <summary>
        /// Requests fail after five seconds here; Unity's WWW sets no such limit.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        byte[] body;

        public string url { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }

        public WWW(string url) : this(url, null) { }

        // The request completes before the constructor returns; a coroutine that yields it goes on the next frame.
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            try
            {
                HttpResponseMessage response = form == null
                    ? client.GetAsync(Route(url)).GetAwaiter().GetResult()
                    : client.PostAsync(Route(url), new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
                body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
                body = new byte[0];
            }
            isDone = true;
        }

        static Uri Route(string url)
        {
            var b = new UriBuilder(url);
            if (b.Host == FixedServer)
            {
                string server = Environment.GetEnvironmentVariable("GAME_SERVER");
                if (string.IsNullOrEmpty(server)) throw new InvalidOperationException("GAME_SERVER is not set; the game's server is not reached.");
                string[] hostPort = server.Split(':');
                b.Host = hostPort[0];
                b.Port = hostPort.Length > 1 ? int.Parse(hostPort[1]) : 80;
            }
            return b.Uri;
        }

        public string text { get { return System.Text.Encoding.UTF8.GetString(body); } }
        public byte[] bytes { get { return body; } }
        /// <summary>
        /// Wraps the raw bytes undecoded, while Unity decodes the downloaded image into the
        /// texture.
        /// </summary>
        public Texture2D texture { get { return new Texture2D { bytes = body }; } }

        /// <summary>
        /// Does nothing here, while Unity's Dispose stops a download still running.
        /// </summary>
        public void Dispose() { }
    }
}
