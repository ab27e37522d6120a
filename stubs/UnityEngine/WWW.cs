// Stands in for the Unity engine's WWW: a real HTTP request (HttpClient) running in the background;
// yield it in a coroutine to wait until isDone. file:// URLs read the local file. Without post data
// it is a GET, with post data a POST; response header names are upper-cased as the
// engine gives them. LoadFromCacheOrDownload keeps what it downloads in Caching's folder. Host names
// go through the host table (Hosts).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Results pass from a background task into fields guarded by gate, and done is set only after
    /// them, so error, bytes and responseHeaders read as empty or null until the request ends.
    /// </summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient();

        readonly string requestUrl;
        readonly string cacheFile;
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

        public WWW(string url, byte[] postData) : this(url, postData, (Dictionary<string, string>)null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, null)
        {
        }

        // With a cache file: read from it when it exists, else download and keep the body in it.
        WWW(string url, byte[] postData, Dictionary<string, string> headers, string cacheFile)
        {
            requestUrl = url;
            this.cacheFile = cacheFile;
            if (cacheFile != null && File.Exists(cacheFile))
            {
                ReadFile(new Uri(cacheFile).AbsoluteUri);
                return;
            }
            if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                ReadFile(url);
                return;
            }
            string sendUrl = Hosts.Map(url);
            Task.Run(() => Send(sendUrl, postData, headers));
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
            if (error == null && cacheFile != null)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
                    File.WriteAllBytes(cacheFile, body);
                }
                catch (IOException)
                {
                }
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

        /// <summary>
        /// Jumps from 0 to 1 on completion, while Unity's WWW reports fractional download progress.
        /// </summary>
        public float progress { get { return done ? 1f : 0f; } }

        public string error
        {
            get { lock (gate) return done ? responseError : null; }
        }

        public byte[] bytes
        {
            get { lock (gate) return done ? responseBytes : new byte[0]; }
        }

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

        /// <summary>
        /// Builds one texture on the first read and returns it again after that; Unity's WWW
        /// allocates a new Texture2D on each read.
        /// </summary>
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

        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && done && responseError == null)
                    bundle = AssetBundle.LoadFromMemory(bytes);
                return bundle;
            }
        }

        public AudioClip GetAudioClip(bool threeD)
        {
            return GetAudioClip(threeD, false, AudioType.UNKNOWN);
        }

        /// <summary>
        /// threeD and stream are ignored here; Unity's WWW uses stream to start playback before the
        /// download ends.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
        {
            if (!done || error != null)
                return null;
            return AudioClip.FromFileBytes(Path.GetFileNameWithoutExtension(requestUrl), bytes, audioType);
        }

        // Kept by Caching under the temporary cache folder, one file per url and version.
        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url, null, null, Caching.FileFor(url, version.ToString()));
        }

        public static string EscapeURL(string s)
        {
            return EscapeURL(s, Encoding.UTF8);
        }

        // Form-style escaping: space becomes '+', other reserved bytes %xx (lower-case hex).
        static string EscapeURL(string s, Encoding e)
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

        public void Dispose()
        {
        }
    }
}
