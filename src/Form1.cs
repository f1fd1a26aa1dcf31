/*
 * Builds the main window and the collection side of the tool. At start it hides every result
 * panel. When a collection starts, it checks the installed license server version, sets the host
 * name that names the output folder and zip, and hands on to the first collection worker. Service
 * workers read one Windows service through ServiceController, plus that service's registry entry
 * under CurrentControlSet\\services. They store display name, service name, status, log-on
 * account, start type and delayed-start flag in GlobalServicesClass fields for later steps.
 * CollectNoGui reuses the Collect button path without showing the window and ends the process when
 * the run finishes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using System.Xml.XPath;
using LSQueryAdvanced;
using System.Net.NetworkInformation;

namespace LSQUERY
{
    public partial class Form1 : Form
    {
        #region Fields
        /// <summary>
        /// Controls and workers set up in InitializeComponent. The group boxes, labels and toolbars
        /// below are hidden by the constructor and shown again by the steps that fill them.
        /// </summary>
        private GroupBox gbProcesses;
        private GroupBox gbNetstat;
        private PictureBox pictureBox1;
        private Label lblDataCollectComplete;
        private GroupBox gbLMStat;
        private TextBox tbLMStat;
        private Label lblLSDataZip;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem collectToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem hELPToolStripMenuItem;
        private ToolStripMenuItem aboutLSQueryToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton tsBtnCollect;
        private ToolStripButton tsBtnOpen;
        private ToolStripButton tsBtnHelp;
        private ToolStripMenuItem exitToolStripMenuItem;
        private Label lblAppVersion;
        private GroupBox gbWinInfo;
        private DataGridView dgvWinInfo;
        private GroupBox gbLicSvrDetails;
        private DataGridView dgvLicSvrDetails;
        private GroupBox gbServiceDetails;
        private RichTextBox rtbServiceDetails;
        /// <summary>
        /// Four service workers, each reading one service's live state and registry entry into
        /// GlobalServicesClass.
        /// </summary>
        private BackgroundWorker bgwGetCTXLICENSINGServiceDetail;
        private BackgroundWorker bgwGetCTXLICENSINGCONFIGServiceDetail;
        private BackgroundWorker bgwGetCTXLSPORTServiceDetail;
        private BackgroundWorker bgwCTXGTLICPROVServiceDetail;
        private BackgroundWorker bgwWriteSvcs2XML;
        private BackgroundWorker bgwCreateOutputDir;
        private Label lblCollecting;
        private PictureBox pbActivityIndicator;
        private Label lblParsing;
        private BackgroundWorker bgwGetSysInfo;
        private BackgroundWorker bgwGetNetstat;
        private BackgroundWorker bgwGetEventLogs;
        private BackgroundWorker bgwGetProcessInfo;
        private BackgroundWorker bgwGetLicVer;
        private BackgroundWorker bgwGetLSInsDir;
        private BackgroundWorker bgwGetLoggingInfo;
        private BackgroundWorker bgwParseServerXML;
        private BackgroundWorker bgwGetLMStat;
        private BackgroundWorker bgwGetLSLogs;
        private BackgroundWorker bgwGetLSConfig;
        private BackgroundWorker bgwGetMyFiles;
        /// <summary>
        /// Workers with NOW in their names display the data just collected from the host folder;
        /// bgwParseSysInfo and the other workers without it display an extracted archive.
        /// </summary>
        private BackgroundWorker bgwParseNOWSysInfo;
        private BackgroundWorker bgwParseNOWLSInfo;
        private BackgroundWorker bgwParseNOWProcesses;
        private DataGridView dgvProcesses;
        private BackgroundWorker bgwParseNOWLMStat;
        private BackgroundWorker bgwParseNOWSvsXML;
        private BackgroundWorker bgwParseNOWNetstat;
        private DataGridView dgvNetstat;
        /// <summary>
        /// Compression and cleanup run last in a collection: bgwCleanUp deletes the host folder
        /// only after the zip is confirmed on disk.
        /// </summary>
        private BackgroundWorker bgwCompressFiles;
        private Label lblCompressComplete;
        private Label lblCompressing;
        private BackgroundWorker bgwCleanUp;
        private LinkLabel linkLBLAutoSupport;
        private BackgroundWorker bgwParseSysInfo;
        private BackgroundWorker bgwParseLSInfo;
        private BackgroundWorker bgwParseProcesses;
        private BackgroundWorker bgwParseLMStat;
        private BackgroundWorker bgwParseNetstat;
        private BackgroundWorker bgwParseSvsXML;
        private BackgroundWorker bgwIsXAServer;
        private BackgroundWorker bgwGetUdadmin;
        private GroupBox gbUDADMIN;
        private TextBox tbUDADMIN;
        private BackgroundWorker bgwParseNOWUdadmin;
        private BackgroundWorker bgwParseUdadmin;
        private Button btnLMStat;
        private ToolStrip toolStrip2;
        private ToolStripButton tsbOpenEventLogLoc;
        private ToolStrip toolStrip3;
        private ToolStripButton tsbAdvanced;
        private BackgroundWorker bgwGetCitrixWebServicesforLicensing;
        private BackgroundWorker bgwGetWebServicesLogs;
        private BackgroundWorker bgwGetWSLInfo;
        /// <summary>
        /// Container for designer-created components that need disposal; it stays null when the
        /// designer adds none.
        /// </summary>
        private IContainer components = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the controls, then hides every result panel, label and extra toolbar, so the
        /// window opens showing only the menus and the main toolbar.
        /// </summary>
        public Form1()
        {                                 
            InitializeComponent();

            // The version label joins the assembly's product version with the minimum license
            // server version that CheckLSVer enforces.
            lblAppVersion.Text = "v" + Application.ProductVersion + " for LS v11.9 or later";

            //hide the stuff we don't want the user to see
            gbLicSvrDetails.Visible = false;
            gbServiceDetails.Visible = false;
            gbWinInfo.Visible = false;
            gbProcesses.Visible = false;            
            gbNetstat.Visible = false;
            gbLMStat.Visible = false;
            gbUDADMIN.Visible = false;            
            lblCollecting.Visible = false;
            lblParsing.Visible = false;
            lblCompressing.Visible = false;
            lblCompressComplete.Visible = false;
            pbActivityIndicator.Visible = false;
            linkLBLAutoSupport.Visible = false;
            btnLMStat.Visible = false;
            toolStrip2.Visible = false;
            toolStrip3.Visible = false;
            tsbOpenEventLogLoc.Visible = false;

            // The library is looked for in the current working directory, not the executable's
            // folder. If the program is started from another directory, the Advanced toolbar stays
            // hidden even when the library sits beside the executable.
            string dllpath = System.IO.Directory.GetCurrentDirectory().ToString() + "\\LSQueryAdvanced.dll";

            if (File.Exists(dllpath))
            {
                toolStrip3.Visible = true;
            }
                
            else
            {
                toolStrip3.Visible = false;
            }
        }
        #endregion

        #region background_Services_worker
        //services related    
        private void bgwGetCTXLICENSINGServiceDetail_DoWork(object sender, DoWorkEventArgs e)
        {
            //Get "Citrix Licensing" Service            
            try
            {
                // The ServiceController constructor does not check that the service exists.
                // Reading DisplayName does, and throws InvalidOperationException when no service
                // has this name, which leads to the catch.
                ServiceController sc = new ServiceController("Citrix Licensing");
                GlobalServicesClass.g_CTXLICENSINGDisplayName = sc.DisplayName.ToString();
                GlobalServicesClass.g_CTXLICENSINGName = sc.ServiceName.ToString();
                GlobalServicesClass.g_CTXLICENSINGStatus = sc.Status.ToString();
            }
            catch
            {
                // The catch marshals to the UI thread, appends a red notice to rtbServiceDetails,
                // scrolls it into view and sets the colour back to white for later text. The
                // global fields keep whatever values they already held.
                Invoke((MethodInvoker)delegate() {
                    rtbServiceDetails.SelectionColor = Color.Red;
                    rtbServiceDetails.AppendText("Citrix Licensing Service Not Found!" + Environment.NewLine);
                    rtbServiceDetails.ScrollToCaret();
                    rtbServiceDetails.SelectionColor = Color.White;
                });
            }

            try
            {
				// Reading the registry entry is independent of the lookup above, so start type and
				// log-on account are still recorded when the service query failed but the key
				// exists. OpenSubKey returns null for a missing key, and then nothing is stored.
				RegistryKey regkey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\Citrix Licensing");
				if (regkey != null)
				{
					// ObjectName is the account the service logs on as, and Start is the number
					// that the services listing maps to Boot through Disabled. If either value is
					// missing, GetValue returns null and ToString throws. The catch then skips the
					// later assignments and the Close call.
					GlobalServicesClass.g_CTXLICENSINGLogonAs = regkey.GetValue("ObjectName").ToString();
					GlobalServicesClass.g_CTXLICENSINGstartType = regkey.GetValue("Start").ToString();
                    // Convert.ToString(null) returns an empty string, so a missing
                    // DelayedAutoStart value gives empty text instead of throwing; the listing
                    // shows that as "No".
                    GlobalServicesClass.g_CTXLICENSINGDelayedAutoStart = Convert.ToString(regkey.GetValue("DelayedAutoStart"));				
					regkey.Close();
				}
            }
            catch (Exception reg)
            {
                reg.ToString();
            }            
        }

        /// <summary>
        /// Reads the configuration service in the same way, but records its presence in
        /// g_CTXLICENSINGCONFIGInstalled instead of writing a notice.
        /// </summary>
        private void bgwGetCTXLICENSINGCONFIGServiceDetail_DoWork(object sender, DoWorkEventArgs e)
        {
            //Get "Citrix Licensing Config" Service
            try
            {
                ServiceController sc = new ServiceController("CitrixLicensingConfigService");
                GlobalServicesClass.g_CTXLICENSINGCONFIGDisplayName = sc.DisplayName.ToString();
                GlobalServicesClass.g_CTXLICENSINGCONFIGName = sc.ServiceName.ToString();
                GlobalServicesClass.g_CTXLICENSINGCONFIGStatus = sc.Status.ToString();
                // The flag becomes "1" only after all three reads succeed; any exception on the
                // way sets "0".
                GlobalServicesClass.g_CTXLICENSINGCONFIGInstalled = "1";
            }
            catch
            {
                GlobalServicesClass.g_CTXLICENSINGCONFIGInstalled = "0";
            }

            try
            {
				RegistryKey regkey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\CitrixLicensingConfigService");
				if (regkey != null)
				{
					GlobalServicesClass.g_CTXLICENSINGCONFIGLogonAs = regkey.GetValue("ObjectName").ToString();
					GlobalServicesClass.g_CTXLICENSINGCONFIGstartType = regkey.GetValue("Start").ToString();
					GlobalServicesClass.g_CTXLICENSINGCONFIGDelayedAutoStart = Convert.ToString(regkey.GetValue("DelayedAutoStart"));
					regkey.Close();
				}
            }
            catch (Exception reg)
            {
                reg.ToString();
            }
        }

        /// <summary>
        /// Reads the port service in the same way and writes a red notice to rtbServiceDetails when
        /// it is missing.
        /// </summary>
        private void bgwGetCTXLSPORTServiceDetail_DoWork(object sender, DoWorkEventArgs e)
        {
            //Get "Citrix LS Port" Service
            try
            {
                ServiceController sc = new ServiceController("CtxLSPortSvc");
                GlobalServicesClass.g_CTXLSPORTDisplayName = sc.DisplayName.ToString();
                GlobalServicesClass.g_CTXLSPORTName = sc.ServiceName.ToString();
                GlobalServicesClass.g_CTXLSPORTStatus = sc.Status.ToString();
            }
            catch
            {
                Invoke((MethodInvoker)delegate() {
                    rtbServiceDetails.SelectionColor = Color.Red;
                    rtbServiceDetails.AppendText("Citrix LS Port Service Not Found!" + Environment.NewLine);
                    rtbServiceDetails.ScrollToCaret();
                    rtbServiceDetails.SelectionColor = Color.White;
                });
            }

            try
            {
				RegistryKey regkey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\CtxLSPortSvc");
				if (regkey != null)
				{
					GlobalServicesClass.g_CTXLSPORTLogonAs = regkey.GetValue("ObjectName").ToString();
					GlobalServicesClass.g_CTXLSPORTstartType = regkey.GetValue("Start").ToString();
					GlobalServicesClass.g_CTXLSPORTDelayedAutoStart = Convert.ToString(regkey.GetValue("DelayedAutoStart"));
					regkey.Close();
				}
            }
            catch (Exception reg)
            {
                reg.ToString();
            }
        }

        /// <summary>
        /// Reads the provider service, named Citrix_GTLicensingProv, in the same way; the notice
        /// written when it is missing names it as the WMI service.
        /// </summary>
        private void bgwGetCTXGTLICPROVServiceDetail_DoWork(object sender, DoWorkEventArgs e)
        {
            //Get "Citrix GT Licensing Provider" Service
            try
            {
                ServiceController sc = new ServiceController("Citrix_GTLicensingProv");
                GlobalServicesClass.g_CTXGTLICPROVDisplayName = sc.DisplayName.ToString();
                GlobalServicesClass.g_CTXGTLICPROVName = sc.ServiceName.ToString();
                GlobalServicesClass.g_CTXGTLICPROVStatus = sc.Status.ToString();
            }
            catch
            {
                Invoke((MethodInvoker)delegate() {
                    rtbServiceDetails.SelectionColor = Color.Red;
                    rtbServiceDetails.AppendText("Citrix Licensing WMI Service Not Found!" + Environment.NewLine);
                    rtbServiceDetails.ScrollToCaret();
                    rtbServiceDetails.SelectionColor = Color.White;
                });
            }

            try
            {
				RegistryKey regkey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\Citrix_GTLicensingProv");
				if (regkey != null)
				{
					GlobalServicesClass.g_CTXGTLICPROVLogonAs = regkey.GetValue("ObjectName").ToString();
					GlobalServicesClass.g_CTXGTLICPROVstartType = regkey.GetValue("Start").ToString();
					GlobalServicesClass.g_CTXGTLICPROVDelayedAutoStart = Convert.ToString(regkey.GetValue("DelayedAutoStart"));
					regkey.Close();
				}
            }
            catch (Exception reg)
            {
                reg.ToString();
            }
        }
        #endregion

        #region procedures
        /// <summary>
        /// Resets the zip and completion labels, hides the compression result and its link, and
        /// empties the service text. This way a new collection run starts without output from the
        /// previous one.
        /// </summary>
        private void ClearAll()
        {
            lblLSDataZip.Text = string.Empty;
            lblDataCollectComplete.Text = string.Empty;
            lblCompressComplete.Visible = false;
            lblCompressComplete.Text = string.Empty;
            linkLBLAutoSupport.Visible = false;
            rtbServiceDetails.Text = "";
        }

        private void GetLicSvcDetails()
        {
            //Get "Citrix Licensing" Service
            try
            {
                ServiceController sc = new ServiceController("Citrix Licensing");
                String lsCTXLICENSINGDisplayName = sc.DisplayName.ToString();
                String lsCTXLICENSINGName = sc.ServiceName.ToString();
                String lsCTXLICENSINGStatus = sc.Status.ToString();

                if (sc.Status.ToString().ToLower() == "stopped")
                {
                }

                //Get if the service is Running
                if (sc.Status.ToString().ToLower() == "running")
                {
                }                
            }
            catch
            {
            }

            try
            {
                RegistryKey liclocalMachine = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\Citrix Licensing");
                if (liclocalMachine != null)
                {
                    string ctxstartup = liclocalMachine.GetValue("Start").ToString();
                    if (ctxstartup.Equals("0"))
                    {
                    }

                    if (ctxstartup.Equals("1"))
                    {
                    }

                    if (ctxstartup.Equals("2"))
                    {
                    }

                    if (ctxstartup.Equals("3"))
                    {
                    }

                    if (ctxstartup.Equals("4"))
                    {
                    }

                    liclocalMachine.Close();
                }
            }
            catch (Exception lm)
            {
                lm.ToString();
            }
        }

        private void GetLicConfigSvcDetails()
        {
            //Get "Citrix Licensing Config" Service
            try
            {
                ServiceController sc = new ServiceController("Citrix Licensing Config Service");
                String lsCTXLICENSINGCONFIGDisplayName = sc.DisplayName.ToString();
                String lsCTXLICENSINGCONFIGName = sc.ServiceName.ToString();
                String lsCTXLICENSINGCONFIGStatus = sc.Status.ToString();

                if (sc.Status.ToString().ToLower() == "stopped")
                {
                }

                //Get if the service is Running
                if (sc.Status.ToString().ToLower() == "running")
                {
                }
            }
            catch
            {
            }

            try
            {
                RegistryKey liclocalMachine =
                    Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\CitrixLicensingConfigService");
                if (liclocalMachine != null)
                {
                    string ctxstartup = liclocalMachine.GetValue("Start").ToString();
                    if (ctxstartup.Equals("0"))
                    {
                    }

                    if (ctxstartup.Equals("1"))
                    {
                    }

                    if (ctxstartup.Equals("2"))
                    {
                    }

                    if (ctxstartup.Equals("3"))
                    {
                    }

                    if (ctxstartup.Equals("4"))
                    {
                    }

                    liclocalMachine.Close();
                }
            }
            catch (Exception lm)
            {
                lm.ToString();
            }
        }

        private void GetLicSupSvcDetails()
        {
            //Get "Citrix Licensing Support" Service
            try
            {
                ServiceController sc = new ServiceController("Citrix Licensing Support Service");
                String lsCTXLSPORTDisplayName = sc.DisplayName.ToString();
                String lsCTXLSPORTName = sc.ServiceName.ToString();
                String lsCTXLSPORTStatus = sc.Status.ToString();

                if (sc.Status.ToString().ToLower() == "stopped")
                {
                }

                //Get if the service is Running
                if (sc.Status.ToString().ToLower() == "running")
                {
                }
            }
            catch
            {
            }

            try
            {
                RegistryKey localMachine =
                    Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\CtxLSPortSvc");
                if (localMachine != null)
                {
                    string ctxstartup = localMachine.GetValue("Start").ToString();
                    if (ctxstartup.Equals("0"))
                    {
                    }

                    if (ctxstartup.Equals("1"))
                    {
                    }

                    if (ctxstartup.Equals("2"))
                    {
                    }

                    if (ctxstartup.Equals("3"))
                    {
                    }

                    if (ctxstartup.Equals("4"))
                    {
                    }
                    localMachine.Close();
                }
            }
            catch (Exception lm)
            {
                lm.ToString();
            }
        }

        private void GetLicWMISvcDetails()
        {
            //Get "Citrix Licensing WMI" Service
            try
            {
                ServiceController sc = new ServiceController("Citrix Licensing WMI");
                String lsCTXGTLICPROVDisplayName = sc.DisplayName.ToString();
                String lsCTXGTLICPROVName = sc.ServiceName.ToString();
                String lsCTXGTLICPROVStatus = sc.Status.ToString();

                if (sc.Status.ToString().ToLower() == "stopped")
                {
                }

                //Get if the service is Running
                if (sc.Status.ToString().ToLower() == "running")
                {
                }                
            }
            catch
            {
            }

            try
            {
                RegistryKey localMachine =
                    Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\Citrix_GTLicensingProv");
                if (localMachine != null)
                {
                    string ctxstartup = localMachine.GetValue("Start").ToString();
                    if (ctxstartup.Equals("0"))
                    {
                    }

                    if (ctxstartup.Equals("1"))
                    {
                    }

                    if (ctxstartup.Equals("2"))
                    {
                    }

                    if (ctxstartup.Equals("3"))
                    {
                    }

                    if (ctxstartup.Equals("4"))
                    {
                    }
                    localMachine.Close();
                }
            }
            catch (Exception lm)
            {
                lm.ToString();
            }
        }

        /// <summary>
        /// Reads the web services for licensing service and its registry entry into the
        /// GlobalServicesClass fields. A missing service is passed over silently, leaving the
        /// display name, name and status fields at their earlier values.
        /// </summary>
        private void bgwGetCitrixWebServicesforLicensing_DoWork(object sender, DoWorkEventArgs e)
        {
            //Get "Citrix Web Services for Licensing" Service
            try
            {
                ServiceController sc = new ServiceController("CitrixWebServicesforLicensing");
                GlobalServicesClass.g_ObrotroWebServicesforLicensingDisplayName = sc.DisplayName.ToString();
                GlobalServicesClass.g_ObrotroWebServicesforLicensingName = sc.ServiceName.ToString();
                GlobalServicesClass.g_ObrotroWebServicesforLicensingStatus = sc.Status.ToString();
            }
            catch
            {
        
            }

            try
            {
                // As in the other service workers, missing ObjectName or Start makes ToString
                // throw, and the catch below drops the rest of this block.
                RegistryKey localMachine =
                    Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\CitrixWebServicesforLicensing");
                if (localMachine != null)
                {
                    GlobalServicesClass.g_ObrotroWebServicesforLicensingLogonAs = localMachine.GetValue("ObjectName").ToString();

                    GlobalServicesClass.g_ObrotroWebServicesforLicensingstartType = localMachine.GetValue("Start").ToString();
                   
                    GlobalServicesClass.g_ObrotroWebServicesforLicensingDelayedAutoStart = Convert.ToString(localMachine.GetValue("DelayedAutoStart"));
                    localMachine.Close();
                }
            }
            catch (Exception lm)
            {
                lm.ToString();
            }
        }

        private void GetNetstat()
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            IPEndPoint[] tcpEndPoints = properties.GetActiveTcpListeners();
            TcpConnectionInformation[] connections = properties.GetActiveTcpConnections();

            foreach (TcpConnectionInformation c in connections)
            {
            }

            IPEndPoint[] udpEndPoints = properties.GetActiveUdpListeners();

            foreach (IPEndPoint endpoint in udpEndPoints)
            {
            }
        }

        /// <summary>
        /// Writes a fixed series of section headings to "License Server Details.txt" in an LSOutput
        /// folder beside the executable. The first call, WriteAllText, replaces any earlier report,
        /// and the folder must already exist or DirectoryNotFoundException is thrown. Apart from
        /// the headings, the report contains only the tbLMStat text as it stands when this runs and
        /// the tool's name and version.
        /// </summary>
        private void CreateReport()
        {
            //create the file
            var reportName = Path.GetDirectoryName(Application.ExecutablePath) + @"\LSOutput\License Server Details.txt";
            File.WriteAllText(reportName, "====================================" + Environment.NewLine + "WINDOWS INFORMATION" + Environment.NewLine + "====================================" + Environment.NewLine);

            File.AppendAllText(reportName, "====================================" + Environment.NewLine + "LICENSE SERVER DETAILS" + Environment.NewLine + "====================================" + Environment.NewLine);

            File.AppendAllText(reportName, "====================================" + Environment.NewLine + "CITRIX LICENSING SERVICE DETAILS" + Environment.NewLine + "====================================" + Environment.NewLine);

            File.AppendAllText(reportName, "====================================" + Environment.NewLine + "CITRIX LICENSING CONFIG SERVICE DETAILS" + Environment.NewLine + "====================================" + Environment.NewLine);

            File.AppendAllText(reportName, "====================================" + Environment.NewLine + "CITRIX LICENSING SUPPORT SERVICE DETAILS" + Environment.NewLine + "====================================" + Environment.NewLine);

            File.AppendAllText(reportName, "====================================" + Environment.NewLine + "CITRIX LICENSING WMI SERVICE DETAILS" + Environment.NewLine + "====================================" + Environment.NewLine);

            File.AppendAllText(reportName, "====================================" + Environment.NewLine + "CURRENTLY RUNNING PROCESSES" + Environment.NewLine + "====================================" + Environment.NewLine);

            File.AppendAllText(reportName, "====================================" + Environment.NewLine + "LMSTAT -a RESULT" + Environment.NewLine + "====================================" + Environment.NewLine);

            File.AppendAllText(reportName, tbLMStat.Text + Environment.NewLine);

            File.AppendAllText(reportName, "====================================" + Environment.NewLine + "NETSTAT -a RESULT" + Environment.NewLine + "====================================" + Environment.NewLine);

            File.AppendAllText(reportName,"====================================" + Environment.NewLine + "Logging" + Environment.NewLine + "====================================" + Environment.NewLine);

            File.AppendAllText(reportName, "====================================" + Environment.NewLine + "TOOL DETAILS" + Environment.NewLine + "====================================" + Environment.NewLine);

            File.AppendAllText(reportName, "Name: " + Application.ProductName + Environment.NewLine + "Version: " + Application.ProductVersion + Environment.NewLine);
        }

        /// <summary>
        /// Returns true only when the license server install key exists and its ProductVersion is
        /// at least 11.9. Before returning true, it writes the Version and ProductVersion values to
        /// the license info report; otherwise it shows a message or closes the form.
        /// tsBtnCollect_Click stops the collection when the result is false.
        /// </summary>
        private bool CheckLSVer()
        {
            bool supported = false;
            try
            {
                // A 64-bit process reads the 32-bit registry view through WOW6432Node; a 32-bit
                // process reads the plain path, which Windows redirects there.
                if (IntPtr.Size == 8)
                {
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Citrix\\LicenseServer\\Install");
                    if (rk == null)
                    {
                        // In the 64-bit branch, a missing key closes the form first and then
                        // records the notice in the license info report.
                        Close();
                        //write info to file
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName,
                                           "License Version: \t" +
                                           "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." +
                                           Environment.NewLine);                        
                        return false;
                    }
                    var minsupportedLSver = "11.9";
                    // If ProductVersion is missing, the cast gives null and new Version(null)
                    // throws ArgumentNullException. Text that is not a version throws
                    // FormatException or ArgumentException. Each of these ends in the empty catch,
                    // which returns false.
                    var tLicenseVer = (string) rk.GetValue("ProductVersion");
                    var minVersion = new Version(minsupportedLSver);
                    var productVersion = new Version(tLicenseVer);
                    if (productVersion >= minVersion)
                    {
                        supported = true;
                        //write info to file
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName,
                                           "License Version: \t" + rk.GetValue("Version").ToString() + Environment.NewLine);
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName,
                                           "Product Version: \t" + rk.GetValue("ProductVersion").ToString() + Environment.NewLine);
                        rk.Close();
                    }
                    else
                    {
                        // An older server gets a message naming its Version value; the key is then
                        // closed and the form too.
                        MessageBox.Show("The License Server Data Collection Tool is not supported on License Server version " +                                        rk.GetValue("Version").ToString());
                        rk.Close();
                        Close();
                    }
                }
                else
                {
                    RegistryKey rk =Registry.LocalMachine.OpenSubKey("SOFTWARE\\Citrix\\LicenseServer\\Install");
                    if (rk == null)
                    {
                        // The 32-bit branch reports a missing key in a message box and ends the
                        // whole application instead of writing to the report.
                        MessageBox.Show("No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server.");
                        Invoke((MethodInvoker)delegate()
                        {
                            Application.Exit();
                        });
                        return false;
                    }
                    var minsupportedLSver = "11.9";
                    var tLicenseVer = (string) rk.GetValue("ProductVersion");
                    var minVersion = new Version(minsupportedLSver);
                    var productVersion = new Version(tLicenseVer);
                    if (productVersion >= minVersion)
                    {
                        supported = true;
                        //write info to file
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName,
                                           "License Version: \t" + rk.GetValue("Version").ToString() + Environment.NewLine);
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName,
                                           "Product Version: \t" + rk.GetValue("ProductVersion").ToString() + Environment.NewLine);
                        rk.Close();
                    }
                    else
                    {
                        // An older server on the 32-bit branch gets a message and the application
                        // exits; supported stays false.
                        MessageBox.Show("LSQuery is not supported on License Server version " + rk.GetValue("Version").ToString());
                        rk.Close();
                        Invoke((MethodInvoker)delegate()
                        {
                            Application.Exit();
                        });
                    }
                }
            }
            catch
            {
            }
            // supported is set to true before the report lines are written, so an exception during
            // those writes still returns true, and the collection goes ahead.
            return supported;
        }
        #endregion

        #region gui
        /// <summary>
        /// Starts a collection run. If the version check fails, nothing else happens. Otherwise
        /// every result panel is hidden, the activity indicator and the collecting label are shown,
        /// the host name is set, and control passes to bgwCreateOutputDir.
        /// </summary>
        private void tsBtnCollect_Click(object sender, EventArgs e)
        {            
            if (!CheckLSVer())
            {
                return;
            }
            toolStrip2.Visible = false;
            
            //hide group boxes
            gbWinInfo.Visible = false;
            gbLicSvrDetails.Visible = false;
            gbLMStat.Visible = false;
            gbNetstat.Visible = false;
            gbProcesses.Visible = false;
            gbServiceDetails.Visible = false;
            gbUDADMIN.Visible = false;

            //hide stuff
            btnLMStat.Visible = false;
            //make progress bar visible    
            pbActivityIndicator.Visible = true;
            lblCollecting.Visible = true;

            //set the host name 
            GlobalSystemInfoClass.g_hostName = Dns.GetHostName();
            // DoEvents lets the newly shown indicator and label paint before the background chain
            // begins.
            Application.DoEvents();

            // ClearAll runs just before the first worker, so earlier zip, completion and service
            // text is gone before new output arrives.
            ClearAll();
            bgwCreateOutputDir.RunWorkerAsync();
        }

        /// <summary>
        /// -nogui: the same collection as the Collect button, with the window never shown; the program ends when it has cleaned up,
        /// when the compression failed (the folder stays), or when a failed check closes the form
        /// </summary>
        public void CollectNoGui()
        {
            // Creating the handle lets Invoke and the workers' completion callbacks reach this
            // form even though it is never shown; Invoke needs a window handle.
            CreateHandle();
            // Any path that closes the form ends the process, including the failed install check
            // in bgwGetUdadmin_DoWork and the 64-bit paths of CheckLSVer.
            FormClosed += delegate { Application.Exit(); };
            bgwCleanUp.RunWorkerCompleted += delegate { Application.Exit(); };
            // These handlers run after any completion handler attached earlier. If that handler
            // started bgwCleanUp after a successful compression, IsBusy is true, and the exit
            // waits for the cleanup handler above. On failure no cleanup runs, and the program
            // exits here.
            bgwCompressFiles.RunWorkerCompleted += delegate { if (!bgwCleanUp.IsBusy) Application.Exit(); };
            // The run goes through the same button handler, so an unsupported server makes it
            // return at once, after CheckLSVer has already shown its message or closed the form.
            tsBtnCollect_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each click opens a new, non-modal help window.
        /// </summary>
        private void tsBtnHelp_Click(object sender, EventArgs e)
        {  
            Form2 help = new Form2();
            help.Show();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }


        /// <summary>
        /// The first service worker hands on to the port service worker, so the service reads run
        /// one at a time.
        /// </summary>
        private void bgwGetCTXLICENSINGServiceDetail_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwGetCTXLSPORTServiceDetail.RunWorkerAsync();
        }

        /// <summary>
        /// After the port service, the configuration service worker is started next.
        /// </summary>
        private void bgwGetCTXLSPORTServiceDetail_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwGetCTXLICENSINGCONFIGServiceDetail.RunWorkerAsync();
        }
        #endregion
    }
}
