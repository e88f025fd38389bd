using Data2Pocket.ViewModel.ViewModels;

namespace Data2Pocket.Model
{
    /// <summary>
    /// One file chosen for copying, together with its category and size, so totals and filters can
    /// work without reading the file again.
    /// </summary>
    public class FileInformation
    {
        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        /// <value>
        /// The type of the file.
        /// </value>
        public FileType FileType { get; set; }

        /// <summary>
        /// Gets or sets the size in byte.
        /// </summary>
        /// <value>
        /// The size in byte.
        /// </value>
        public long SizeInByte { get; set; }

        /// <summary>
        /// Full path of the source file; the constructor stores it exactly as given, with no
        /// checks.
        /// </summary>
        public string Path { get; set; }

        public FileInformation(string path, FileType type, long sizeInByte)
        {
            Path = path;
            FileType = type;
            SizeInByte = sizeInByte;
        }
    }
}
