/*
 * Tests FileCopyHelper in two steps. Analyse walks the source folders and keeps the files that
 * pass the type, format, size and date rules. Copy then places those files in the target, either
 * flat or keeping folders. Each test works in its own GUID folder, which Dispose removes with
 * everything in it.
 */
using System;
using System.IO;
using System.Linq;
using Data2Pocket.Helper;
using Data2Pocket.Model;
using Data2Pocket.ViewModel.ViewModels;
using Xunit;

namespace Data2Pocket.Tests
{
    public class FileCopyHelperTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private string Write(string relativePath, int size)
        {
            var path = Path.Combine(_folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        private static string[] Files(string folder)
        {
            // Cutting folder.Length + 1 characters drops the folder and its separator, leaving
            // sorted relative paths.
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(file => file.Substring(folder.Length + 1)).OrderBy(file => file).ToArray();
        }

        [Fact]
        public void AnalyseFindsAllowedFilesAndCopyPlacesThemByMode()
        {
            Write("Pics/a.jpg", 200000);
            Write("Pics/sub/a.jpg", 210000);
            Write("Pics/b.PNG", 220000);
            Write("Pics/song.mp3", 300000);
            Write("Pics/clip.mkv", 310000);
            Write("Pics/notes.txt", 320000);
            Write("Pics/tiny.jpg", 100);
            Write("Pics/huge.mp4", 2000000);
            Write("Pics/data.bin", 300000);
            // The maximum at 60 must drop huge.mp4 (2,000,000 bytes) but keep notes.txt (320,000).
            // tiny.jpg (100 bytes) is also expected to drop, with the minimal size rule left at
            // its default. data.bin matches no format.
            var settings = new D2PSettings { CopyMusic = true, CopyVideo = true, CopyDocuments = true, IsMaximalFileSizeActivated = true, MaximalFileSizeSliderValue = 60 };
            settings.SourceDirectories.Add(Path.Combine(_folder, "Pics"));
            // A source folder that does not exist adds nothing and does not stop the analysis.
            settings.SourceDirectories.Add(Path.Combine(_folder, "Missing"));

            var files = FileCopyHelper.Analyse(settings);

            var found = files.Select(file => file.Path.Substring(_folder.Length + 1) + " " + file.FileType + " " + file.SizeInByte).OrderBy(file => file);
            Assert.Equal(new[] { "Pics/a.jpg Image 200000", "Pics/b.PNG Image 220000", "Pics/clip.mkv Video 310000", "Pics/notes.txt Document 320000", "Pics/song.mp3 Music 300000", "Pics/sub/a.jpg Image 210000" }, found);

            settings.TargetDirectory = Path.Combine(_folder, "Flat");
            // In flat mode the two a.jpg files collide, so one becomes "a (1).jpg". Copy returns
            // the number of files copied, six here.
            Assert.Equal(6, FileCopyHelper.Copy(settings, files, null));
            Assert.Equal(new[] { "a (1).jpg", "a.jpg", "b.PNG", "clip.mkv", "notes.txt", "song.mp3" }, Files(settings.TargetDirectory));

            settings.TargetDirectory = Path.Combine(_folder, "Tree");
            // Folder structure mode keeps the source folder's own name, Pics, as the top folder
            // under the target, so nothing collides.
            settings.CopyMode = CopyMode.FolderStructure;
            Assert.Equal(6, FileCopyHelper.Copy(settings, files, null));
            Assert.Equal(new[] { "Pics/a.jpg", "Pics/b.PNG", "Pics/clip.mkv", "Pics/notes.txt", "Pics/song.mp3", "Pics/sub/a.jpg" }, Files(settings.TargetDirectory));
            // The length 210000 proves that the nested a.jpg, not the other one, landed in
            // Pics/sub.
            Assert.Equal(210000, new FileInfo(Path.Combine(settings.TargetDirectory, "Pics/sub/a.jpg")).Length);
        }

        [Fact]
        public void EachRuleLeavesOutItsFiles()
        {
            // Mono takes the earlier of the last write and the status change as creation time,
            // so a last write in the future leaves the creation time at now.
            File.SetLastWriteTime(Write("photo.jpg", 1000), new DateTime(2100, 1, 1));
            var settings = new D2PSettings { IsMinimalFileSizeActivated = false };
            settings.SourceDirectories.Add(_folder);
            // Analyse reruns on every call, so each assert below sees the settings as they are at
            // that moment.
            Func<bool> isFound = () => FileCopyHelper.Analyse(settings).Count == 1;
            Assert.True(isFound());

            settings.CopyImages = false;
            Assert.False(isFound());
            settings.CopyImages = true;
            settings.ImageFormats["jpg"] = false;
            Assert.False(isFound());
            settings.ImageFormats["jpg"] = true;

            settings.IsMinimalFileSizeActivated = true;
            settings.MinimalFileSizeSliderValue = 30;
            Assert.True(isFound());
            // Slider 30 stands for 1,000 bytes, equal to the file, which is kept, so the minimum
            // is inclusive. At 31, about 1,259 bytes, the file drops.
            settings.MinimalFileSizeSliderValue = 31;
            Assert.False(isFound());
            settings.IsMinimalFileSizeActivated = false;
            settings.IsMaximalFileSizeActivated = true;
            settings.MaximalFileSizeSliderValue = 30;
            Assert.True(isFound());
            // The maximum is inclusive too: 30 (1,000 bytes) keeps the file, and 29 (about 794
            // bytes) drops it.
            settings.MaximalFileSizeSliderValue = 29;
            Assert.False(isFound());
            settings.IsMaximalFileSizeActivated = false;

            settings.IsSelectedDateActivated = true;
            settings.SelectedDate = DateTime.Today;
            Assert.True(isFound());
            // The creation time is now, so today keeps the file and tomorrow drops it. Files dated
            // before the selected date are left out.
            settings.SelectedDate = DateTime.Now.AddDays(1);
            Assert.False(isFound());
            // Changed uses the last write time, 2100-01-01, under the same rule.
            settings.DateMode = DateMode.Changed;
            settings.SelectedDate = new DateTime(2100, 1, 1);
            Assert.True(isFound());
            settings.SelectedDate = new DateTime(2100, 1, 2);
            Assert.False(isFound());
        }
    }
}
