// Stand-in for the maker's AbLauncher, the host program that starts Data2Pocket: it says where it
// was started and starts Data2Pocket.exe from its own folder.
using System;
using System.Diagnostics;
using System.IO;

namespace AbLauncher
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("AbLauncher started in " + Environment.CurrentDirectory);
            var program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data2Pocket.exe");
            try
            {
                var process = Process.Start(new ProcessStartInfo(program) { UseShellExecute = false });
                process.WaitForExit();
                Console.WriteLine(program + " ended with exit code " + process.ExitCode);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Could not start " + program + ": " + ex.Message);
            }
        }
    }
}
