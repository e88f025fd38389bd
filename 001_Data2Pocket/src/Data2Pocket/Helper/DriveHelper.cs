/*
 * Lists the machine's volumes through WMI by walking each physical disk to its partitions and then
 * to their logical disks, and returns one Drive per logical disk kept. Model, media type and
 * interface come from the physical disk, while letter, label, serial and file system come from the
 * logical disk. A Drive is marked external when it is removable, or when it is a local disk whose
 * media type says external or whose interface is USB.
 */
using System.Collections.Generic;
using System.Management;

using Data2Pocket.Model;

namespace Data2Pocket.Helper
{
    public class DriveHelper
    {
        public static List<Drive> GetDrives()
        {
            List<Drive> list = new List<Drive>();

            using (ManagementClass mc = new ManagementClass("Win32_Diskdrive"))
            {
                using (ManagementObjectCollection moc = mc.GetInstances())
                {
                    foreach (ManagementObject mo in moc)
                    {
                        // GetRelated follows WMI associations, so a disk with several partitions
                        // or volumes yields several Drive entries that share the same disk fields.
                        foreach (ManagementBaseObject mbo in mo.GetRelated("Win32_DiskPartition"))
                        {
                            foreach (ManagementBaseObject obj in ((ManagementObject)mbo).GetRelated("Win32_LogicalDisk"))
                            {
                                Drive drive = new Drive();
                                drive.DriveLetter = obj["DeviceID"]?.ToString();
                                drive.ModelName = mo["Model"]?.ToString();
                                drive.VolumeName = obj["VolumeName"]?.ToString();
                                drive.VolumeSerialNumber = obj["VolumeSerialNumber"]?.ToString();
                                drive.MediaType = mo["MediaType"]?.ToString();
                                drive.InterfaceType = mo["InterfaceType"]?.ToString();
                                drive.FileSystem = obj["FileSystem"]?.ToString();
                                string driveType = obj["DriveType"]?.ToString();

                                if (!string.IsNullOrEmpty(driveType))
                                {
                                    // The integer code maps onto the enum by position, so 2
                                    // becomes RemovableDisk and 3 becomes LocalDisk.
                                    drive.DriveType = (DriveType)System.Convert.ToInt32(driveType);
                                }

                                if (drive.DriveType == DriveType.RemovableDisk)
                                {
                                    drive.IsExternal = true;
                                }
                                else if (drive.DriveType == DriveType.LocalDisk)
                                {
                                    // ToLower makes the match case-insensitive, so a media type of
                                    // "External hard disk media" or an interface of "USB" marks a
                                    // fixed disk as external.
                                    if ((!string.IsNullOrEmpty(drive.MediaType) && drive.MediaType.ToLower().Contains("external")) ||
                                        (!string.IsNullOrEmpty(drive.InterfaceType) && drive.InterfaceType.ToLower().Contains("usb")))
                                    {
                                        drive.IsExternal = true;
                                    }
                                }
                                else
                                {
                                    // Other drive types are not added, and break also skips any
                                    // later volumes of the same partition.
                                    break;
                                }

                                list.Add(drive);
                            }
                        }
                    }
                }
            }

            return list;
        }
    }
}
