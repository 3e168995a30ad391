// Stands in for UnityEngine.WWW and WWWForm (real HTTP, only to this machine) and the UnityEngine.Networking namespace.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        internal HttpContent Content() { return new FormUrlEncodedContent(fields); }
    }

    /// <summary>An HTTP request that starts when made. The code's portal hosts are mapped to the portal stand-in;
    /// any other host than this machine is treated as offline and never contacted.</summary>
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<(byte[] bytes, string error)> request;
        Texture2D tex;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            string mapped = StandIn.Portal.Map(url);
            Uri uri;
            if (!Uri.TryCreate(mapped, UriKind.Absolute, out uri)) request = Task.FromResult<(byte[], string)>((new byte[0], "Malformed URL"));
            else if (uri.Host != "127.0.0.1" && uri.Host != "localhost") request = Task.FromResult<(byte[], string)>((new byte[0], "Cannot resolve destination host (offline)"));
            else request = Send(uri, form);
        }

        static async Task<(byte[], string)> Send(Uri uri, WWWForm form)
        {
            try
            {
                HttpResponseMessage r = form == null ? await client.GetAsync(uri) : await client.PostAsync(uri, form.Content());
                byte[] body = await r.Content.ReadAsByteArrayAsync();
                return (body, r.IsSuccessStatusCode ? null : (int)r.StatusCode + " " + r.ReasonPhrase);
            }
            catch (Exception e) { return (new byte[0], e.Message); }
        }

        public string url { get; private set; }
        /// <summary>Waits for the answer when asked, so that a run takes the same frames however fast this machine answers.</summary>
        public bool isDone { get { request.Wait(TimeSpan.FromSeconds(30)); return true; } }
        public override bool keepWaiting { get { return !isDone; } }
        /// <summary>Unity frees the request's native memory here; the stand-in holds none.</summary>
        public void Dispose() { }
        (byte[] bytes, string error) Result { get { request.Wait(TimeSpan.FromSeconds(30)); return request.IsCompleted ? request.Result : (new byte[0], "timed out"); } }
        public byte[] bytes { get { return Result.bytes; } }
        public string error { get { return Result.error; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        /// <summary>A texture of the downloaded image's size (nothing is drawn headless); an empty one when no image came.</summary>
        public Texture2D texture
        {
            get
            {
                if (tex == null) { tex = new Texture2D(8, 8) { name = url }; tex.LoadImage(bytes); }
                return tex;
            }
        }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>The namespace is imported by the login scene; nothing in it is called.</summary>
    internal static class NamespaceMarker { }
}
