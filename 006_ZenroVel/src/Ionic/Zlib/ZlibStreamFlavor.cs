namespace Ionic.Zlib
{
    /// <summary>
    /// An enum to specify the format of the compressed data: Raw, a zlib stream, or a gzip stream.
    /// </summary>
    internal enum ZlibStreamFlavor
    {
        /// <summary>A zlib compressed stream, as described in rfc1950.</summary>
        ZLIB = 1950,
        /// <summary>A raw Deflate compressed stream, as described in rfc1951.</summary>
        DEFLATE = 1951,
        /// <summary>A gzip compressed stream, as described in rfc1952.</summary>
        GZIP = 1952
    }
}
