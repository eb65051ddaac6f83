// Stand-in for UnityEngine.WWW and WWWForm: a synchronous HTTP GET/POST through HttpClient, done when constructed.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var f in fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        Texture2D _texture;

        public bool isDone { get; private set; }
        public string error { get; private set; }
        public string text { get; private set; } = "";
        public byte[] bytes { get; private set; } = new byte[0];
        public Texture2D texture { get { if (_texture == null) { _texture = new Texture2D(); _texture.LoadImage(bytes); } return _texture; } }

        public WWW(string url) { Send(url, null); }
        public WWW(string url, WWWForm form) { Send(url, form?.data ?? new byte[0]); }

        void Send(string u, byte[] post)
        {
            try
            {
                if (u.StartsWith("file://"))
                {
                    bytes = System.IO.File.ReadAllBytes(u.Substring(7));
                    text = Encoding.UTF8.GetString(bytes);
                    return;
                }
                var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, u);
                if (post != null)
                {
                    req.Content = new ByteArrayContent(post);
                    req.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                }
                using (var resp = client.Send(req))
                {
                    bytes = resp.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    text = Encoding.UTF8.GetString(bytes);
                    if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e) { error = e.Message; }
            finally { isDone = true; }
        }
    }
}
