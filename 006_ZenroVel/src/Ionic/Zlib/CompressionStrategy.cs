namespace Ionic.Zlib
{
    /// <summary>
    /// Describes options for how the compression algorithm is executed.
    /// </summary>
    public enum CompressionStrategy
    {
        /// <summary>
        /// The default strategy. This is suitable for general purpose compression.
        /// </summary>
        Default = 0,
        /// <summary>
        /// The <c>Filtered</c> strategy is intended to be used for compressing data with a large
        /// proportion of littlish values with a somewhat random distribution.  In this
        /// case, the compression algorithm is tuned to compress them better.  The
        /// effect of <c>Filtered</c> is to force more Huffman coding and less string
        /// matching; it is somewhat intermediate between <c>Default</c> and
        /// <c>HuffmanOnly</c>.
        /// </summary>
        Filtered = 1,
        /// <summary>
        /// Using <c>HuffmanOnly</c> will force the compressor to do Huffman encoding only, with no
        /// string matching.
        /// </summary>
        HuffmanOnly = 2,
    }
}
