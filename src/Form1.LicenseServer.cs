/*
 * Gathers facts about a locally installed license server into text reports under the tool's own
 * folder, then loads those reports into the form's grids and text box. Each step is a
 * BackgroundWorker whose RunWorkerCompleted handler starts the next worker, so the collectors run
 * one at a time in a fixed chain. Settings are read from the license server's Install key under
 * HKLM, picking the WOW6432Node view when the process is 64-bit. The workers share state through
 * GlobalSystemInfoClass: bgwGetLicVer sets the report path that later collectors append to, and
 * bgwGetLSInsDir records the install directory that the copy workers build their source paths
 * from. The parse workers run later and read back the same report files.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace LSQUERY
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Starts the license report: it fixes the report path, reads ProductVersion and Version
        /// from the Install key, and writes them only if ProductVersion is at least 11.9. The
        /// 64-bit branch handles a missing key by writing to the report and closing the form. The
        /// 32-bit branch shows a message box and exits the application. Any exception is shown in a
        /// message box and the worker ends normally.
        /// </summary>
        private void bgwGetLicVer_DoWork(object sender, DoWorkEventArgs e)
        {
            // With the executable in C:\Tool and host name SRV1, this gives
            // C:\Tool\SRV1\LSInfo\LSInfo.txt. File.AppendAllText creates the file if needed but
            // not its folders, so SRV1\LSInfo must already exist.
            GlobalSystemInfoClass.g_LicInfoRptName = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + GlobalSystemInfoClass.g_hostName + "\\LSInfo\\LSInfo.txt";

            // Detecting License Installation Directory
            try
            {
                RegistryKey rk;

                // IntPtr.Size is 8 only in a 64-bit process. That process reads the WOW6432Node
                // view, where the registry keeps values written by 32-bit installers.
                if (IntPtr.Size == 8)
                {
                    //Compare result.
                    rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Citrix\\LicenseServer\\Install");
                    // OpenSubKey returns null when the key is absent, which is treated as no
                    // license server being installed.
                    if (rk == null)
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "License Version: \t" + "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." + Environment.NewLine);
                        this.Invoke((MethodInvoker)(() => Close()));
                        return;
                    }

                    // A missing ProductVersion value casts to null, and new Version(null) then
                    // throws. The catch below reports that exception.
                    string minLicenseVer = "11.9", productVer = (string)rk.GetValue("ProductVersion");

                    Version minVersion, productVersion;
                    minVersion = new Version(minLicenseVer);
                    productVersion = new Version(productVer);

                    if (productVersion >= minVersion)
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "License Version: \t" + rk.GetValue("Version").ToString() + Environment.NewLine);
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Product Version: \t" + rk.GetValue("ProductVersion").ToString() + Environment.NewLine);
                        rk.Close();
                    }
                    else
                    {
                        // Below the minimum version, nothing is written to the report and the user
                        // is told which Version value was found.
                        MessageBox.Show("The License Server Data Collection Tool is not supported on License Server version " + rk.GetValue("Version").ToString());
                        rk.Close();
                        this.Invoke((MethodInvoker)(() => Close()));
                    }
                }
                else
                {
                    //Compare result.
                    rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Citrix\\LicenseServer\\Install");
                    // On a 32-bit process the same key is read without the WOW6432Node segment.
                    if (rk == null)
                    {

                        MessageBox.Show("No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server.");
                            this.Invoke((MethodInvoker)(() => Application.Exit()));  
                            return;
                    }

                    string minLicenseVer = "11.9", productVer = (string)rk.GetValue("ProductVersion");

                    Version minVersion, productVersion;
                    minVersion = new Version(minLicenseVer);
                    productVersion = new Version(productVer);

                    if (productVersion >= minVersion)
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "License Version: \t" + rk.GetValue("Version").ToString() + Environment.NewLine);
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Product Version: \t" + rk.GetValue("ProductVersion").ToString() + Environment.NewLine);
                        rk.Close();
                    }
                    else
                    {
                        MessageBox.Show("The License Server Data Collection Tool is not supported on License Server version " + rk.GetValue("Version").ToString());
                        rk.Close();
                        this.Invoke((MethodInvoker)(() => Application.Exit()));  
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Links the chain: once process info is collected, the license version step runs.
        /// </summary>
        private void bgwGetProcessInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwGetLicVer.RunWorkerAsync();
        }
        /// <summary>
        /// Appends the install directory to the report and stores it in
        /// GlobalSystemInfoClass.g_LSInstallDir for the log, config and MyFiles copy workers. The
        /// 64-bit branch also records the WSL directory and version.
        /// </summary>
        private void bgwGetLSInsDir_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                //Compare result.
                if (IntPtr.Size == 8)
                {
                    RegistryKey rk;
                    rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Citrix\\LicenseServer\\Install");
                    if (rk == null)
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "License Installation Directory: \t" + "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." + Environment.NewLine);
                        this.Invoke((MethodInvoker)(() => Close()));
                        return;
                    }
                    // A missing LS_Install_Dir value makes ToString throw on null. The catch shows
                    // that error, and nothing further is written or stored.
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "License Installation Directory: \t" + rk.GetValue("LS_Install_Dir").ToString() + Environment.NewLine);
                    // Convert.ToString turns a missing value into an empty string, so this line is
                    // still written, with nothing after the tab.
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "WSL Install Directory: \t" + Convert.ToString(rk.GetValue("wsl_Install_Dir")) + Environment.NewLine);
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "WSL Version: \t" + Convert.ToString(rk.GetValue("WSLVersion")) + Environment.NewLine);
                    // The copy workers append "Logs\\", "Conf\\" or "..\\MyFiles\\" to this value,
                    // so it is used as a directory path ending in a backslash.
                    GlobalSystemInfoClass.g_LSInstallDir = rk.GetValue("LS_Install_Dir").ToString();
                    GlobalSystemInfoClass.g_WSLInstallDir = Convert.ToString(rk.GetValue("wsl_Install_Dir"));
                    rk.Close();
                }
                else
                {
                    RegistryKey rk;
                    rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Citrix\\LicenseServer\\Install");
                    if (rk == null)
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "License Installation Directory: \t" + "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." + Environment.NewLine);
                        this.Invoke((MethodInvoker)(() => Close()));
                        return;
                    }
                    // The 32-bit branch writes only the install directory and leaves
                    // g_WSLInstallDir unchanged.
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "License Installation Directory: \t" + rk.GetValue("LS_Install_Dir").ToString() + Environment.NewLine);
                    GlobalSystemInfoClass.g_LSInstallDir = rk.GetValue("LS_Install_Dir").ToString();
                    rk.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                
            }

        }

        /// <summary>
        /// After the version step, the install directory step runs.
        /// </summary>
        private void bgwGetLicVer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwGetLSInsDir.RunWorkerAsync();
        }

        /// <summary>
        /// Opens the options file next to the install directory and reports two Yes/No lines,
        /// depending on whether the text "#NOLOG IN" and the text "#NOLOG OUT" appear anywhere in
        /// it. A missing file or registry value throws, and the catch shows the error.
        /// </summary>
        private void bgwGetLoggingInfo_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {
                //Compare result.
                if (IntPtr.Size == 8)
                {
                    RegistryKey rk;
                    rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Citrix\\LicenseServer\\Install");
                    if (rk == null)
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "License Installation Directory: \t" + "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." + Environment.NewLine);
                        this.Invoke((MethodInvoker)(() => Close()));
                        return;
                    }
                    // Replace is case-sensitive and changes every occurrence. For example,
                    // C:\Lic\ls\ becomes C:\Lic\myfiles\citrix.opt, while a path ending in LS\ is
                    // left unchanged.
                    string path = rk.GetValue("LS_Install_Dir").ToString(), optpath = path.Replace("ls\\", "myfiles\\citrix.opt");
                    StreamReader myFile = new StreamReader(optpath);
                    string fContents = myFile.ReadToEnd();
                    myFile.Close();

                    string search = "#NOLOG IN";
                    string search2 = "#NOLOG OUT";
                    // The pattern has no regex metacharacters, so this is a case-sensitive
                    // substring test. Any line containing the text counts, wherever it sits in the
                    // line.
                    if (Regex.IsMatch(fContents, search))
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Checkins Enabled? \t" + "Yes" + Environment.NewLine);
                    }
                    else
                    {

                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Checkins Enabled? \t" + "No" + Environment.NewLine);
                    }

                    // This check is independent of the first one, so both, either or neither of
                    // the two report lines can read Yes.
                    if (Regex.IsMatch(fContents, search2))
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Checkouts Enabled? \t" + "Yes" + Environment.NewLine);
                    }
                    else
                    {

                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Checkouts Enabled? \t" + "No" + Environment.NewLine);
                    }
                    rk.Close();
                }
                else
                {
                    RegistryKey rk;
                    rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Citrix\\LicenseServer\\Install");
                    if (rk == null)
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "License Installation Directory: \t" + "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." + Environment.NewLine);
                        this.Invoke((MethodInvoker)(() => Close()));
                        return;
                    }
                    // Same derivation of the options file path as in the 64-bit branch.
                    string path = rk.GetValue("LS_Install_Dir").ToString(), optpath = path.Replace("ls\\", "myfiles\\citrix.opt");
                    StreamReader myFile = new StreamReader(optpath);
                    string fContents = myFile.ReadToEnd();
                    myFile.Close();
                    string search = "#NOLOG IN";
                    string search2 = "#NOLOG OUT";
                    if (Regex.IsMatch(fContents, search))
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Checkins Enabled? \t" + "Yes" + Environment.NewLine);
                    }
                    else
                    {

                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Checkins Enabled? \t" + "No" + Environment.NewLine);
                    }

                    if (Regex.IsMatch(fContents, search2))
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Checkouts Enabled? \t" + "Yes" + Environment.NewLine);
                    }
                    else
                    {

                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Checkouts Enabled? \t" + "No" + Environment.NewLine);
                    }
                    rk.Close();
                }
            }
            catch (Exception ed)
            {
                MessageBox.Show(ed.ToString());
                
            }





        }

        /// <summary>
        /// After the install directory step, bgwGetWSLInfo runs.
        /// </summary>
        private void bgwGetLSInsDir_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwGetWSLInfo.RunWorkerAsync();
        }

        /// <summary>
        /// Reads the license server, vendor daemon and web server ports, plus the daemon's
        /// logOverwrite flag, from conf\server.xml under the install directory. There is no
        /// try/catch here. A missing node or attribute throws NullReferenceException, which
        /// BackgroundWorker puts in e.Error. The completed handler does not read e.Error and starts
        /// bgwGetLMStat anyway.
        /// </summary>
        private void bgwParseServerXML_DoWork(object sender, DoWorkEventArgs e)
        {
            RegistryKey rk;
            // Branches on the process width, like the other registry readers.
            if (IntPtr.Size == 8)
            {
                rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Citrix\\LicenseServer\\Install");
                if (rk == null)
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "LS Port: \t" + "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." + Environment.NewLine);
                    this.Invoke((MethodInvoker)(() => Close()));
                    return;
                }
                string licserverxmlpath = rk.GetValue("LS_Install_Dir").ToString() + "conf\\server.xml";


                if (File.Exists(licserverxmlpath))
                {
                    XmlDocument serverxml = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities that the
                    // file refers to.
                    serverxml.XmlResolver = null;
                    serverxml.Load(licserverxmlpath);
                    //LicesenseServer Port 
                    XmlNode licenseServer = serverxml.SelectSingleNode("/configuration/licenseServer");
                    string strlsport = licenseServer.Attributes["port"].InnerText;
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "LS Port: \t" + strlsport.ToString() + Environment.NewLine);
                    //Vendor Daemon Port 
                    XmlNode daemon = serverxml.SelectSingleNode("/configuration/licenseServer/vendorDaemons/daemon");
                    string strvdport = daemon.Attributes["port"].InnerText;
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Vendor Daemon Port: \t" + strvdport.ToString() + Environment.NewLine);
                    //Mgmt Port
                    XmlNode webServer = serverxml.SelectSingleNode("/configuration/webServer");
                    string strmgmtport = webServer.Attributes["port"].InnerText;
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Mgmt Port: \t" + strmgmtport.ToString() + Environment.NewLine);
                    string strlogOverwrite = daemon.Attributes["logOverwrite"].InnerText;
                    // This is an exact, case-sensitive match, so "True" or "TRUE" in the file is
                    // reported as False.
                    if (strlogOverwrite.ToString() == "true")
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Overwrite Citrix Log? \t" + "True" + Environment.NewLine);
                    }
                    else
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Overwrite Citrix Log? \t" + "False" + Environment.NewLine);
                    }
                }
                else
                {
                    // When server.xml is absent, only this line is written and no port lines
                    // appear in the report.
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Server.xml: \t" + "Server.xml Missing" + Environment.NewLine);
                }
            }
            else
            {
                rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Citrix\\LicenseServer\\Install");
                if (rk == null)
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "LS Port: \t" + "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." + Environment.NewLine);
                    MessageBox.Show("No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server.");
                    this.Invoke((MethodInvoker)(() => Close()));
                    return;
                }
                string licserverxmlpath = rk.GetValue("LS_Install_Dir").ToString() + "conf\\server.xml";
                if (File.Exists(licserverxmlpath))
                {
                    XmlDocument serverxml = new XmlDocument();
                    serverxml.XmlResolver = null;
                    serverxml.Load(licserverxmlpath);
                    //LicesenseServer Port 
                    XmlNode licenseServer = serverxml.SelectSingleNode("/configuration/licenseServer");
                    string strlsport = licenseServer.Attributes["port"].InnerText;
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "LS Port: \t" + strlsport.ToString() + Environment.NewLine);
                    //Vendor Daemon Port 
                    XmlNode daemon = serverxml.SelectSingleNode("/configuration/licenseServer/vendorDaemons/daemon");
                    string strvdport = daemon.Attributes["port"].InnerText;
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Vendor Daemon Port: \t" + strvdport.ToString() + Environment.NewLine);
                    //Mgmt Port
                    XmlNode webServer = serverxml.SelectSingleNode("/configuration/webServer");
                    string strmgmtport = webServer.Attributes["port"].InnerText;
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Mgmt Port: \t" + strmgmtport.ToString() + Environment.NewLine);
                    string strlogOverwrite = daemon.Attributes["logOverwrite"].InnerText;
                    if (strlogOverwrite.ToString() == "true")
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Overwrite Citrix Log? \t" + "True" + Environment.NewLine);
                    }
                    else
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Overwrite Citrix Log? \t" + "False" + Environment.NewLine);
                    }
                }
                else
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "Server.xml: \t" + "Server.xml Missing" + Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// After the logging step, bgwIsXAServer runs.
        /// </summary>
        private void bgwGetLoggingInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwIsXAServer.RunWorkerAsync();
        }

        /// <summary>
        /// After server.xml is parsed, the lmstat step runs.
        /// </summary>
        private void bgwParseServerXML_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwGetLMStat.RunWorkerAsync();
        }
        /// <summary>
        /// Runs the executable named lmstat from the install directory with -a and -c pointing at
        /// the myfiles directory. It appends its standard output to a separate report, LSMStat.txt.
        /// An exception is both shown and appended to that report.
        /// </summary>
        private void bgwGetLMStat_DoWork(object sender, DoWorkEventArgs e)
        {
            // The path is built the same way as LSInfo.txt, in the same LSInfo folder, which
            // bgwParseNOWLMStat later reads.
            GlobalSystemInfoClass.g_LMStatInfoRptName = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + GlobalSystemInfoClass.g_hostName + "\\LSInfo\\LSMStat.txt";
            try
            {
                RegistryKey rk;

                //Compare result.
                if (IntPtr.Size == 8)
                {
                    rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Citrix\\LicenseServer\\Install");
                    if (rk == null)
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LMStatInfoRptName, "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." + Environment.NewLine);
                        this.Invoke((MethodInvoker)(() => Close()));
                        return;
                    }
                    string path = rk.GetValue("LS_Install_Dir").ToString();
                    rk.Close();
                    // Unlike the options file path, this gives a directory with no trailing
                    // backslash. For example, C:\Lic\ls\ becomes C:\Lic\myfiles, and that value is
                    // quoted in the -c argument.
                    string file = path.Replace("ls\\", "myfiles");
                    Process p = new Process();
                    // The install directory ends in a backslash, so plain concatenation gives a
                    // full path such as C:\Lic\ls\lmstat.
                    ProcessStartInfo pInfo = new ProcessStartInfo(path + "lmstat");
                    string arg = "-a -c \"" + file + "\"";
                    pInfo.Arguments = arg;
                    // Redirecting standard output requires UseShellExecute to be false. Standard
                    // error is not redirected, so it is not captured in the report.
                    pInfo.UseShellExecute = false;
                    pInfo.RedirectStandardOutput = true;
                    pInfo.CreateNoWindow = true;
                    p.StartInfo = pInfo;
                    p.Start();
                    StreamReader stdout = p.StandardOutput;
                    // ReadToEnd blocks until the child closes its output, so the whole listing is
                    // in the report before Close runs.
                    File.AppendAllText(GlobalSystemInfoClass.g_LMStatInfoRptName, stdout.ReadToEnd());
                    p.Close();

                }
                else
                {
                    rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Citrix\\LicenseServer\\Install");
                    if (rk == null)
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_LMStatInfoRptName, "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." + Environment.NewLine);
                        this.Invoke((MethodInvoker)(() => Close()));
                        return;
                    }
                    string path = rk.GetValue("LS_Install_Dir").ToString();
                    rk.Close();
                    string file = path.Replace("ls\\", "myfiles");
                    Process p = new Process();
                    ProcessStartInfo pInfo = new ProcessStartInfo(path + "lmstat");


                    string arg = "-a -c \"" + file + "\"";
                    pInfo.Arguments = arg;
                    pInfo.UseShellExecute = false;
                    pInfo.RedirectStandardOutput = true;
                    pInfo.CreateNoWindow = true;
                    p.StartInfo = pInfo;
                    p.Start();
                    StreamReader stdout = p.StandardOutput;
                    File.AppendAllText(GlobalSystemInfoClass.g_LMStatInfoRptName, stdout.ReadToEnd());
                    p.Close();

                }
            }
            catch (Exception ex)
            {
                // The error is shown and also written into LSMStat.txt, so a failed run leaves a
                // trace in that report.
                MessageBox.Show(ex.ToString());
                File.AppendAllText(GlobalSystemInfoClass.g_LMStatInfoRptName, ex.ToString());
            }
        }

        /// <summary>
        /// Copies the top-level files of the install directory's Logs folder into SRV1\LSInfo\Logs
        /// next to the executable. It relies on g_LSInstallDir having been set; if it is still
        /// null, the concatenation yields the relative path "Logs\\".
        /// </summary>
        private void bgwGetLSLogs_DoWork(object sender, DoWorkEventArgs e)
        {

            string defLoc = Path.GetDirectoryName(Application.ExecutablePath);
            string sourcePath = GlobalSystemInfoClass.g_LSInstallDir + "Logs\\";
            string fileName = "";
            string destFile = defLoc + "\\" + GlobalSystemInfoClass.g_hostName.ToString() + "\\LSInfo\\Logs";
            string destinationFile = Path.Combine(destFile, fileName);
            // When the source folder is missing, the worker only reports it and the chain carries
            // on.
            if (Directory.Exists(sourcePath))
            {
                // GetFiles lists files directly in the folder only, so subfolders and their
                // contents are not copied.
                string[] files = Directory.GetFiles(sourcePath);
                foreach (string file in files)
                {
                    fileName = Path.GetFileName(file);
                    destinationFile = Path.Combine(destFile, fileName);
                    // Overwrite is true, so rerunning replaces earlier copies. File.Copy throws if
                    // the destination folder does not exist. That exception ends this worker
                    // through e.Error and is not read by the completed handler.
                    File.Copy(file, destinationFile, true);
                }
            }
            else
            {
                // A message box from a worker thread is routed through Invoke so it is shown on
                // the UI thread.
                this.Invoke((MethodInvoker)(() => MessageBox.Show("GETLSLogs: Source path does not exist!")));
            }
        }

        /// <summary>
        /// After lmstat, log collection runs.
        /// </summary>
        private void bgwGetLMStat_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwGetLSLogs.RunWorkerAsync();
        }

        /// <summary>
        /// Same copy pattern as bgwGetLSLogs, for the Conf folder into LSInfo\Conf.
        /// </summary>
        private void bgwGetLSConfig_DoWork(object sender, DoWorkEventArgs e)
        {
            string defLoc = Path.GetDirectoryName(Application.ExecutablePath);
            // Windows paths are case-insensitive, so "Conf\\" here and "conf\\server.xml" in
            // bgwParseServerXML point to the same folder.
            string sourcePath = GlobalSystemInfoClass.g_LSInstallDir + "Conf\\";
            string fileName = "";
            string destFile = defLoc + "\\" + GlobalSystemInfoClass.g_hostName.ToString() + "\\LSInfo\\Conf";
            string destinationFile = Path.Combine(destFile, fileName);
            if (Directory.Exists(sourcePath))
            {
                string[] files = Directory.GetFiles(sourcePath);
                foreach (string file in files)
                {
                    fileName = Path.GetFileName(file);
                    destinationFile = Path.Combine(destFile, fileName);
                    File.Copy(file, destinationFile, true);
                }
            }
            else
            {
                this.Invoke((MethodInvoker)(() => MessageBox.Show("GETLSConfig: Source path does not exist!")));
            }
        }

        /// <summary>
        /// After the logs are copied, bgwGetWebServicesLogs runs.
        /// </summary>
        private void bgwGetLSLogs_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwGetWebServicesLogs.RunWorkerAsync();
        }

        /// <summary>
        /// Same copy pattern, for the MyFiles folder that sits beside the install directory.
        /// </summary>
        private void bgwGetMyFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            string defLoc = Path.GetDirectoryName(Application.ExecutablePath);
            // The ".." climbs one level from the install directory. For example,
            // C:\Lic\LS\..\MyFiles\ resolves to C:\Lic\MyFiles\.
            string sourcePath = GlobalSystemInfoClass.g_LSInstallDir + "..\\MyFiles\\";
            string fileName = "";
            string destFile = defLoc + "\\" + GlobalSystemInfoClass.g_hostName.ToString() + "\\LSInfo\\MyFiles";
            string destinationFile = Path.Combine(destFile, fileName);
            if (Directory.Exists(sourcePath))
            {
                string[] files = Directory.GetFiles(sourcePath);
                foreach (string file in files)
                {
                    fileName = Path.GetFileName(file);
                    destinationFile = Path.Combine(destFile, fileName);
                    File.Copy(file, destinationFile, true);
                }
            }
            else
            {
                this.Invoke((MethodInvoker)(() => MessageBox.Show("GETMyFiles: Source path does not exist!")));
            }
        }

        /// <summary>
        /// After the configuration files are copied, MyFiles is copied.
        /// </summary>
        private void bgwGetLSConfig_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwGetMyFiles.RunWorkerAsync();
        }

        /// <summary>
        /// After MyFiles is copied, bgwGetUdadmin runs.
        /// </summary>
        private void bgwGetMyFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwGetUdadmin.RunWorkerAsync();
        }

        /// <summary>
        /// Shows the Windows info group and fills dgvWinInfo from WinInfo\SysInfo.txt, one
        /// tab-separated Item/Value pair per line. The three parse-and-bind workers follow the same
        /// pattern, and each builds its own DataSet so no table is shared between workers.
        /// </summary>
        private void bgwParseNOWSysInfo_DoWork(object sender, DoWorkEventArgs e)
        {
            // Controls can only be touched on the UI thread, so styling and visibility are set
            // through Invoke before the slow file work starts.
            this.Invoke((MethodInvoker)(() =>
            {
                gbWinInfo.Visible = true;
                dgvWinInfo.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                dgvWinInfo.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }));
            string delimiter = "\t";
            string dataTableName = "SystemInfo";
            string defLoc = Path.GetDirectoryName(Application.ExecutablePath);
            string fileName = defLoc + "\\" + GlobalSystemInfoClass.g_hostName + "\\WinInfo\\SysInfo.txt";


            string[] splitted;

            DataSet dataset = new DataSet();
            StreamReader readFile = new StreamReader(fileName);
            dataset.Tables.Add(dataTableName);
            dataset.Tables[dataTableName].Columns.Add("Item");
            dataset.Tables[dataTableName].Columns.Add("Value");
            string fileContents = readFile.ReadToEnd();
            readFile.Close();
            // If the file ends with a newline, the split leaves a final empty string. That empty
            // line becomes a row with an empty Item and no Value.
            string[] parsedtxt = fileContents.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            foreach (string line in parsedtxt)
            {
                // For example, "License Version: \t11.16" splits into "License Version: " and
                // "11.16". The label keeps its trailing colon and space.
                splitted = line.Split(delimiter.ToCharArray());
                // Rows.Add fills any columns past the supplied values with nulls. A line with more
                // tab-separated parts than the table has columns makes Add throw
                // ArgumentException.
                dataset.Tables[dataTableName].Rows.Add(splitted);
            }
            // The table is built off the UI thread and only bound to the grid through Invoke.
            this.Invoke((MethodInvoker)(() => dgvWinInfo.DataSource = dataset.Tables[dataTableName]));
        }

        /// <summary>
        /// Same parse-and-bind pattern for LSInfo.txt, the report that bgwGetLicVer and the
        /// following collectors appended to, shown in dgvLicSvrDetails.
        /// </summary>
        private void bgwParseNOWLSInfo_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke((MethodInvoker)(() =>
            {
                gbLicSvrDetails.Visible = true;
                dgvLicSvrDetails.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                dgvLicSvrDetails.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }));
            string delimiter = "\t";
            string dataTableName = "LSInfo";
            string defLoc = Path.GetDirectoryName(Application.ExecutablePath);
            string fileName = defLoc + "\\" + GlobalSystemInfoClass.g_hostName + "\\LSInfo\\LSInfo.txt";

            string[] splitted;

            DataSet dataset = new DataSet();
            StreamReader readFile = new StreamReader(fileName);
            dataset.Tables.Add(dataTableName);
            dataset.Tables[dataTableName].Columns.Add("Item");
            dataset.Tables[dataTableName].Columns.Add("Value");
            string fileContents = readFile.ReadToEnd();
            readFile.Close();
            string[] parsedtxt = fileContents.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            foreach (string line in parsedtxt)
            {
                splitted = line.Split(delimiter.ToCharArray());
                dataset.Tables[dataTableName].Rows.Add(splitted);
            }
            this.Invoke((MethodInvoker)(() => dgvLicSvrDetails.DataSource = dataset.Tables[dataTableName]));
        }

        /// <summary>
        /// After system info is bound, the license server info is parsed.
        /// </summary>
        private void bgwParseNOWSysInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseNOWLSInfo.RunWorkerAsync();
        }

        /// <summary>
        /// Same parse-and-bind pattern for ProcessInfo.txt, with three columns per line.
        /// </summary>
        private void bgwParseNOWProcesses_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke((MethodInvoker)(() =>
            {
                gbProcesses.Visible = true;
                dgvProcesses.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                dgvProcesses.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }));
            string delimiter = "\t";
            string dataTableName = "ProcessInfo";
            string defLoc = Path.GetDirectoryName(Application.ExecutablePath);
            string fileName = defLoc + "\\" + GlobalSystemInfoClass.g_hostName + "\\WinInfo\\ProcessInfo.txt";

            string[] splitted;

            DataSet dataset = new DataSet();
            StreamReader readFile = new StreamReader(fileName);
            dataset.Tables.Add(dataTableName);
            // The column order must match the field order of each tab-separated line in
            // ProcessInfo.txt, because values are placed by position.
            dataset.Tables[dataTableName].Columns.Add("Name");
            dataset.Tables[dataTableName].Columns.Add("ID");
            dataset.Tables[dataTableName].Columns.Add("IsResponding");
            string fileContents = readFile.ReadToEnd();
            readFile.Close();
            string[] parsedtxt = fileContents.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            foreach (string line in parsedtxt)
            {
                splitted = line.Split(delimiter.ToCharArray());
                dataset.Tables[dataTableName].Rows.Add(splitted);
            }
            this.Invoke((MethodInvoker)(() => dgvProcesses.DataSource = dataset.Tables[dataTableName]));
        }

        /// <summary>
        /// After the license server info, the process list is parsed.
        /// </summary>
        private void bgwParseNOWLSInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseNOWProcesses.RunWorkerAsync();
        }

        /// <summary>
        /// After the process list, the lmstat output is shown.
        /// </summary>
        private void bgwParseNOWProcesses_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseNOWLMStat.RunWorkerAsync();
        }

        /// <summary>
        /// Shows the raw lmstat output from LSMStat.txt in a text box and hides btnLMStat.
        /// </summary>
        private void bgwParseNOWLMStat_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke((MethodInvoker)(() =>
            {
                gbLMStat.Visible = true;
                // The whole body runs inside Invoke, so this file read happens on the UI thread. A
                // missing file throws there, inside the Invoke call.
                tbLMStat.Text = File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "\\" + GlobalSystemInfoClass.g_hostName + "\\LSInfo\\LSMStat.txt");
                btnLMStat.Visible = false;
            }));
        }

        /// <summary>
        /// After the lmstat text is shown, bgwParseNOWSvsXML runs.
        /// </summary>
        private void bgwParseNOWLMStat_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseNOWSvsXML.RunWorkerAsync();
        }
    }
}
