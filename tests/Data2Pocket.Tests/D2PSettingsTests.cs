/*
 * Round-trips settings through a JSON file. Every changed choice must survive Save and Load,
 * untouched format flags keep their defaults, and loading a file that no longer exists gives null.
 */
using System;
using System.IO;
using Data2Pocket.Model;
using Data2Pocket.ViewModel.ViewModels;
using Xunit;

namespace Data2Pocket.Tests
{
    public class D2PSettingsTests
    {
        [Fact]
        public void SavedChoicesAreLoadedBack()
        {
            // A fresh GUID name keeps runs apart, so no file from an earlier run can be loaded by
            // mistake.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            var settings = new D2PSettings(path)
            {
                TargetDirectory = "/media/stick",
                CopyImages = false,
                CopyMusic = true,
                IsMinimalFileSizeActivated = false,
                IsMaximalFileSizeActivated = true,
                MaximalFileSizeSliderValue = 70,
                IsSelectedDateActivated = true,
                SelectedDate = new DateTime(2020, 5, 17),
                DateMode = DateMode.Changed,
                CopyMode = CopyMode.FolderStructure
            };
            settings.SourceDirectories.Add("/home/user/Pictures");
            // Only mp3 is switched off, so the ogg assert shows that untouched format entries
            // still read true after loading.
            settings.AudioFormats["mp3"] = false;
            settings.Save();

            var loaded = D2PSettings.Load(path);
            // Deleting before the asserts leaves nothing behind when a check fails. It also lets
            // the last assert load a path that no longer exists.
            File.Delete(path);

            // The loaded object keeps the path it was read from.
            Assert.Equal(path, loaded.SettingsPath);
            Assert.Equal(new[] { "/home/user/Pictures" }, loaded.SourceDirectories);
            Assert.Equal("/media/stick", loaded.TargetDirectory);
            Assert.False(loaded.CopyImages);
            Assert.True(loaded.CopyMusic);
            Assert.False(loaded.AudioFormats["mp3"]);
            Assert.True(loaded.AudioFormats["ogg"]);
            Assert.False(loaded.IsMinimalFileSizeActivated);
            Assert.True(loaded.IsMaximalFileSizeActivated);
            Assert.Equal(70, loaded.MaximalFileSizeSliderValue);
            Assert.True(loaded.IsSelectedDateActivated);
            Assert.Equal(new DateTime(2020, 5, 17), loaded.SelectedDate);
            Assert.Equal(DateMode.Changed, loaded.DateMode);
            Assert.Equal(CopyMode.FolderStructure, loaded.CopyMode);
            Assert.Null(D2PSettings.Load(path));
        }
    }
}
