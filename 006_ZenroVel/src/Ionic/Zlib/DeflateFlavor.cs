/*
 * Internal choice among three deflate variants, Store 0, Fast 1 and Slow 2.
 */
namespace Ionic.Zlib
{
    internal enum DeflateFlavor
    {
        Store,
        Fast,
        Slow
    }
}
