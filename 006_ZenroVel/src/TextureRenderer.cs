/// <summary>
/// Renders album art into textures; the callers pick the size with RenderQuality.
/// </summary>
public class TextureRenderer
{
    public enum RenderQuality
    {
        HIGH_RES
    }
}
