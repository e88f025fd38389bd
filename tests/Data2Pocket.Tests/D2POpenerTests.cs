/*
 * Checks that D2POpener, run from a folder, starts AbLauncher from its Data2Pocket subfolder with
 * that subfolder as the working directory. The AbLauncher copied here prints the directory it was
 * started in.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Data2Pocket.Tests
{
    public class D2POpenerTests
    {
        [Fact]
        public void OpenerStartsLauncherInDataFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var programFolder = Path.Combine(folder, "Data2Pocket");
            var launcher = Path.Combine(programFolder, "AbLauncher.exe");
            Directory.CreateDirectory(programFolder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "D2POpener.exe"), Path.Combine(folder, "D2POpener.exe"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AbLauncher.exe"), launcher);
            // On Unix a copied file needs execute permission before it can be started as a
            // process.
            Process.Start("chmod", "+x " + launcher).WaitForExit();

            var start = new ProcessStartInfo("mono", "D2POpener.exe") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true };
            // The Data2Pocket folder comes first on PATH, so a lookup of the launcher by name
            // finds this copy first.
            start.EnvironmentVariables["PATH"] = programFolder + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH");
            var output = Process.Start(start).StandardOutput.ReadToEnd();
            // The folder is deleted before the assert, so the temporary tree is removed even when
            // the check fails.
            Directory.Delete(folder, true);

            Assert.Contains("AbLauncher started in " + programFolder, output);
        }
    }
}
