// Stand-in of Unity's WWW and WWWForm (not Unity's code): real HTTP through System.Net.Http on a
// background task (GET, or POST of a form / raw bytes); file:// URLs read the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        /// <summary>
        /// The encoding is ignored in this stub, whereas Unity encodes the field with it.
        /// </summary>
        public void AddField(string fieldName, string value, Encoding e) { AddField(fieldName, value); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        /// <summary>
        /// Binary data is sent as a base64 text field in the urlencoded body, and the file name and
        /// MIME type are dropped. Unity's form switches to multipart/form-data when binary data is
        /// added.
        /// </summary>
        public void AddBinaryData(string fieldName, byte[] contents) { AddField(fieldName, Convert.ToBase64String(contents ?? new byte[0])); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType = null) { AddBinaryData(fieldName, contents); }
        public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
        public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); } }
        /// <summary>The fields in order (for tests).</summary>
        public IReadOnlyList<KeyValuePair<string, string>> Fields { get { return fields; } }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        /// <summary>Timeout of every request.</summary>
        public static TimeSpan RequestTimeout { get { return client.Timeout; } }

        private volatile bool done;
        private byte[] result = new byte[0];
        private string err;
        private Dictionary<string, string> respHeaders = new Dictionary<string, string>();
        private readonly System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();
        private Texture2D tex;

        public string url { get; private set; }

        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            Task.Run(() => Fetch(url, postData, headers));
        }

        private async Task Fetch(string u, byte[] post, Dictionary<string, string> headers)
        {
            try
            {
                if (u != null && u.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    result = File.ReadAllBytes(new Uri(u).LocalPath);
                    return;
                }
                if (u != null && !u.Contains("://") && File.Exists(u)) { result = File.ReadAllBytes(u); return; }
                using (var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, u))
                {
                    if (post != null)
                    {
                        req.Content = new ByteArrayContent(post);
                        string ct = "application/x-www-form-urlencoded";
                        if (headers != null && headers.TryGetValue("Content-Type", out var h)) ct = h;
                        req.Content.Headers.TryAddWithoutValidation("Content-Type", ct);
                    }
                    if (headers != null)
                        foreach (var kv in headers) if (kv.Key != "Content-Type") req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                    using (var resp = await client.SendAsync(req, cts.Token).ConfigureAwait(false))
                    {
                        result = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        var hs = new Dictionary<string, string>();
                        foreach (var h in resp.Headers.Concat(resp.Content.Headers)) hs[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                        hs["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                        respHeaders = hs;
                        if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
            }
            catch (Exception e) { err = e.InnerException?.Message ?? e.Message; if (string.IsNullOrEmpty(err)) err = "request failed"; }
            finally { done = true; }
        }

        public override bool keepWaiting { get { return !done; } }
        public bool isDone { get { return done; } }
        public string error { get { return done ? err : null; } }
        public byte[] bytes { get { return done ? result : new byte[0]; } }
        public string text { get { return done ? Encoding.UTF8.GetString(result) : ""; } }
        public int bytesDownloaded { get { return done ? result.Length : 0; } }
        /// <summary>
        /// Progress jumps from 0 to 1 when the request ends, whereas Unity reports partial progress
        /// while the transfer runs.
        /// </summary>
        public float progress { get { return done ? 1f : 0f; } }
        public float uploadProgress { get { return done ? 1f : 0f; } }
        public Dictionary<string, string> responseHeaders { get { return respHeaders; } }
        /// <summary>A blank texture (sized from a PNG header when the body is one).</summary>
        public Texture2D texture { get { if (tex == null) { tex = new Texture2D(8, 8); if (done) tex.LoadImage(result); } return tex; } }
        public Texture2D textureNonReadable { get { return texture; } }
        /// <summary>
        /// Returns a one-sample clip named after the URL, whatever the body holds, and ignores
        /// threeD. Unity decodes the downloaded audio.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD = false) { return AudioClip.Create(url, 1, 1, 44100, false); }
        public void LoadImageIntoTexture(Texture2D t) { if (done) t.LoadImage(result); }
        public void Dispose() { if (!done) cts.Cancel(); }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*') sb.Append(c);
                else if (c == ' ') sb.Append('+');
                else sb.Append('%').Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
        public static string UnEscapeURL(string s) { return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' ')); }
        /// <summary>
        /// The encoding is ignored here, whereas Unity decodes with it.
        /// </summary>
        public static string UnEscapeURL(string s, Encoding e) { return UnEscapeURL(s); }
    }
}
