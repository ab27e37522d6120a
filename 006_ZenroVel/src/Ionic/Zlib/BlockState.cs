namespace Ionic.Zlib
{
    /// <summary>
    /// Deflate block states; the inline comments give what each one means.
    /// </summary>
    internal enum BlockState
    {
        NeedMore,      // block not completed, need more input or more output
        BlockDone,     // block flush performed
        FinishStarted, // finish started, need only more output at next deflate
        FinishDone,    // finish done, accept no more input or output
    }
}
