/*
 * Prepares the shared test environment and handles the zips that a collection leaves. SetUp finds
 * the repository's stubs folder and runs LicenseServer/setup.sh with the test folder as its
 * argument. It then clears zips and the host-named folder from ProgramFolder. Run starts a process
 * in the test folder with a two-minute limit, and Extract unpacks and deletes the single zip.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace LSQUERY.Tests
{
    /// <summary>
    /// The License Server stand-in (stubs/LicenseServer), laid out where the tests start the program,
    /// and the zips that a collection leaves beside the program.
    /// </summary>
    public static class StandIn
    {
        public const string InstallKey = @"SOFTWARE\WOW6432Node\Citrix\LicenseServer\Install";

        /// <summary>
        /// On Unix, Path.Combine keeps "C:" as an ordinary folder name, so the Windows install path
        /// is laid out under the test folder.
        /// </summary>
        public static readonly string Licensing = Path.Combine(Running.TestFolder, "C:", "Program Files (x86)", "Citrix", "Licensing");

        public static string ProgramFolder
        {
            get { return Path.GetDirectoryName(Application.ExecutablePath); }
        }

        public static void SetUp()
        {
            string folder = Running.TestFolder;
            while (!Directory.Exists(Path.Combine(folder, "stubs")))
            {
                // BaseDirectory ends in '/'; TrimEnd removes it so that GetDirectoryName steps up
                // one level on each pass instead of returning the same folder.
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            }
            Run("bash", "\"" + Path.Combine(folder, "stubs", "LicenseServer", "setup.sh") + "\" \"" + Running.TestFolder + "\"");
            DeleteZips(ProgramFolder);
            string hostFolder = Path.Combine(ProgramFolder, Dns.GetHostName());
            if (Directory.Exists(hostFolder))
            {
                Directory.Delete(hostFolder, true);
            }
        }

        public static int Run(string program, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, WorkingDirectory = Running.TestFolder }))
            {
                // After 120000 ms, a process that is still running is killed, so the test fails
                // with a timeout instead of hanging.
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                    throw new TimeoutException(program + " " + arguments);
                }
                return process.ExitCode;
            }
        }

        public static void DeleteZips(string folder)
        {
            foreach (string zip in Directory.GetFiles(folder, Dns.GetHostName() + "-*.zip"))
            {
                File.Delete(zip);
            }
        }

        /// <summary>Extracts the one zip that a collection left in the folder and returns where.</summary>
        public static string Extract(string folder)
        {
            // Single fails when there are no zips or several; deleting the zip after extracting
            // keeps the next call down to one.
            string zip = Directory.GetFiles(folder, Dns.GetHostName() + "-*.zip").Single();
            string extracted = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(zip));
            new FastZip().ExtractZip(zip, extracted, null);
            File.Delete(zip);
            return extracted;
        }
    }
}
