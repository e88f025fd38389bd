/*
 * Drive kinds in the order of the Win32_LogicalDisk DriveType codes 0 to 6.
 */
namespace Data2Pocket.Model
{
    public enum DriveType
    {
        Unknown,
        NoRootDirectory,
        RemovableDisk,
        LocalDisk,
        NetworkDrive,
        CompactDisc,
        RAMDisk
    }
}
