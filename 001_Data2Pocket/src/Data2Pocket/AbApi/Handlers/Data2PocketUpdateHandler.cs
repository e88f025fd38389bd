/*
 * Downloads an update package named in the event data, and when it is a zip, unpacks it and
 * announces the update. Prepare reads the url, version and app name into fields, accepts only
 * absolute http or https urls and deletes a leftover setup file. Validate and ExecuteInternal rely
 * on those fields. ExecuteInternal resumes or creates a download tracked in an XML state file and
 * starts it without waiting. The Stopped handler logs the outcome; on success it removes the state
 * file, extracts and verifies a zip, and shows the update message only if unpacking reports
 * success.
 */
using System;
using System.IO;
using System.IO.Compression;
using AbApi.Models;
using AbCommons.Helper;
using AbDownloader.Core;
using AbDownloader.Data;

namespace Data2Pocket.AbApi.Handlers
{
    public class Data2PocketUpdateHandler : AbApiEventHandler
    {
        private IDownloadItem _downloadItem;
        private Uri _uri;
        /// <summary>
        /// The last segment of the url path, used to name the XML state file; it is null after a
        /// failed Prepare.
        /// </summary>
        private string _stateFileName;
        private string _appName;
        private string _downloadDirectory;
        private string _version;

        public override void Prepare()
        {
            var eventData = Data.Data;
            var url = (string)eventData["url"];
            _version = (string)eventData["version"];
            _appName = Data.AppName;
            // The download folder is a "Download" directory one level above the application path.
            _downloadDirectory = Path.Combine(ApplicationPathHelper.GetApplicationPath(), @"..\Download");

            if (Uri.TryCreate(url, UriKind.Absolute, out _uri) && (_uri.Scheme == Uri.UriSchemeHttp || _uri.Scheme == Uri.UriSchemeHttps))
            {
                try
                {
                    _stateFileName = Path.GetFileName(_uri.LocalPath);

                    Logger?.Info("Preparing update. Version: " + _version + ", Filename: " + _stateFileName);

                    if (!string.IsNullOrWhiteSpace(_stateFileName))
                    {
                        // The download target is always "setup" plus the url's extension, e.g.
                        // "setup.zip", whatever the url's file name is.
                        var filePath = Path.Combine(_downloadDirectory, "setup" + Path.GetExtension(_stateFileName));
                        if (File.Exists(filePath))
                        {
                            Logger?.Info($"To be downloaded file \"{Path.GetFileName(filePath)}\" already exists. Deleting file now");
                            File.Delete(filePath);
                        }
                    }
                }
                catch (ArgumentException ex)
                {
                    // Clearing _uri makes Validate fail, so no download starts after an
                    // ArgumentException.
                    _uri = null;
                    _stateFileName = null;
                    Logger?.Error("Error while preparing download for automatic update.", ex);
                }
            }
            else
            {
                _uri = null;
            }
        }

        public override bool Validate()
        {
            // _stateFileName is not checked here, although ExecuteInternal combines it into a
            // path.
            return _uri != null && !string.IsNullOrWhiteSpace(_appName) && !string.IsNullOrWhiteSpace(_downloadDirectory);
        }

        public override void ExecuteInternal()
        {
            // For example, "pkg_2.zip" gives the state file "pkg_2.zip.xml" in the download
            // directory.
            var downloadStateFile = Path.Combine(_downloadDirectory, _stateFileName + ".xml");
            _downloadItem = File.Exists(downloadStateFile) ? DownloadStateSerializer.Deserialize(downloadStateFile) : new DownloadItem(new DownloadItemData(_uri, _downloadDirectory, "setup" + Path.GetExtension(_uri.LocalPath), true));

            // The state is written at once, so the file exists while the download runs; a later
            // run will find it and resume that item.
            DownloadStateSerializer.Serialize(_downloadItem, downloadStateFile);

            // The outcome is known only here, because DownloadAsync returns before the download
            // ends; each stop state is logged.
            _downloadItem.Stopped += delegate(IDownloadItem sender, EventArgs args)
            {
                switch (sender.State.State)
                {
                    case DownloadState.Cancelled:
                        Logger?.Error("Error while downloading an update. File: " + sender.DownloadData?.FileName);
                        break;
                    case DownloadState.NotFound:
                        Logger?.Error("Could not find the update to be downloaded. File: " + sender.DownloadData?.FileName);
                        break;
                    case DownloadState.Stopped:
                        Logger?.Info("Update download has been stopped. File: " + sender.DownloadData?.FileName);
                        break;
                    case DownloadState.Success:
                        // delete state file
                        File.Delete(downloadStateFile);

                        // Non-zip downloads count as unpacked, so they always reach the update
                        // message.
                        if (UnzipFile(sender.DownloadData))
                        {
                            AbDefault.Helper.UpdateMessageHelper.ShowUpdateAvailable(_appName, null, Logger);
                        }

                        Logger?.Info("Successfully downloaded file for " + _appName + " " + _version + ". File: " + sender.DownloadData?.FileName);
                        break;
                    case DownloadState.Unavailable:
                        Logger?.Error("Download URL is not reachable. File: " + sender.DownloadData?.FileName);
                        break;
                    case DownloadState.ChecksumError:
                        Logger?.Error("Checksum of downloaded file is not correct. File: " + sender.DownloadData?.FileName);
                        break;
                    default:
                        // Any state not listed throws from inside the event handler.
                        throw new ArgumentOutOfRangeException();
                }
            };

            _downloadItem.DownloadAsync();
        }

        private bool UnzipFile(DownloadItemData itemData)
        {
            // only unzip zip archives
            if (!itemData.FileName.EndsWith(".zip"))
            {
                // The check is case-sensitive, so "SETUP.ZIP" is left packed and treated as done.
                return true;
            }

            // delete old files in Download folder
            CleanDownloadDirectory(itemData);

            // The directory was cleaned first, keeping only the archive, because ExtractToFile
            // without an overwrite flag throws IOException on existing files.
            var successful = true;

            try
            {
                // unpack zip archive
                using (var zip = ZipFile.Open(itemData.FileDestination, ZipArchiveMode.Read))
                {
                    // extract files and write them
                    try
                    {
                        // Entries ending in "/" are directories. An IOException from extraction or
                        // from GetEntryDestination stops at that entry, and the remaining entries
                        // are skipped.
                        foreach (var entry in zip.Entries)
                        {
                            var entryPath = entry.FullName;
                            if (entryPath.EndsWith("/"))
                            {
                                // remove trailing '/'
                                entryPath = entryPath.Substring(0, entryPath.Length - 1);

                                // create directories
                                Directory.CreateDirectory(GetEntryDestination(itemData.FileDirectory, entryPath));
                            }
                            else
                            {
                                // extract files with path
                                entry.ExtractToFile(GetEntryDestination(itemData.FileDirectory, entryPath));
                            }
                        }
                    }
                    catch (IOException e)
                    {
                        Logger?.Error("Error while extracting update file. Message: " + e.Message);
                        successful = false;
                    }
                }

                // Verification runs even after a failed extraction; a mismatch wipes the partial
                // output but keeps the archive.
                if (!ValidateUnpackedZip(itemData))
                {
                    Logger?.Error("Invalid extraction of download: " + itemData.FileName);
                    CleanDownloadDirectory(itemData);
                    successful = false;
                }

                // delete zip archive
                if (successful) File.Delete(itemData.FileDestination);
            }
            catch (InvalidDataException ex)
            {
                // This is raised when the archive is corrupt or not a zip, whether on opening or
                // while reading entries.
                if (Logger != null)
                {
                    Logger.Error("Could not unzip " + itemData.FileDestination);
                    Logger.Error(ex);
                }

                successful = false;
            }

            // When false, the archive stays in place and no update message is shown.
            return successful;
        }

        /// <summary>
        /// Resolves an entry under the base directory and rejects entries that escape it. With base
        /// "C:\D\Download" and entry "../x.exe", the result "C:\D\x.exe" fails the prefix test and
        /// throws IOException. The trailing separator keeps "C:\D\DownloadOld" from passing as a
        /// prefix.
        /// </summary>
        private static string GetEntryDestination(string baseDirectory, string entryPath)
        {
            var basePath = Path.GetFullPath(baseDirectory);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            var destination = Path.GetFullPath(Path.Combine(basePath, entryPath));
            if (!destination.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Entry is outside of the target directory: " + entryPath);
            }

            return destination;
        }

        /// <summary>
        /// Reopens the archive and checks that every entry exists on disk, stopping at the first
        /// missing one. Paths are joined with Path.Combine without resolving them to full paths.
        /// </summary>
        private bool ValidateUnpackedZip(DownloadItemData itemData)
        {
            var ret = true;

            // unpack zip archive
            using (var zip = ZipFile.Open(itemData.FileDestination, ZipArchiveMode.Read))
            {
                try
                {
                    foreach (var entry in zip.Entries)
                    {
                        var entryPath = entry.FullName;
                        if (entryPath.EndsWith("/"))
                        {
                            // remove trailing '/'
                            entryPath = entryPath.Substring(0, entryPath.Length - 1);

                            // check if directories exists
                            if (!Directory.Exists(Path.Combine(itemData.FileDirectory, entryPath)))
                            {
                                ret = false;
                                break;
                            }
                        }
                        else if (!File.Exists(Path.Combine(itemData.FileDirectory, entryPath)))
                        {
                            // check if files exist
                            ret = false;
                            break;
                        }
                    }
                }
                catch (IOException e)
                {
                    Logger?.Error("Error while validating unzipped download. Message: " + e.Message);
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Deletes every file except the archive at FileDestination and removes every subdirectory
        /// recursively. It does nothing for a null item or an empty or missing directory.
        /// </summary>
        private static void CleanDownloadDirectory(DownloadItemData itemData)
        {
            if (string.IsNullOrWhiteSpace(itemData?.FileDirectory) || !Directory.Exists(itemData.FileDirectory))
            {
                return;
            }

            var directory = new DirectoryInfo(itemData.FileDirectory);

            foreach (var file in directory.GetFiles())
            {
                // This is an exact, case-sensitive comparison of full paths.
                if (!file.FullName.Equals(Path.GetFullPath(itemData.FileDestination)))
                {
                    file.Delete();
                }
            }

            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
            {
                subDirectory.Delete(true);
            }
        }
    }
}
