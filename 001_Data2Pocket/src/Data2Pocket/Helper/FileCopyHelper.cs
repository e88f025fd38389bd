/*
 * Finds the files that the settings allow under the source folders and copies them into the target
 * folder. Analyse walks each source folder and its subfolders. It keeps a file only when
 * GetFileType passes its size and date limits and finds its extension switched on for an active
 * type. Copy takes that list, maps each path to a target path, flat or mirroring the source
 * folders, and adds " (n)" until the name is free. Folders and files that raise IO or access
 * errors are skipped without a message.
 */
using Data2Pocket.Model;
using Data2Pocket.ViewModel.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Data2Pocket.Helper
{
    /// <summary>
    /// Finds the files in the source folders that the settings allow and copies them to the target.
    /// </summary>
    public static class FileCopyHelper
    {
        /// <summary>
        /// The order matters: when an extension is switched on under several types, GetFileType
        /// picks the first of them here.
        /// </summary>
        private static readonly FileType[] FileTypes = { FileType.Image, FileType.Music, FileType.Video, FileType.Document };

        /// <summary>
        /// Gets the extensions of the file type, or null while that type is switched off.
        /// </summary>
        public static Dictionary<string, bool> GetFormats(D2PSettings settings, FileType type)
        {
            switch (type)
            {
                case FileType.Image:
                    return settings.CopyImages ? settings.ImageFormats : null;
                case FileType.Music:
                    return settings.CopyMusic ? settings.AudioFormats : null;
                case FileType.Video:
                    return settings.CopyVideo ? settings.VideoFormats : null;
                case FileType.Document:
                    return settings.CopyDocuments ? settings.DocumentFormats : null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Lists every file under the source folders, subfolders included, whose type, extension,
        /// size and date the settings allow.
        /// </summary>
        public static List<FileInformation> Analyse(D2PSettings settings)
        {
            var files = new List<FileInformation>();
            foreach (var directory in settings.SourceDirectories)
            {
                // Every source folder adds to the same list, in the order the folders are listed.
                AnalyseDirectory(settings, new DirectoryInfo(directory), files);
            }

            return files;
        }

        /// <summary>
        /// Copies the files into the target directory as the copy mode says and reports each
        /// handled file; returns how many were copied.
        /// </summary>
        public static int Copy(D2PSettings settings, IList<FileInformation> files, IProgress<int> progress)
        {
            var copied = 0;
            // Each entry counts as handled whether its copy worked or not.
            for (var i = 0; i < files.Count; i++)
            {
                try
                {
                    // The free name is checked here, before the folder exists or the copy starts.
                    var destination = GetFreePath(GetDestination(settings, files[i].Path));
                    // Builds the mirrored subfolders in FolderStructure mode; a folder that
                    // already exists is left as it is.
                    Directory.CreateDirectory(Path.GetDirectoryName(destination));
                    File.Copy(files[i].Path, destination);
                    // Reached only when File.Copy succeeded, so a file that threw is left out of
                    // this count.
                    copied++;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                }

                // Reports how many files are handled so far: after the third of five files it
                // reports 3, even if that copy failed.
                progress?.Report(i + 1);
            }

            // MainViewModel takes files.Count minus this value as the number that failed.
            return copied;
        }

        private static void AnalyseDirectory(D2PSettings settings, DirectoryInfo directory, List<FileInformation> files)
        {
            // An error in one folder ends the walk of that folder and its unvisited subfolders,
            // but files it already added stay in the list.
            try
            {
                foreach (var file in directory.GetFiles())
                {
                    var type = GetFileType(settings, file);
                    if (type != FileType.None)
                    {
                        files.Add(new FileInformation(file.FullName, type, file.Length));
                    }
                }

                foreach (var subDirectory in directory.GetDirectories())
                {
                    AnalyseDirectory(settings, subDirectory, files);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
            }
        }

        private static FileType GetFileType(D2PSettings settings, FileInfo file)
        {
            // The size limits are inclusive. Slider value 30 gives 10^3 = 1000 bytes, so with the
            // minimum on, a 999-byte file is dropped and a 1000-byte file is kept. The date test
            // uses the creation time in New mode and the last write time otherwise.
            if ((settings.IsMinimalFileSizeActivated && file.Length < FileSizeHelper.GetBytes(settings.MinimalFileSizeSliderValue)) ||
                (settings.IsMaximalFileSizeActivated && file.Length > FileSizeHelper.GetBytes(settings.MaximalFileSizeSliderValue)) ||
                (settings.IsSelectedDateActivated && (settings.DateMode == DateMode.New ? file.CreationTime : file.LastWriteTime) < settings.SelectedDate))
            {
                return FileType.None;
            }

            // ".JPG" becomes "jpg" before the lookup in the format dictionaries.
            var extension = file.Extension.TrimStart('.').ToLowerInvariant();
            return FileTypes.FirstOrDefault(type =>
            {
                var formats = GetFormats(settings, type);
                bool isActivated;
                // An extension that is listed but switched off counts as missing, and so does
                // every extension of a type that is off.
                return formats != null && formats.TryGetValue(extension, out isActivated) && isActivated;
            });
        }

        private static string GetDestination(D2PSettings settings, string path)
        {
            if (settings.CopyMode == CopyMode.FolderStructure)
            {
                foreach (var directory in settings.SourceDirectories)
                {
                    // Trimming makes "D:\Photos\" and "D:\Photos" act alike, and adding the
                    // separator back in the test below keeps "D:\Photos2\a.jpg" out of
                    // "D:\Photos".
                    var source = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar);
                    if (path.StartsWith(source + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    {
                        // Source "D:\Photos", file "D:\Photos\Trip\a.jpg" and target "E:\" give
                        // "E:\Photos\Trip\a.jpg".
                        return Path.Combine(settings.TargetDirectory, Path.GetFileName(source), path.Substring(source.Length + 1));
                    }
                }
            }

            // Flat mode, or a path under no source folder, puts the file straight into the target
            // folder, so files with the same name meet there.
            return Path.Combine(settings.TargetDirectory, Path.GetFileName(path));
        }

        private static string GetFreePath(string path)
        {
            var freePath = path;
            // If "a.jpg" and "a (1).jpg" exist, the result is "a (2).jpg". Each try is built from
            // the first path, so numbers don't pile up.
            for (var number = 1; File.Exists(freePath); number++)
            {
                freePath = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + " (" + number + ")" + Path.GetExtension(path));
            }

            return freePath;
        }
    }
}
