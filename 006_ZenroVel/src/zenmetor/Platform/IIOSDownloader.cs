using System;

namespace Zenmetor.Platform
{
    /// <summary>
    /// The values are sequential states rather than bit masks, so compare them with equality.
    /// </summary>
    [Flags]
    public enum DownloadState
    {
        /// <summary>
        /// A value of -1 has every bit set.
        /// </summary>
        NotExist = -1,
        Running = 0,
        Suspended = 1,
        Canceling = 2,
        Completed = 3,
    }

    /// <summary>
    /// Represents native iOS Downloader object.
    /// Can work over HTTP.
    /// Downloads files in background thread without blocking current application threads.
    /// 
    /// Pausable downloader interface is implementated by <see cref= "Zenmetor.Platform.IIOSPausableDownloader"/>.
    /// </summary>
    public interface IIOSDownloader
    {
        // id - unique operation id
        uint DownloadFileToPath(string url, string path);

        /// <summary>
        /// Returns ids of all background active downloads
        /// </summary>
        uint[] GetAllActiveDownloadIdentifiers();

        /// <summary>
        /// Returns ids of all background active downloads for specified url/targetFilename pair 
        /// </summary>
        uint[] GetActiveDownloadIdentifiersFor(string url, string path);

        /// <summary>
        /// The returned bool reports whether the download was removed.
        /// </summary>
        bool RemoveDownload(uint id);

        /// <summary>
        /// Progress is a long, so file sizes over 2 GB do not overflow; compare it with
        /// GetDownloadSizeForFile.
        /// </summary>
        long GetDownloadProgressForFile(uint id);
        long GetDownloadSizeForFile(uint id);
        DownloadState GetDownloadStateForFile(uint id);
        /// <summary>
        /// Returns the HTTP status code for this download.
        /// </summary>
        int GetDownloadStatusCodeForFile(uint id);
        string GetDownloadErrorForFile(uint id);
        /// <summary>
        /// Reads one response header field by name.
        /// </summary>
        string GetDownloadHeaderFieldForFile(uint id, string fieldName);
        void CancelDownloadingFile(uint id);
    }

    /// <summary>
    /// Adds a call that fetches only the headers, for example to check a file before downloading
    /// it.
    /// </summary>
    public interface IIOSDownloaderWithCheck : IIOSDownloader
    {
        /// <summary>
        /// Returns an id in the same space as the ids from DownloadFileToPath.
        /// </summary>
        uint DownloadHeaders(string url);
    }

    public interface IIOSPausableDownloader : IIOSDownloader
    {
        /// <summary>
        /// Pause and resume are only available through this interface, not the base interface.
        /// </summary>
        void SuspendDownloadingFile(uint id);
        void ResumeDownloadingFile(uint id);
    }
}
