// Stands in for the Unity engine's WWW: a real HTTP request (HttpClient) running in the background;
// yield it in a coroutine to wait until isDone. file:// URLs read the local file. Without post data
// it is a GET, with post data (or a WWWForm) a POST; response header names are upper-cased as the
// engine gives them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient();

        readonly string requestUrl;
        readonly object gate = new object();
        volatile bool done;
        byte[] responseBytes = new byte[0];
        string responseError;
        Dictionary<string, string> headers = new Dictionary<string, string>();
        AssetBundle bundle;
        Texture2D loadedTexture;

        public WWW(string url) : this(url, null, (Dictionary<string, string>)null)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
        {
        }

        public WWW(string url, byte[] postData) : this(url, postData, (Dictionary<string, string>)null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            requestUrl = url;
            if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                ReadFile(url);
                return;
            }
            Task.Run(() => Send(url, postData, headers));
        }

        void ReadFile(string url)
        {
            try
            {
                string path = Uri.UnescapeDataString(new Uri(url).LocalPath);
                responseBytes = File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                responseError = "Couldn't open file " + url + ": " + e.Message;
            }
            done = true;
        }

        async Task Send(string url, byte[] postData, Dictionary<string, string> requestHeaders)
        {
            byte[] body = new byte[0];
            string error = null;
            Dictionary<string, string> received = new Dictionary<string, string>();
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                string contentType = null;
                if (requestHeaders != null)
                {
                    foreach (KeyValuePair<string, string> h in requestHeaders)
                    {
                        if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                            contentType = h.Value;
                        else
                            request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                }
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
                }
                using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    received["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers)
                        received[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    foreach (KeyValuePair<string, IEnumerable<string>> h in response.Content.Headers)
                        received[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    if (!response.IsSuccessStatusCode)
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            lock (gate)
            {
                responseBytes = body;
                responseError = error;
                headers = received;
            }
            done = true;
        }

        public string url { get { return requestUrl; } }

        public bool isDone { get { return done; } }

        public float progress { get { return done ? 1f : 0f; } }

        public float uploadProgress { get { return done ? 1f : 0f; } }

        public int bytesDownloaded { get { return done ? responseBytes.Length : 0; } }

        public string error
        {
            get { lock (gate) return done ? responseError : null; }
        }

        public byte[] bytes
        {
            get { lock (gate) return done ? responseBytes : new byte[0]; }
        }

        public int size { get { return bytes.Length; } }

        public string text
        {
            get
            {
                byte[] b = bytes;
                if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF)
                    return Encoding.UTF8.GetString(b, 3, b.Length - 3);
                return Encoding.UTF8.GetString(b);
            }
        }

        public Dictionary<string, string> responseHeaders
        {
            get { lock (gate) return done ? headers : new Dictionary<string, string>(); }
        }

        public Texture2D texture
        {
            get
            {
                if (loadedTexture == null)
                {
                    loadedTexture = new Texture2D(2, 2);
                    loadedTexture.LoadImage(bytes);
                }
                return loadedTexture;
            }
        }

        public void LoadImageIntoTexture(Texture2D tex)
        {
            tex.LoadImage(bytes);
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && done && responseError == null)
                    bundle = AssetBundle.LoadFromMemory(bytes);
                return bundle;
            }
        }

        public AudioClip audioClip
        {
            get { return GetAudioClip(false); }
        }

        public AudioClip GetAudioClip(bool threeD)
        {
            return GetAudioClip(threeD, false, AudioType.UNKNOWN);
        }

        public AudioClip GetAudioClip(bool threeD, bool stream)
        {
            return GetAudioClip(threeD, stream, AudioType.UNKNOWN);
        }

        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            if (!done || error != null)
                return null;
            return AudioClip.FromFileBytes(Path.GetFileNameWithoutExtension(requestUrl), bytes, audioType);
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url);
        }

        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
        {
            return new WWW(url);
        }

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash)
        {
            return new WWW(url);
        }

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc)
        {
            return new WWW(url);
        }

        public static string EscapeURL(string s)
        {
            return EscapeURL(s, Encoding.UTF8);
        }

        // Form-style escaping: space becomes '+', other reserved bytes %xx (lower-case hex).
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null)
                return null;
            StringBuilder sb = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '*')
                    sb.Append(c);
                else if (c == ' ')
                    sb.Append('+');
                else
                    sb.Append('%').Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        public static string UnEscapeURL(string s)
        {
            return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        public void Dispose()
        {
        }
    }

    // Stands in for the Unity engine's WWWForm: url-encoded fields, or multipart when binary data is added.
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, byte[]>> fields = new List<KeyValuePair<string, byte[]>>();
        readonly List<string[]> fileInfo = new List<string[]>();
        bool multipart;
        const string boundary = "----UnityStandInFormBoundary";

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, byte[]>(fieldName, Encoding.UTF8.GetBytes(value ?? "")));
            fileInfo.Add(null);
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        public void AddBinaryData(string fieldName, byte[] contents)
        {
            AddBinaryData(fieldName, contents, null, null);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            multipart = true;
            fields.Add(new KeyValuePair<string, byte[]>(fieldName, contents));
            fileInfo.Add(new[] { fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream" });
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> h = new Dictionary<string, string>();
                h["Content-Type"] = multipart ? "multipart/form-data; boundary=\"" + boundary + "\"" : "application/x-www-form-urlencoded";
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                if (!multipart)
                {
                    for (int i = 0; i < fields.Count; i++)
                    {
                        string part = (i > 0 ? "&" : "") + WWW.EscapeURL(fields[i].Key) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(fields[i].Value));
                        byte[] b = Encoding.UTF8.GetBytes(part);
                        ms.Write(b, 0, b.Length);
                    }
                    return ms.ToArray();
                }
                for (int i = 0; i < fields.Count; i++)
                {
                    StringBuilder head = new StringBuilder();
                    head.Append("--").Append(boundary).Append("\r\n");
                    if (fileInfo[i] == null)
                        head.Append("Content-Disposition: form-data; name=\"").Append(fields[i].Key).Append("\"\r\nContent-Type: text/plain; charset=\"utf-8\"\r\n\r\n");
                    else
                        head.Append("Content-Disposition: form-data; name=\"").Append(fields[i].Key).Append("\"; filename=\"").Append(fileInfo[i][0])
                            .Append("\"\r\nContent-Type: ").Append(fileInfo[i][1]).Append("\r\n\r\n");
                    byte[] hb = Encoding.UTF8.GetBytes(head.ToString());
                    ms.Write(hb, 0, hb.Length);
                    ms.Write(fields[i].Value, 0, fields[i].Value.Length);
                    ms.Write(new byte[] { 13, 10 }, 0, 2);
                }
                byte[] end = Encoding.UTF8.GetBytes("--" + boundary + "--\r\n");
                ms.Write(end, 0, end.Length);
                return ms.ToArray();
            }
        }
    }
}
