/*
 * Compression format choices: ZLib is 0 and GLib is 1.
 */
namespace pellaNo
{
namespace IO
{
public enum ECompressionType
{
    ZLib,
    GLib,
}
}
}
