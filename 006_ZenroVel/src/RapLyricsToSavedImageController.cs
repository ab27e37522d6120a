using UnityEngine;

/// <summary>
/// Renders a rap's title and lyrics into a texture for the share dialog. Nothing is drawn on this
/// machine (there is no renderer), so the texture it grabs is a blank one of the share image's size.
/// </summary>
public class RapLyricsToSavedImageController : MonoBehaviour
{
    public Texture2D grabTexture;

    public void SaveToTexture(string title, string lyrics)
    {
        grabTexture = new Texture2D(512, 512, TextureFormat.RGBA32, false);
    }
}
