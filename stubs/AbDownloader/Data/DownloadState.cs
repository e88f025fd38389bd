// Stand-in for the maker's AbDownloader library (not served by any registry): the states of a download.
namespace AbDownloader.Data
{
    /// <summary>
    /// How a download stands or ended.
    /// </summary>
    public enum DownloadState
    {
        Stopped,
        Success,
        NotFound,
        Unavailable,
        Cancelled,
        ChecksumError
    }
}
