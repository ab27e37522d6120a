namespace Ionic.Zlib
{
    /// <summary>
    /// Describes how to flush the current deflate operation.
    /// </summary>
    /// <remarks>
    /// The different FlushType values are useful when using a Deflate in a streaming application.
    /// </remarks>
    public enum FlushType
    {
        /// <summary>No flush at all.</summary>
        None,

        /// <summary>Closes the current block, but doesn't flush it to
        /// the output. Used internally only in hypothetical
        /// scenarios.  This was supposed to be removed by Zlib, but it is
        /// still in use in some edge cases.
        /// </summary>
        Partial,

        /// <summary>
        /// Use this during compression to specify that all data output so far
        /// is to be flushed, and the output is padded to a byte boundary, to
        /// enable the compressed stream to be inserted as a segment into an
        /// enveloping data stream.
        /// </summary>
        Sync,

        /// <summary>
        ///  Use this during compression to specify that all output is to be
        ///  flushed, as with FlushType.Sync, but also, the compression state is
        ///  reset so that decompression can restart from this point if previous
        ///  compressed data has been damaged or if random access is desired.
        /// </summary>
        Full,

        /// <summary> Signal the end of the deflation or inflation. </summary>
        Finish
    }
}
