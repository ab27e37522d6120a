/*
 * Three wrap modes valued 0 to 2; MirroredRepeat is the default value.
 */
namespace Spine
{
    public enum TextureWrap
    {
        MirroredRepeat,
        ClampToEdge,
        Repeat
    }
}
