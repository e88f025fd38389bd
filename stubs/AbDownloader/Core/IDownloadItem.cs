// Stand-in for the maker's AbDownloader library (not served by any registry): one download.
using System;
using AbDownloader.Data;

namespace AbDownloader.Core
{
    /// <summary>
    /// Handles the end of a download.
    /// </summary>
    public delegate void DownloadItemEventHandler(IDownloadItem sender, EventArgs args);

    /// <summary>
    /// One download with its state.
    /// </summary>
    public interface IDownloadItem
    {
        /// <summary>
        /// Gets what is downloaded and where to.
        /// </summary>
        DownloadItemData DownloadData { get; }

        /// <summary>
        /// Gets the state of the download.
        /// </summary>
        DownloadItemState State { get; }

        /// <summary>
        /// Raised when the download has ended, after State is set.
        /// </summary>
        event DownloadItemEventHandler Stopped;

        /// <summary>
        /// Starts the download on its own thread.
        /// </summary>
        void DownloadAsync();
    }
}
