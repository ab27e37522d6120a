using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Downloads the images of a group of list entries (feed and song icons, share previews). Each url
/// is fetched once; the texture is kept in memory and its bytes in a file under the temporary
/// cache, and every receiver that asked for it, and for no other url since, gets both while it is
/// still active. Pages drop the pending requests when they rebuild (ClearCurrentDownloads) and
/// everything when the book closes (Clear).
/// </summary>
public class ImageGroupDownloader : MonoBehaviour
{
    public interface IDownloadingTexture
    {
        bool IsObjectActive { get; }

        /// <summary>
        /// texture is null when the download failed.
        /// </summary>
        void OnTextureDownloaded(Texture2D texture, string tempCachedFilename);
    }

    private class CachedImage
    {
        public Texture2D texture;
        public string filename;
    }

    private static ImageGroupDownloader instance;

    private Dictionary<string, CachedImage> cache = new Dictionary<string, CachedImage>();
    private Dictionary<string, List<IDownloadingTexture>> waiting = new Dictionary<string, List<IDownloadingTexture>>();

    public static ImageGroupDownloader Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("ImageGroupDownloader");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<ImageGroupDownloader>();
            }
            return instance;
        }
    }

    private void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// A cached url answers at once; one already downloading only adds the receiver; an empty url
    /// answers with no texture. A receiver still waiting on an earlier url waits on it no more.
    /// </summary>
    public void RequestTexture(string url, IDownloadingTexture receiver)
    {
        if (receiver == null)
        {
            return;
        }

        foreach (List<IDownloadingTexture> pending in waiting.Values)
        {
            pending.Remove(receiver);
        }

        if (string.IsNullOrEmpty(url))
        {
            receiver.OnTextureDownloaded(null, null);
            return;
        }

        CachedImage cached;
        if (cache.TryGetValue(url, out cached))
        {
            receiver.OnTextureDownloaded(cached.texture, cached.filename);
            return;
        }

        List<IDownloadingTexture> receivers;
        if (waiting.TryGetValue(url, out receivers))
        {
            receivers.Add(receiver);
            return;
        }

        waiting[url] = new List<IDownloadingTexture> { receiver };
        StartCoroutine(Download(url));
    }

    /// <summary>
    /// Forgets who is waiting; downloads still running fill the cache but answer no one.
    /// </summary>
    public void ClearCurrentDownloads()
    {
        waiting.Clear();
    }

    /// <summary>
    /// Drops the waiting receivers, the cached textures and their files.
    /// </summary>
    public void Clear()
    {
        StopAllCoroutines();
        waiting.Clear();
        foreach (CachedImage cached in cache.Values)
        {
            if (cached.filename != null && File.Exists(cached.filename))
            {
                File.Delete(cached.filename);
            }
        }
        cache.Clear();
    }

    private IEnumerator Download(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        CachedImage result = null;
        if (string.IsNullOrEmpty(www.error) && www.bytes != null && www.bytes.Length > 0)
        {
            Texture2D texture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
            if (texture.LoadImage(www.bytes))
            {
                string folder = Path.Combine(Application.temporaryCachePath, "ImageGroupDownloader");
                Directory.CreateDirectory(folder);
                string filename = Path.Combine(folder, url.GetHashCode().ToString("x8") + ".png");
                File.WriteAllBytes(filename, www.bytes);

                result = new CachedImage();
                result.texture = texture;
                result.filename = filename;
                cache[url] = result;
            }
        }

        List<IDownloadingTexture> receivers;
        if (!waiting.TryGetValue(url, out receivers))
        {
            yield break;
        }
        waiting.Remove(url);

        foreach (IDownloadingTexture receiver in receivers)
        {
            if (receiver != null && receiver.IsObjectActive)
            {
                receiver.OnTextureDownloaded(result != null ? result.texture : null, result != null ? result.filename : null);
            }
        }
    }
}
