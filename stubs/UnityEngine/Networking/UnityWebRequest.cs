// Stands in for the Unity engine's UnityWebRequest and download handlers (namespace
// UnityEngine.Experimental.Networking): real HTTP through HttpClient. Send starts the request and
// returns an AsyncOperation that a coroutine can yield on; it is done when the response (or the
// failure) has arrived. Host names go through the host table (Hosts).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Experimental.Networking
{
    public class UnityWebRequest : IDisposable
    {
        private const string kHttpVerbGET = "GET";

        private static readonly HttpClient client = new HttpClient();

        private string m_Url;
        private string m_Method;
        private DownloadHandler m_DownloadHandler;
        private volatile bool m_IsDone;
        private volatile string m_Error;
        private long m_ResponseCode;
        private bool m_Sent;

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler)
        {
            m_Url = url;
            m_Method = method;
            m_DownloadHandler = downloadHandler;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer());
        }

        public static UnityWebRequest GetAssetBundle(string uri, uint crc)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerAssetBundle(uri, crc));
        }

        public DownloadHandler downloadHandler
        {
            get { return m_DownloadHandler; }
            set { m_DownloadHandler = value; }
        }

        public bool isDone
        {
            get { return m_IsDone; }
        }

        // A failure to get any response (bad address, refused connection); an HTTP error status is
        // not one, it shows in responseCode.
        public bool isError
        {
            get { return m_Error != null; }
        }

        public string error
        {
            get { return m_Error; }
        }

        public long responseCode
        {
            get { return m_ResponseCode; }
        }

        public AsyncOperation Send()
        {
            if (m_Sent)
                throw new InvalidOperationException("UnityWebRequest has already been sent; its request cannot be sent again");
            m_Sent = true;
            Task running = Run();
            return new AsyncOperation(() => m_IsDone);
        }

        private async Task Run()
        {
            try
            {
                using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(m_Method), Hosts.Map(m_Url)))
                using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    m_ResponseCode = (long)response.StatusCode;
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (m_DownloadHandler != null)
                        m_DownloadHandler.ReceiveData(body);
                }
            }
            catch (Exception e)
            {
                m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            finally
            {
                m_IsDone = true;
            }
        }

        // The request keeps running to its end, but what it brings is dropped.
        public void Dispose()
        {
            m_DownloadHandler = null;
        }
    }

    public abstract class DownloadHandler
    {
        private byte[] m_Data;

        internal void ReceiveData(byte[] data)
        {
            m_Data = data;
        }

        public byte[] data
        {
            get { return GetData(); }
        }

        public string text
        {
            get { return GetText(); }
        }

        protected virtual byte[] GetData()
        {
            return m_Data;
        }

        protected virtual string GetText()
        {
            return m_Data == null ? null : System.Text.Encoding.UTF8.GetString(m_Data);
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    // The bundle is opened from the downloaded bytes by the engine's asset bundle loader the first
    // time it is asked for. The crc is kept but not checked: it is taken over the engine's own
    // bundle contents, which the stand-in's bundles do not have.
    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        private readonly string m_Url;
        private readonly uint m_Crc;
        private AssetBundle m_AssetBundle;

        public DownloadHandlerAssetBundle(string url, uint crc)
        {
            m_Url = url;
            m_Crc = crc;
        }

        public AssetBundle assetBundle
        {
            get
            {
                byte[] bytes = base.GetData();
                if (m_AssetBundle == null && bytes != null)
                    m_AssetBundle = AssetBundle.LoadFromMemory(bytes);
                return m_AssetBundle;
            }
        }

        // Raw bytes of an asset bundle are not handed out, as in the engine.
        protected override byte[] GetData()
        {
            throw new NotSupportedException("Raw data access is not supported for asset bundles");
        }

        protected override string GetText()
        {
            throw new NotSupportedException("String access is not supported for asset bundles");
        }

        public static AssetBundle GetContent(UnityWebRequest www)
        {
            DownloadHandlerAssetBundle handler = www.downloadHandler as DownloadHandlerAssetBundle;
            return handler == null ? null : handler.assetBundle;
        }
    }
}
