/*
 * Reads and writes a fixed binary file header, and provides compression and 4-byte integer helpers
 * for file data. SFileHeader accepts two layouts on read, chosen by the four-character tag: a
 * compact one of five int32 fields, and a padded one that skips unused int32 slots. Write
 * substitutes the Unity tag when the header holds the padded-layout tag, so such a header is
 * written back in the compact field order. blCompression dispatches on ECompressionType to the
 * Ionic.Zlib zlib or gzip buffer helpers, and its gtBuffer overloads first copy out or read the
 * bytes to process. gtFileStream adds int32 read/write in BitConverter byte order.
 */
using pellaNo.Manager;
using System;
using System.IO;
using UnityEngine;

namespace pellaNo.IO
{
    public class SFileHeader
    {
        public SFileHeader()
        {
        }

        public void Write(gtBuffer buffer)
        {
            // Swapping the padded-layout tag for the Unity tag keeps the tag consistent with the
            // compact field order written below; any other tag is written unchanged.
            buffer.AppendValue(headerTag == gtFileManager.kBlFileHeaderTag ? gtFileManager.kBlUnityFileHeaderTag : headerTag);
            buffer.AppendValue(dataCode);
            buffer.AppendValue(version);
            buffer.AppendValue(fileSize);
            buffer.AppendValue(fileFlag);
            buffer.AppendValue(timestamp);
        }

        public void Write(BinaryWriter writer)
        {
            // Exactly four chars are written, so the tag needs at least four characters; the empty
            // default would throw at tag[0].
            string tag = headerTag == gtFileManager.kBlFileHeaderTag ? gtFileManager.kBlUnityFileHeaderTag : headerTag;
            writer.Write(tag[0]);
            writer.Write(tag[1]);
            writer.Write(tag[2]);
            writer.Write(tag[3]);

            writer.Write(dataCode);
            writer.Write(version);

            writer.Write(fileSize);
            writer.Write(fileFlag);

            writer.Write(timestamp);
        }

        public BlErrorCode Read(gtBuffer buffer)
        {
            // The tag alone selects the layout: the compact one is 4 + 5*4 = 24 bytes, the padded
            // one 4 + 9*4 + 4 = 44 bytes.
            headerTag = buffer.ReadString(4);

            if (headerTag == gtFileManager.kBlUnityFileHeaderTag)
            {
                dataCode = buffer.ReadInt32();
                version = buffer.ReadInt32();

                fileSize = buffer.ReadInt32();
                fileFlag = buffer.ReadInt32();

                timestamp = buffer.ReadInt32();
            }
            else if (headerTag == gtFileManager.kBlFileHeaderTag)
            {
                dataCode = buffer.ReadInt32();
                version = buffer.ReadInt32();

                // The padded layout has one unused int32 between version and fileSize, and four
                // more before timestamp.
                buffer.Increment(sizeof(int));
                fileSize = buffer.ReadInt32();
                fileFlag = buffer.ReadInt32();

                buffer.Increment(sizeof(int));
                buffer.Increment(sizeof(int));
                buffer.Increment(sizeof(int));
                buffer.Increment(sizeof(int));
                timestamp = buffer.ReadInt32();
            }
            else
            {
                // On an unknown tag, only headerTag has changed; the other fields keep their
                // earlier values.
                return BlErrorCode.kNotBlFile;
            }

            return BlErrorCode.kSuccess;
        }

        public BlErrorCode Read(BinaryReader reader)
        {
            // Near the end of the stream fewer than four chars may come back; the shorter string
            // then matches neither tag and yields kNotBlFile.
            headerTag = new string(reader.ReadChars(4));

            if (headerTag == gtFileManager.kBlUnityFileHeaderTag)
            {
                dataCode = reader.ReadInt32();
                version = reader.ReadInt32();

                fileSize = reader.ReadInt32();
                fileFlag = reader.ReadInt32();

                timestamp = reader.ReadInt32();
            }
            else if (headerTag == gtFileManager.kBlFileHeaderTag)
            {
                dataCode = reader.ReadInt32();
                version = reader.ReadInt32();

                reader.ReadInt32();
                fileSize = reader.ReadInt32();
                fileFlag = reader.ReadInt32();

                // The 16 bytes are the same four unused int32 slots that the gtBuffer overload
                // skips one at a time.
                reader.ReadBytes(16);
                timestamp = reader.ReadInt32();
            }
            else
            {
                return BlErrorCode.kNotBlFile;
            }

            return BlErrorCode.kSuccess;
        }

        public string headerTag = string.Empty;
        public int dataCode;
        public int version;
        public int fileSize;
        public int fileFlag;
        public int timestamp;

    }
    /// <summary>
    /// Each method maps ZLib to a zlib stream and GLib to a gzip stream; any other type returns
    /// null.
    /// </summary>
    public static class blCompression
    {
        public static byte[] Compress(byte[] data, ECompressionType compressType= ECompressionType.ZLib)
        {
            byte[] compressedBytes = null;

            if (compressType == ECompressionType.ZLib)
            {
                compressedBytes = Ionic.Zlib.ZlibStream.CompressBuffer(data);
            }
            else if (compressType == ECompressionType.GLib)
            {
                compressedBytes = Ionic.Zlib.GZipStream.CompressBuffer(data);
            }

            return compressedBytes;
        }

        public static byte[] Compress(gtBuffer buffer, ECompressionType compressType = ECompressionType.ZLib)
        {
            // Only the first buffer.Size bytes of Data are copied into an exact-length array, and
            // that array is what gets compressed.
            byte[] bytes = new byte[buffer.Size];
            gtBuffer.MemoryCopy(buffer.Data, 0, bytes, 0, buffer.Size);

            byte[] compressedBytes = null;

            if (compressType == ECompressionType.ZLib)
            {
                compressedBytes = Ionic.Zlib.ZlibStream.CompressBuffer(bytes);
            }
            else if (compressType == ECompressionType.GLib)
            {
                compressedBytes = Ionic.Zlib.GZipStream.CompressBuffer(bytes);
            }

            return compressedBytes;
        }

        /// <summary>
        /// The output length comes from the compressed stream itself, since the Ionic helper
        /// inflates the whole array.
        /// </summary>
        public static byte[] Uncompress(byte[] data, Int32 compressedSize, Int32 uncompressedSize, ECompressionType compressType= ECompressionType.ZLib)
        {
            byte[] compressedBytes = null;

            if (compressType == ECompressionType.ZLib)
            {
                compressedBytes = Ionic.Zlib.ZlibStream.UncompressBuffer(data);
            }
            else if (compressType == ECompressionType.GLib)
            {
                compressedBytes = Ionic.Zlib.GZipStream.UncompressBuffer(data);
            }

            return compressedBytes;
        }

        public static byte[] Uncompress(gtBuffer buffer, Int32 compressedSize, Int32 uncompressedSize, ECompressionType compressType= ECompressionType.ZLib)
        {
            // Reads compressedSize bytes from the buffer's current position, which advances the
            // buffer past the compressed block.
            return Uncompress(buffer.ReadBytes(compressedSize), compressedSize, uncompressedSize, compressType);
        }

        public static byte[] Uncompress(gtBuffer buffer, Int32 compressedSize, ECompressionType compressType = ECompressionType.ZLib)
        {
            // This block starts with an int32 uncompressed length that is counted in
            // compressedSize: for compressedSize 100, 4 prefix bytes are read here and the
            // remaining 96 are inflated.
            int uncompressedSize = buffer.ReadInt32();
            int lenWithoutHeader = compressedSize - sizeof(Int32);

            return Uncompress(buffer, lenWithoutHeader, uncompressedSize, compressType);
        }
    }

    /// <summary>
    /// A FileStream whose int32 helpers use BitConverter, so the byte order is the machine's own.
    /// </summary>
    public class gtFileStream : FileStream
    {
        public gtFileStream(string filePath, FileMode fileMode) : base(filePath, fileMode) { }
        public void WriteInt32(int integer)
        {
            byte[] b = BitConverter.GetBytes(integer);
            Write(b, 0, 4);
        }
        public int ReadBytesToInt32()
        {
            byte[] b = new byte[4];
            // If fewer than four bytes remain, the unread slots stay zero and the value is built
            // from what was read.
            Read(b, 0, 4);
            return BitConverter.ToInt32(b, 0);
        }
    }
}
