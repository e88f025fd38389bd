// Stand-in for the maker's AbDownloader library (not served by any registry): what to download and where to.
using System;
using System.IO;

namespace AbDownloader.Data
{
    /// <summary>
    /// The address of a download and the file it is written to.
    /// </summary>
    public class DownloadItemData
    {
        /// <summary>
        /// Gets the address to download.
        /// </summary>
        public Uri Uri { get; }

        /// <summary>
        /// Gets the folder the file is written to.
        /// </summary>
        public string FileDirectory { get; }

        /// <summary>
        /// Gets the name of the written file.
        /// </summary>
        public string FileName { get; }

        /// <summary>
        /// Gets a value indicating whether an existing file is replaced.
        /// </summary>
        public bool Overwrite { get; }

        /// <summary>
        /// Gets the path of the written file.
        /// </summary>
        public string FileDestination => Path.Combine(FileDirectory, FileName);

        public DownloadItemData(Uri uri, string fileDirectory, string fileName, bool overwrite)
        {
            Uri = uri;
            FileDirectory = fileDirectory;
            FileName = fileName;
            Overwrite = overwrite;
        }
    }
}
