// Stand-in for the maker's AbDownloader library (not served by any registry): the state of one download.
namespace AbDownloader.Data
{
    /// <summary>
    /// Holds the state of one download.
    /// </summary>
    public class DownloadItemState
    {
        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public DownloadState State { get; set; }
    }
}
