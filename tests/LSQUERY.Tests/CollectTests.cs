/*
 * Drives Form1's Collect through Running, against the files and registry keys that StandIn.SetUp
 * lays out, and checks both what the form shows and what the zip holds. Collect clicks the toolbar
 * button and waits until the completion label reads "Files compressed to " and the host-named
 * working folder is gone. It then returns the folder that StandIn.Extract unpacked the zip into.
 * Each test calls StandIn.SetUp first because the registry, the files and the zip folder are
 * shared between tests, and tests that change the registry put it back in a finally block.
 * NoGuiTests also uses AssertHoldsWhatCollectZips.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace LSQUERY.Tests
{
    public class CollectTests
    {
        /// <summary>What a collection on the stand-in host zips.</summary>
        public static readonly string[] Files =
        {
            "WinInfo/SysInfo.txt", "WinInfo/Ports.txt", "WinInfo/ProcessInfo.txt", "WinInfo/Services.xml",
            "LSInfo/LSInfo.txt", "LSInfo/LSMStat.txt", "LSInfo/UDADMIN.txt", "LSInfo/Conf/server.xml",
            "LSInfo/Logs/lmadmin.log", "LSInfo/Logs/cdf_citrix.log", "LSInfo/MyFiles/citrix.opt", "LSInfo/MyFiles/citrix_standin.lic",
            "LSInfo/WebServicesForLicensing/Logs/wsl.log"
        };

        /// <summary>The extracted zip holds the files that a collection on the stand-in host zips, the license file as the stand-in has it.</summary>
        public static void AssertHoldsWhatCollectZips(string zip)
        {
            // Substring drops the extracted folder and its separator, so
            // "/tmp/x/WinInfo/Ports.txt" under "/tmp/x" becomes "WinInfo/Ports.txt"; both lists
            // are sorted, so order is ignored but any missing or extra file fails.
            Assert.Equal(Files.OrderBy(f => f), Directory.GetFiles(zip, "*", SearchOption.AllDirectories).Select(f => f.Substring(zip.Length + 1)).OrderBy(f => f));
            Assert.Equal(File.ReadAllText(Path.Combine(StandIn.Licensing, "MyFiles", "citrix_standin.lic")), File.ReadAllText(Path.Combine(zip, "LSInfo", "MyFiles", "citrix_standin.lic")));
        }

        /// <summary>Clicks Collect, waits for the zip and the clean-up, and returns where the zip was extracted.</summary>
        private static string Collect(Running app)
        {
            app.Click("toolStrip1", "tsBtnCollect");
            string hostFolder = Path.Combine(StandIn.ProgramFolder, Dns.GetHostName());
            // Both the label text and the removal of the host folder must hold before the zip is
            // read, within WaitFor's default 60 seconds.
            app.WaitFor(() => app.Find<Label>("lblCompressComplete").Text.StartsWith("Files compressed to ") && !Directory.Exists(hostFolder));
            // Extract needs exactly one zip in ProgramFolder, which SetUp emptied of earlier zips,
            // and it deletes that zip after extracting.
            return StandIn.Extract(StandIn.ProgramFolder);
        }

        [Fact]
        public void CollectShowsTheHostsStateAndZipsIt()
        {
            StandIn.SetUp();
            using (var app = new Running())
            {
                string zip = Collect(app);

                AssertHoldsWhatCollectZips(zip);
                Assert.Contains("Users of CTX_XA_ENT_CCU:  (Total of 25 licenses issued;  Total of 0 licenses in use)", File.ReadAllText(Path.Combine(zip, "LSInfo", "LSMStat.txt")));
                Assert.Contains("Feature: XDT_PLT_UD 2027.1231", File.ReadAllText(Path.Combine(zip, "LSInfo", "UDADMIN.txt")));
                // ReadAllLines makes Contains match a whole line, tab included, not a substring.
                Assert.Contains("HostName\t" + Dns.GetHostName(), File.ReadAllLines(Path.Combine(zip, "WinInfo", "SysInfo.txt")));

                Assert.Contains("HostName\t" + Dns.GetHostName(), app.Rows("dgvWinInfo"));
                // Joining the rows lets this check match a substring of any row instead of a whole
                // row.
                Assert.Contains("Unicast Address", string.Join("\n", app.Rows("dgvWinInfo")));
                string[] licenseServer = app.Rows("dgvLicSvrDetails");
                Assert.Contains("Product Version: \t11.17.2.45000", licenseServer);
                // The expected directory ends in a backslash after a path built with the host's
                // own separator.
                Assert.Contains("License Installation Directory: \t" + Path.Combine(StandIn.Licensing, "ls") + "\\", licenseServer);
                Assert.Contains("LS Port: \t27000", licenseServer);
                Assert.Contains("Vendor Daemon Port: \t7279", licenseServer);
                Assert.Contains("Mgmt Port: \t8082", licenseServer);
                Assert.Contains("Checkins Enabled? \tYes", licenseServer);
                Assert.Contains("XenApp Installed? \tFalse", licenseServer);
                // Some process row must carry this test run's own process id in its second cell,
                // which ties the grid to the live process list.
                Assert.Contains(app.Rows("dgvProcesses"), row => row.Split('\t')[1] == Process.GetCurrentProcess().Id.ToString());
                Assert.NotEmpty(app.Rows("dgvNetstat"));
                // All four controls are read in one call on the UI thread, giving one snapshot of
                // the panes.
                var panes = app.OnUI(() => new
                {
                    Services = app.Find<RichTextBox>("rtbServiceDetails").Text,
                    LMStat = app.Find<TextBox>("tbLMStat").Text,
                    Udadmin = app.Find<TextBox>("tbUDADMIN").Text,
                    Link = app.Find<LinkLabel>("linkLBLAutoSupport").Visible
                });
                foreach (string service in new[] { "Citrix Licensing", "CtxLSPortSvc", "CitrixLicensingConfigService", "Citrix_GTLicensingProv" })
                {
                    // The trailing newline stops a service name from matching as the prefix of a
                    // longer name.
                    Assert.Contains("ServiceName: \t" + service + "\n", panes.Services);
                }
                // Each pane must equal the file written into the zip, character for character.
                Assert.Equal(File.ReadAllText(Path.Combine(zip, "LSInfo", "LSMStat.txt")), panes.LMStat);
                Assert.Equal(File.ReadAllText(Path.Combine(zip, "LSInfo", "UDADMIN.txt")), panes.Udadmin);
                Assert.True(panes.Link);
            }
        }

        [Fact]
        public void CollectWithoutTheLicenseServerClosesTheWindowAndCollectsNothing()
        {
            StandIn.SetUp();
            Registry.LocalMachine.DeleteSubKeyTree(StandIn.InstallKey);
            try
            {
                using (var app = new Running())
                {
                    app.Click("toolStrip1", "tsBtnCollect");
                    // The form disposing itself is the only outcome awaited here, since no
                    // completion label is expected.
                    app.WaitFor(() => app.Form.IsDisposed);
                    Assert.False(Directory.Exists(Path.Combine(StandIn.ProgramFolder, Dns.GetHostName())));
                }
            }
            finally
            {
                // Running SetUp again brings the deleted install key back for later tests, even
                // when an assertion fails.
                StandIn.SetUp();
            }
        }

        [Fact]
        public void CollectLeavesAServiceThatIsNotInstalledOutOfTheRegistry()
        {
            const string webServices = @"SYSTEM\CurrentControlSet\services\CitrixWebServicesforLicensing";
            StandIn.SetUp();
            Registry.LocalMachine.DeleteSubKeyTree(webServices);
            using (var app = new Running())
            {
                Collect(app);
            }
            // Checked after the form is disposed, so a key created during collection or closing
            // would show here.
            Assert.Null(Registry.LocalMachine.OpenSubKey(webServices));
        }

        /// <summary>
        /// The first case has "#NOLOG IN" and "#NOLOG OUT" lines in the options file and expects
        /// Yes for check-ins and check-outs. The second has neither line, sets logOverwrite true,
        /// adds the role key and uses a newer version, and expects No. The third deletes
        /// server.xml.
        /// </summary>
        [Theory]
        [InlineData("#NOLOG IN\n#NOLOG OUT\n", "false", false, "11.17.2.45000", "Checkins Enabled? \tYes", "Checkouts Enabled? \tYes", "Overwrite Citrix Log? \tFalse", "XenApp Installed? \tFalse")]
        [InlineData("# logs everything\n", "true", true, "11.18.0.1", "Checkins Enabled? \tNo", "Checkouts Enabled? \tNo", "Overwrite Citrix Log? \tTrue", "XenApp Installed? \tTrue",
            "Product Version: \t11.18.0.1")]
        [InlineData("", null, false, "11.17.2.45000", "Server.xml: \tServer.xml Missing")]
        public void CollectReportsVersionLoggingServerXmlAndXenApp(string citrixOpt, string logOverwrite, bool xenApp, string productVersion, params string[] expected)
        {
            StandIn.SetUp();
            File.WriteAllText(Path.Combine(StandIn.Licensing, "MyFiles", "citrix.opt"), citrixOpt);
            string serverXml = Path.Combine(StandIn.Licensing, "LS", "Conf", "server.xml");
            if (logOverwrite == null)
            {
                File.Delete(serverXml);
            }
            else
            {
                // Only the exact text logOverwrite="false" is replaced, so the first case leaves
                // the file as laid out.
                File.WriteAllText(serverXml, File.ReadAllText(serverXml).Replace("logOverwrite=\"false\"", "logOverwrite=\"" + logOverwrite + "\""));
            }
            if (xenApp)
            {
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Obrotro\Roles\XenApp").Close();
            }
            // The second case's extra expected line shows that LSInfo.txt reports this
            // ProductVersion value.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + StandIn.InstallKey, "ProductVersion", productVersion);
            try
            {
                using (var app = new Running())
                {
                    string[] lines = File.ReadAllLines(Path.Combine(Collect(app), "LSInfo", "LSInfo.txt"));
                    foreach (string line in expected)
                    {
                        Assert.Contains(line, lines);
                    }
                }
            }
            finally
            {
                // With throwOnMissingSubKey false, this also runs in the cases that never created
                // the key; the options file and server.xml are not restored here.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Obrotro", false);
                Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + StandIn.InstallKey, "ProductVersion", "11.17.2.45000");
            }
        }
    }
}
