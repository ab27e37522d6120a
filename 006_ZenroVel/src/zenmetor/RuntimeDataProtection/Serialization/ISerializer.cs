/*
 * Writes an object to a stream and reads one back given its runtime type.
 */
using System.IO;

namespace Zenmetor.RuntimeDataProtection.Serialization
{
    public interface ISerializer
    {
        void Serialize(Stream stream, object obj);
        object Deserialize(Stream stream, System.Type type);
    }
}
