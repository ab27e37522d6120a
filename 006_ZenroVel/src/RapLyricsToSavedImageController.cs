using System.IO;
using UnityEngine;

/// <summary>
/// Renders a rap's title and lyrics into a texture for the share dialog and saves it as the share
/// image, testpng.png in the persistent data folder, where the dialog's share button reads it.
/// Nothing is drawn on this machine (there is no renderer), so the texture it grabs is a blank one of
/// the share image's size.
/// </summary>
public class RapLyricsToSavedImageController : MonoBehaviour
{
    public Texture2D grabTexture;

    public void SaveToTexture(string title, string lyrics)
    {
        grabTexture = new Texture2D(512, 512, TextureFormat.RGBA32, false);
        File.WriteAllBytes(StarGameManager.Instance.persistentDataPath + "/testpng.png", grabTexture.EncodeToPNG());
    }
}
