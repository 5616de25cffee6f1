// Stand-in for Unity's WWW and WWWForm: a real HTTP request through HttpClient (GET, or a form-encoded
// POST of the form's fields). When the environment variable GAME_SERVER_URL is set (e.g.
// http://127.0.0.1:PORT, the base URL that GameServer.Server.Start returns), it replaces the scheme, host
// and port of every URL, so the game's own server addresses reach this machine; unset, the URL is used as
// written. A WWW is yielded in a coroutine until the answer is in; a refused or failed request, or an HTTP
// status other than 2xx, or a URL with no scheme, sets error, as Unity does.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    public sealed class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task task;
        string textValue = string.Empty;
        string errorValue;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            task = Send(url, form);
        }

        public string url { get; }
        public bool isDone => task.IsCompleted;
        public string text => isDone ? textValue : string.Empty;
        public string error => isDone ? errorValue : null;
        public override bool keepWaiting => !isDone;

        /// <summary>The URL with its scheme, host and port replaced by GAME_SERVER_URL when that is set.</summary>
        internal static Uri Target(string url)
        {
            if (!url.Contains("://")) throw new UriFormatException("malformed URL: " + url); // no scheme: Unity refuses it too
            string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
            if (string.IsNullOrEmpty(server)) return new Uri(url);
            Uri to = new Uri(server);
            return new UriBuilder(new Uri(url)) { Scheme = to.Scheme, Host = to.Host, Port = to.Port }.Uri;
        }

        async Task Send(string url, WWWForm form)
        {
            try
            {
                Uri target = Target(url);
                using HttpResponseMessage response = form == null
                    ? await client.GetAsync(target).ConfigureAwait(false)
                    : await client.PostAsync(target, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
                textValue = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) errorValue = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                errorValue = e.Message;
            }
        }
    }
}
