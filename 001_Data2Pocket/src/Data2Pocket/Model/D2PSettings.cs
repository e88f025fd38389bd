using AbCommons.Helper;
using Data2Pocket.ViewModel.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Data2Pocket.Model
{
    /// <summary>
    /// Holds every user choice for the copy run and is written to and read back from a JSON file; a
    /// new instance starts with images enabled, the minimal size filter on and today as the
    /// selected date.
    /// </summary>
    public class D2PSettings
    {
        #region Properties

        /// <summary>
        /// Path For the Settings File
        /// </summary>
        public string SettingsPath { get; private set; }

        /// <summary>
        /// Gets or sets the image formats.
        /// </summary>
        /// <value>
        /// The image formats.
        /// </value>
        public Dictionary<string, bool> ImageFormats
        {
            // Returns the live dictionary, so toggling an entry here changes what Save writes
            // without reassigning the property.
            get { return _imageFormats; }
            set { _imageFormats = value; }
        }

        /// <summary>
        /// Gets or sets the audio formats.
        /// </summary>
        /// <value>
        /// The audio formats.
        /// </value>
        public Dictionary<string, bool> AudioFormats
        {
            get { return _audioFormats; }
            set { _audioFormats = value; }
        }

        /// <summary>
        /// Gets or sets the video formats.
        /// </summary>
        /// <value>
        /// The video formats.
        /// </value>
        public Dictionary<string, bool> VideoFormats
        {
            get { return _videoFormats; }
            set { _videoFormats = value; }
        }

        /// <summary>
        /// Gets or sets the document formats.
        /// </summary>
        /// <value>
        /// The document formats.
        /// </value>
        public Dictionary<string, bool> DocumentFormats
        {
            get { return _documentFormats; }
            set { _documentFormats = value; }
        }

        /// <summary>
        /// Gets or sets the source directories.
        /// </summary>
        /// <value>
        /// The source directories.
        /// </value>
        public List<string> SourceDirectories { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets the target directory.
        /// </summary>
        /// <value>
        /// The target directory.
        /// </value>
        public string TargetDirectory { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [copy images].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [copy images]; otherwise, <c>false</c>.
        /// </value>
        public bool CopyImages { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether [copy music].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [copy music]; otherwise, <c>false</c>.
        /// </value>
        public bool CopyMusic { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [copy video].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [copy video]; otherwise, <c>false</c>.
        /// </value>
        public bool CopyVideo { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [copy documents].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [copy documents]; otherwise, <c>false</c>.
        /// </value>
        public bool CopyDocuments { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is minimal file size activated.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is minimal file size activated; otherwise, <c>false</c>.
        /// </value>
        public bool IsMinimalFileSizeActivated { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether [is selected date activated].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is selected date activated]; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelectedDateActivated { get; set; }

        /// <summary>
        /// Slider position, not a byte count; the default 51 stays below the maximal default of 91
        /// so both limits can be active without excluding everything.
        /// </summary>
        public int MinimalFileSizeSliderValue { get; set; } = 51;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is maximal file size activated.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is maximal file size activated; otherwise, <c>false</c>.
        /// </value>
        public bool IsMaximalFileSizeActivated { get; set; }

        public int MaximalFileSizeSliderValue { get; set; } = 91;


        /// <summary>
        /// The enum's default member applies until the user picks a mode or a loaded file supplies
        /// one.
        /// </summary>
        public CopyMode CopyMode { get; set; }

        /// <summary>
        /// Gets or sets the selected date.
        /// </summary>
        /// <value>
        /// The selected date.
        /// </value>
        public DateTime SelectedDate { get; set; } = DateTime.Today;

        /// <summary>
        /// Decides how SelectedDate is compared against file dates; it has no effect while
        /// IsSelectedDateActivated is false.
        /// </summary>
        public DateMode DateMode { get; set; }

        #endregion Properties

        #region dic

        /// <summary>
        /// Keys are lowercase extensions without the leading dot; the value marks whether that
        /// extension is currently included. All start enabled.
        /// </summary>
        private Dictionary<string, bool> _imageFormats = new Dictionary<string, bool>()
        {
            { "bmp", true },
            { "dng", true },
            { "gif", true },
            { "jpeg", true },
            { "jpg", true},
            { "png", true },
            { "psd", true },
            { "raw", true },
            { "svg", true },
            { "tif", true },
            { "tiff", true },
        };

        private Dictionary<string, bool> _audioFormats = new Dictionary<string, bool>()
        {
            { "aac", true },
            { "alac", true },
            { "flac", true },
            { "m4a", true },
            { "mp3", true },
            { "ogg", true },
            { "wav", true },
            { "wma", true },
        };

        private Dictionary<string, bool> _videoFormats = new Dictionary<string, bool>()
        {
            { "3gp", true },
            { "asf", true },
            { "avi", true },
            { "flv", true },
            { "mkv", true },
            { "mov", true },
            { "mp4", true },
            { "mpeg", true },
            { "mpg", true },
            { "webm", true },
            { "wmv", true },
        };

        /// <summary>
        /// Also enabled by default, though CopyDocuments starts false, so none of these apply until
        /// documents are switched on.
        /// </summary>
        private Dictionary<string, bool> _documentFormats = new Dictionary<string, bool>()
        {
            { "txt", true },
            { "doc", true },
            { "docx", true },
            { "odt", true },
            { "rtf", true },
            { "pdf", true },
            { "htm", true },
            { "html", true },
            { "ppt", true },
            { "pptx", true },
            { "xls", true },
            { "xlsx", true },
            { "csv", true },
            { "ods", true },
            { "odp", true },
            { "epub", true },
            { "pages", true },
            { "key", true },
            { "numbers", true },
        };

        #endregion dic

        #region Methods

        /// <summary>
        /// Save the Settings to file
        /// </summary>
        public virtual void Save()
        {
            // The lock is static and shared with Load, so a save and a load in the same process
            // never touch the file at the same time, even across instances.
            lock (_lock)
            {
                // SettingsPath must be set first, either by the path constructor or by Load; an
                // instance made with the parameterless constructor has none.
                SerializationHelper.JsonSerializeToFile(this, SettingsPath);
            }
        }

        /// <summary>
        /// Static so that one lock guards the file for every instance as well as for the static
        /// Load.
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// Load the Settings from file
        /// </summary>
        /// <param name="filePath">Filename and Path</param>
        /// <returns>Program Configuration</returns>
        public static D2PSettings Load(string filePath)
        {
            lock (_lock)
            {
                // A missing file gives null rather than defaults; callers must handle null, for
                // example by creating new settings with the path constructor.
                if (File.Exists(filePath))
                {
                    D2PSettings result = SerializationHelper.JsonDeserializeFromFile<D2PSettings>(filePath);
                    // The path is assigned after deserializing because its setter is private and
                    // so is not filled from the JSON; this lets a later Save write back to the
                    // same file.
                    result.SettingsPath = filePath;

                    return result;
                }

                return null;
            }
        }

        #endregion Methods

        #region Konstruktor

        /// <summary>
        /// Used when deserializing; leaves SettingsPath null, so Save on such an instance has no
        /// file to write to until Load assigns one.
        /// </summary>
        public D2PSettings()
        {
        }

        public D2PSettings(string settingPath)
        {
            SettingsPath = settingPath;
        }

        #endregion Konstruktor
    }
}
