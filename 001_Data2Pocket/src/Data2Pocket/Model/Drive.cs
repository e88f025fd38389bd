namespace Data2Pocket.Model
{
    /// <summary>
    /// Describes one drive that can serve as the copy target. All values are plain strings or flags
    /// filled in by whoever builds the instance; nothing here queries the system.
    /// </summary>
    public class Drive
    {
        /// <summary>
        /// Gets or sets the drive letter.
        /// </summary>
        /// <value>
        /// The drive letter.
        /// </value>
        public string DriveLetter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is external.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is external; otherwise, <c>false</c>.
        /// </value>
        public bool IsExternal { get; set; }

        /// <summary>
        /// Gets or sets the name of the model.
        /// </summary>
        /// <value>
        /// The name of the model.
        /// </value>
        public string ModelName { get; set; }


        /// <summary>
        /// Gets or sets the volume name.
        /// </summary>
        /// <value>
        /// The name of the volume.
        /// </value>
        public string VolumeName { get; set; }

        /// <summary>
        /// Gets or sets the volume serial number.
        /// </summary>
        /// <value>
        /// The volume serial number.
        /// </value>
        public string VolumeSerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the type of the drive.
        /// </summary>
        /// <value>
        /// The type of the drive.
        /// </value>
        public DriveType DriveType { get; set; }

        /// <summary>
        /// Gets or sets the type of the media.
        /// </summary>
        /// <value>
        /// The type of the media.
        /// </value>
        public string MediaType { get; set; }

        /// <summary>
        /// Gets or sets the type of the interface.
        /// </summary>
        /// <value>
        /// The type of the interface.
        /// </value>
        public string InterfaceType { get; set; }

        /// <summary>
        /// Gets or sets the file system.
        /// </summary>
        /// <value>
        /// The file system.
        /// </value>
        public string FileSystem { get; set; }

        #region Konstruktor

        /// <summary>
        /// Initializes a new instance of the <see cref="Drive"/> class.
        /// </summary>
        public Drive()
        {
        }

        /// <summary>
        /// Sets only the letter; every other property keeps its default until it is assigned
        /// separately.
        /// </summary>
        public Drive(string driveLetter)
        {
            DriveLetter = driveLetter;
        }

        #endregion Konstruktor
    }
}
