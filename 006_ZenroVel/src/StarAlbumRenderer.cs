// Stand-in for the album cover renderer (a renderer: it draws an album's background, texts,
// stickers and characters into a texture). It hands out a blank texture of the asked size at once,
// saves it as the album thumbnail when asked, and calls back, so the screens that show albums run.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class StarAlbumRenderer : MonoBehaviour
{
    private const int HighResSize = 512;

    public static StarAlbumRenderer Instance { get; private set; }

    private static string ThumbnailFolder
    {
        get { return Application.persistentDataPath + "/AlbumThumbnails"; }
    }

    public static bool Exists()
    {
        return Instance != null;
    }

    /// <summary>
    /// Removes every album thumbnail saved on the device.
    /// </summary>
    public static void DeleteAllAlbumThumbnails()
    {
        if (Directory.Exists(ThumbnailFolder))
        {
            Directory.Delete(ThumbnailFolder, true);
        }
    }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Drops queued render requests; the stand-in renders at once, so none are ever queued.
    /// </summary>
    public void Reset()
    {
    }

    /// <summary>
    /// Renders the album into target, saves it as thumbnailName when saveThumbnail is set, then
    /// calls onFinished.
    /// </summary>
    public void RenderAlbum(PlayerSave.AlbumSave album, RawImage target, TextureRenderer.RenderQuality quality, bool saveThumbnail, string thumbnailName, Action onFinished)
    {
        Texture2D texture = new Texture2D(HighResSize, HighResSize, TextureFormat.RGBA32, false);
        if (target != null)
        {
            target.texture = texture;
        }
        if (saveThumbnail && !string.IsNullOrEmpty(thumbnailName))
        {
            Directory.CreateDirectory(ThumbnailFolder);
            File.WriteAllBytes(ThumbnailFolder + "/" + thumbnailName + ".png", texture.EncodeToPNG());
        }
        if (onFinished != null)
        {
            onFinished();
        }
    }
}
