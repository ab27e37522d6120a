/*
 * Four blend modes with implicit values 0 to 3; normal is the default.
 */
namespace Spine
{
    public enum BlendMode
    {
        normal, additive, multiply, screen
    }
}
