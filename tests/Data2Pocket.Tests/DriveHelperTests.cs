/*
 * Feeds DriveHelper a made-up WMI tree through the file named by D2P_WMI_FILE. It then checks
 * which volumes are listed, their order, and how each is flagged as external.
 */
using System;
using System.IO;
using System.Linq;
using Data2Pocket.Helper;
using Data2Pocket.Model;
using Xunit;

namespace Data2Pocket.Tests
{
    public class DriveHelperTests
    {
        /// <summary>
        /// Builds one Win32_DiskDrive object whose Win32_DiskPartition list holds one partition per
        /// volume, each with one Win32_LogicalDisk. Newtonsoft's parser accepts the single quotes.
        /// </summary>
        private static string Disk(string model, string mediaType, string interfaceType, params string[] volumes)
        {
            var partitions = volumes.Select(volume => "{'Win32_LogicalDisk': [" + volume + "]}");
            return $"{{'Model': '{model}', 'MediaType': '{mediaType}', 'InterfaceType': '{interfaceType}', 'Win32_DiskPartition': [{string.Join(",", partitions)}]}}";
        }

        private static string Volume(string letter, string name, int driveType)
        {
            // The serial is the volume name plus "-1", so Music gives Music-1.
            return $"{{'DeviceID': '{letter}', 'VolumeName': '{name}', 'VolumeSerialNumber': '{name}-1', 'FileSystem': 'NTFS', 'DriveType': {driveType}}}";
        }

        [Fact]
        public void VolumesOfDisksAreListedWithExternalFlag()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "{'Win32_DiskDrive': [" + string.Join(",",
                Disk("USB Disk", "Fixed hard disk media", "USB", Volume("E:", "Photos", 3), Volume("F:", "Music", 3)),
                Disk("Stick", "Removable Media", "USB", Volume("G:", "Stick", 2)),
                Disk("Internal SSD", "Fixed hard disk media", "SCSI", Volume("C:", "System", 3)),
                Disk("Dock", "External hard disk media", "SCSI", Volume("H:", "Backup", 3)),
                Disk("Optical", "Removable Media", "SCSI", Volume("D:", "Disc", 5))) + "]}");
            // The WMI classes read this variable on each GetInstances call, so it is set before
            // GetDrives. It is cleared right after, since the environment is shared by the whole
            // test process.
            Environment.SetEnvironmentVariable("D2P_WMI_FILE", file);

            var drives = DriveHelper.GetDrives();
            Environment.SetEnvironmentVariable("D2P_WMI_FILE", null);
            File.Delete(file);

            // Volumes come in disk-then-partition order, and the optical D: with drive type 5 is
            // expected to be absent. Only the SCSI fixed disk counts as internal; USB, removable
            // media and external media count as external.
            Assert.Equal(new[] { "E:", "F:", "G:", "C:", "H:" }, drives.Select(drive => drive.DriveLetter));
            Assert.Equal(new[] { true, true, true, false, true }, drives.Select(drive => drive.IsExternal));
            Assert.Equal(new[] { "Photos", "Music", "Stick", "System", "Backup" }, drives.Select(drive => drive.VolumeName));
            var music = drives[1];
            Assert.Equal("USB Disk", music.ModelName);
            Assert.Equal("Music-1", music.VolumeSerialNumber);
            Assert.Equal("Fixed hard disk media", music.MediaType);
            Assert.Equal("USB", music.InterfaceType);
            Assert.Equal("NTFS", music.FileSystem);
            Assert.Equal(Model.DriveType.LocalDisk, music.DriveType);
            Assert.Equal(Model.DriveType.RemovableDisk, drives[2].DriveType);
        }
    }
}
