// Stand-in for the CloudEFS updater, which cannot be had here. MainWindow's update button, and
// LoginWindow when Common.CheckUpdate finds files waiting, start it from the program's folder and
// shut down. It copies the files waiting in the Update folder there over the program's files,
// removes them from Update and starts CloudEFS.exe again. It downloads nothing.
using System;
using System.Diagnostics;
using System.IO;

namespace CloudEFSUpdate
{
    internal static class Program
    {
        private static void Main()
        {
            string local = AppDomain.CurrentDomain.BaseDirectory;
            // CloudEFS.exe shuts down just after starting this, and its files cannot be replaced
            // while it runs.
            foreach (Process process in Process.GetProcessesByName("CloudEFS"))
            {
                process.WaitForExit();
            }
            string update = Path.Combine(local, "Update");
            if (Directory.Exists(update))
            {
                foreach (string file in Directory.GetFiles(update))
                {
                    File.Copy(file, Path.Combine(local, Path.GetFileName(file)), true);
                    File.Delete(file);
                }
            }
            Process.Start(Path.Combine(local, "CloudEFS.exe"));
        }
    }
}
