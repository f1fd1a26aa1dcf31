/*
 * Turns the files left by a collection run into grids and text on this form, packs that output
 * into a zip, and reopens such a zip for viewing. Most steps are BackgroundWorker DoWork handlers,
 * and most RunWorkerCompleted handlers here start exactly one further worker, so the steps run one
 * after another in a fixed order. Apart from the compression handler, none of them reads e.Error,
 * so a step that throws still passes control on. Workers with NOW in their names read the folder
 * named after GlobalSystemInfoClass.g_hostName beside the executable. That run ends in compressing
 * and deleting the folder. The other workers read UnzipFolderName.g_UnZipFolderLoc, which
 * tsBtnOpen_Click fills.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Xml.Linq;
using System.Management;
using System.Diagnostics;
using Microsoft.Win32;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;

using ICSharpCode.SharpZipLib.Zip;

using LSQueryAdvanced;
  


namespace LSQUERY
{
    public partial class Form1 : Form
    {
        #region bgwParseNOWSvsXML
        /// <summary>
        /// Writes each Service element of services.xml from the just-collected host folder into
        /// rtbServiceDetails as a block of labelled lines, then colours every "Stopped" red. The
        /// whole body, including the file load, runs inside Invoke, so it executes on the UI thread
        /// and the form does not react to input until it returns.
        /// </summary>
        private void bgwParseNOWSvsXML_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    gbServiceDetails.Visible = true;
                    string executableLocation = Path.GetDirectoryName(Application.ExecutablePath);
                    // If the file is missing or is not well-formed XML, Load throws. Invoke
                    // rethrows the exception into DoWork, which ends it;
                    // bgwParseNOWSvsXML_RunWorkerCompleted does not check e.Error and still starts
                    // bgwParseNOWNetstat.
                    XDocument xdoc = XDocument.Load(executableLocation + "\\" + GlobalSystemInfoClass.g_hostName.ToString() + "\\WinInfo\\services.xml");

                    // The query is lazy, so elements are read while the foreach below runs. If a
                    // Service element lacks any of the six children, Element returns null and
                    // .Value throws NullReferenceException. The listing then stops at that
                    // service, and the blocks for earlier services stay in the box.
                    var results = from service in xdoc.Descendants("Service")
                                  select new
                                  {
                                      DisplayName = service.Element("DisplayName").Value,
                                      ServiceName = service.Element("ServiceName").Value,
                                      Status = service.Element("Status").Value,
                                      StartType = service.Element("StartType").Value,
                                      DelayedAutoStart = service.Element("DelayedAutoStart").Value,
                                      LogonAs = service.Element("LogonAs").Value
                                  };

                    foreach (var r in results)
                    {
                        rtbServiceDetails.AppendText("DisplayName: \t" + r.DisplayName + Environment.NewLine);
                        rtbServiceDetails.AppendText("ServiceName: \t" + r.ServiceName + Environment.NewLine);

                        // Both branches write the same raw Status text; the red highlight for
                        // stopped services comes from the regex pass after the loop.
                        if (r.Status.ToString().ToLower() == "stopped")
                        {
                            rtbServiceDetails.AppendText("Status: \t\t" + r.Status + Environment.NewLine);
                        }

                        if (r.Status.ToString().ToLower() != "stopped")
                        {
                            rtbServiceDetails.AppendText("Status: \t\t" + r.Status + Environment.NewLine);
                        }

                        // StartType holds a service's Start value as text, mapped to a word by the
                        // checks below. Any text other than "0" to "4", including an empty
                        // element, leaves startType empty, so the line reads "StartType:" followed
                        // only by the tab.
                        String startType = "";
                        if (r.StartType.Equals("0"))
                        {
                            startType = "Boot";
                        }
                        if (r.StartType.Equals("1"))
                        {
                            startType = "System";
                        }
                        if (r.StartType.Equals("2"))
                        {
                            startType = "Automatic";
                        }
                        if (r.StartType.Equals("3"))
                        {
                            startType = "Manual";
                        }
                        if (r.StartType.Equals("4"))
                        {
                            startType = "Disabled";
                        }
                        rtbServiceDetails.AppendText("StartType: \t" + startType.ToString() + Environment.NewLine);

                        String delayedAutoStart = "";
                        // Only the exact text "1" shows as "Yes"; "0", an empty element or any
                        // other value shows as "No".
                        if (r.DelayedAutoStart.Equals("1"))
                        {
                            delayedAutoStart = "Yes";
                        }
                        else
                        {
                            delayedAutoStart = "No";
                        }
                        rtbServiceDetails.AppendText("DelayedAutoStart: \t" + delayedAutoStart.ToString() + Environment.NewLine);
                        rtbServiceDetails.AppendText("LogonAs: \t" + r.LogonAs + Environment.NewLine);
                        // The underscore line and the line break that follows it separate one
                        // service block from the next.
                        rtbServiceDetails.AppendText("_______________________________________________");
                        rtbServiceDetails.AppendText(Environment.NewLine);
                    }

                    // The highlight pass runs only after all text is appended, because Select
                    // works on character offsets into the finished Text. The pattern is
                    // case-sensitive, so lower-case "stopped" stays uncoloured, and "Stopped" is
                    // coloured wherever it appears, not only on Status lines.
                    var parseTheseStrings = new Regex("Stopped");
                    foreach (Match match in parseTheseStrings.Matches(rtbServiceDetails.Text))
                    {
                        // Selecting the match and setting SelectionColor recolours just those
                        // seven characters. The selection is left on the last match when the loop
                        // ends.
                        rtbServiceDetails.Select(match.Index, match.Length);
                        rtbServiceDetails.SelectionColor = Color.Red;
                    }
                }
            ));
        }
        #endregion

        #region bgwParseNOWNetstat
        /// <summary>
        /// Reads Ports.txt from the collected host folder into a four-column table, one row per
        /// line, and binds it to dgvNetstat. Only the two short Invoke calls touch controls; the
        /// file read runs on the worker thread.
        /// </summary>
        private void bgwParseNOWNetstat_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    gbNetstat.Visible = true;
                    // Resetting the default cell colours makes the grid show black text on white
                    // whatever style it had before.
                    dgvNetstat.DefaultCellStyle.BackColor = Color.White;
                    dgvNetstat.DefaultCellStyle.ForeColor = Color.Black;
                }
            ));

            string delimiter = "\t";
            string strCommand = "Netstat";
            string executableLocation = Path.GetDirectoryName(Application.ExecutablePath);

            string sourcefile = executableLocation + "\\" + GlobalSystemInfoClass.g_hostName + "\\WinInfo\\Ports.txt";

            DataSet dataset = new DataSet();
            // If Ports.txt is absent, the StreamReader constructor throws FileNotFoundException.
            // DoWork then ends before the binding at its end, so dgvNetstat keeps whatever it
            // showed before.
            StreamReader reader = new StreamReader(sourcefile);

            // The four columns set how many tab-separated fields a line may carry.
            dataset.Tables.Add(strCommand);
            dataset.Tables[strCommand].Columns.Add("Prot");
            dataset.Tables[strCommand].Columns.Add("Local Address");
            dataset.Tables[strCommand].Columns.Add("Foreign Address");
            dataset.Tables[strCommand].Columns.Add("State");

            string fileContents = reader.ReadToEnd();
            reader.Close();

            // Splitting on Environment.NewLine, which is CR LF on Windows, means a file with bare
            // LF endings arrives as one single line. A final line break leaves one trailing empty
            // string, which becomes a row whose first cell is empty.
            string[] lines = fileContents.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            foreach (string line in lines)
            {
                // Each tab starts a new field: "TCP\tA\tB\tLISTENING" gives four tokens that fill
                // Prot, Local Address, Foreign Address and State in that order. A line with fewer
                // tokens leaves the remaining cells empty. A line with more than four makes
                // Rows.Add throw ArgumentException, which ends DoWork before the grid is bound.
                string[] tokens = line.Split(delimiter.ToCharArray());
                dataset.Tables[strCommand].Rows.Add(tokens);
            }

            // Binding is marshalled to the UI thread; the grid then shows the table's rows in file
            // order.
            this.Invoke(new MethodInvoker(delegate() { dgvNetstat.DataSource = dataset.Tables[strCommand]; }));
        }
        #endregion

        #region bgwParseNOWSvsXML
        /// <summary>
        /// Hands on from the service listing to the netstat parse of the collected folder.
        /// </summary>
        private void bgwParseNOWSvsXML_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseNOWNetstat.RunWorkerAsync();
        }
        #endregion

        #region bgwParseNOWNetstat
        /// <summary>
        /// Hands on from netstat to the udadmin text, the last parse step before compression.
        /// </summary>
        private void bgwParseNOWNetstat_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseNOWUdadmin.RunWorkerAsync();
        }
        #endregion

        #region bgwCompressFiles
        /// <summary>
        /// Packs the whole collected host folder into a zip next to the executable. g_zipName is
        /// set here so that bgwCompressFiles_RunWorkerCompleted can check for the same file.
        /// </summary>
        private void bgwCompressFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            FastZip fz = new FastZip();
            // With this flag set, empty subfolders of the host folder still appear in the archive.
            fz.CreateEmptyDirectories = true;
            // Stores the zip name globally because the completion handler looks the file up by it.
            // The format uses hh, a 12-hour clock, and tt, the AM/PM designator. A host named LS01
            // at 2:05:09 in the afternoon therefore gets a name ending "_02-05-09-PM.zip", and two
            // runs in the same second get the same name.
            GlobalServicesClass.g_zipName = string.Format(GlobalSystemInfoClass.g_hostName + "-{0:yyyy-MM-dd_hh-mm-ss-tt}.zip", DateTime.Now);
            // Recursion is on, so all subfolders of the host folder are included. The archive is
            // written to the executable's folder, outside the folder being packed, so it never
            // contains itself.
            fz.CreateZip(Path.GetDirectoryName(Application.ExecutablePath) + "\\" + GlobalServicesClass.g_zipName, Path.GetDirectoryName(Application.ExecutablePath) + "\\" + GlobalSystemInfoClass.g_hostName + "\\", true, "");
        }

        /// <summary>
        /// Deletes the collected host folder with everything in it.
        /// bgwCompressFiles_RunWorkerCompleted starts this only after confirming the zip exists, so
        /// the data is removed only once it is archived.
        /// </summary>
        private void bgwCleanUp_DoWork(object sender, DoWorkEventArgs e)
        {
            Directory.Delete(Path.GetDirectoryName(Application.ExecutablePath) + "\\" + GlobalSystemInfoClass.g_hostName, true);
        }
        #endregion

        #region bgwCompressFiles
        /// <summary>
        /// Compression counts as successful only when DoWork finished without an exception and the
        /// zip file is on disk under g_zipName; only then is bgwCleanUp started.
        /// </summary>
        private void bgwCompressFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + "\\" + GlobalServicesClass.g_zipName))
            {
                pbActivityIndicator.Visible = false;
                lblCompressing.Visible = false;
                lblCompressComplete.Visible = true;
                // The label shows the full path of the archive, built in the same way as in
                // bgwCompressFiles_DoWork.
                lblCompressComplete.Text = "Files compressed to " + Path.GetDirectoryName(Application.ExecutablePath) + "\\" + GlobalServicesClass.g_zipName.ToString();
                linkLBLAutoSupport.Visible = true;
                toolStrip2.Visible = false;
                // The cleanup starts last, after the labels are updated, so the success message
                // shows while the folder is being deleted.
                bgwCleanUp.RunWorkerAsync();
            }
            else {
                // On failure the collected host folder is not deleted, so its files remain for a
                // manual retry.
                pbActivityIndicator.Visible = false;
                lblCompressComplete.Visible = true;
                lblCompressComplete.Text = "File Compression Failed.";
                lblCompressing.Visible = false;
                toolStrip2.Visible = false;
            }
        }
        #endregion

        #region linkLBLAutoSupport
        /// <summary>
        /// Hands the fixed address to the shell, which opens it with the default handler for web
        /// addresses.
        /// </summary>
        private void linkLBLAutoSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://autosupport.example/AutoSupport/");
        }
        #endregion

        #region tsBtnOpen
        /// <summary>
        /// Lets the user pick a zip, extracts it into a folder of the same name beside it, and
        /// starts the chain of parse workers that fill the form from that folder. If the dialog is
        /// cancelled, the activity indicator set visible here stays shown.
        /// </summary>
        private void tsBtnOpen_Click(object sender, EventArgs e)
        {
            pbActivityIndicator.Visible = true;
            Stream myStream = null;
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.AutoUpgradeEnabled = true;

            // The dialog starts in the executable's folder, which is where bgwCompressFiles_DoWork
            // writes its archives.
            openFileDialog.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            openFileDialog.Filter = "zip files (*.zip)|*.zip";
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Passing null to ChangeExtension strips the extension, so "…\\report.zip" is
                // extracted into the sibling folder "…\\report". Both paths are kept globally for
                // the parse workers and for tsbOpenEventLogLoc_Click.
                UnzipFolderName.g_UnZipFolderLoc = Path.ChangeExtension(openFileDialog.FileName, null);
                UnzipFolderName.g_ZipFileName = openFileDialog.FileName;

                try
                {
                    // The stream from OpenFile is disposed by the using block; FastZip reads the
                    // archive by its path, not through this stream.
                    if ((myStream = openFileDialog.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            // The target folder is created first if it is missing; an existing
                            // folder from an earlier extraction is reused.
                            if (!Directory.Exists(UnzipFolderName.g_UnZipFolderLoc)) Directory.CreateDirectory(UnzipFolderName.g_UnZipFolderLoc);
                            FastZip fz = new FastZip();
                            fz.ExtractZip(UnzipFolderName.g_ZipFileName, UnzipFolderName.g_UnZipFolderLoc, null);
                        }
                    }
                }
                catch (Exception x2)
                {
                    // Any failure, in opening or in extracting, ends here. The method returns
                    // before the parse chain starts, and the toolbars stay as they were.
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + x2.Message);
                    pbActivityIndicator.Visible = false;
                    return;
                }
                toolStrip2.Visible = true;
                tsbOpenEventLogLoc.Visible = true;
                // Starts the viewing chain: SysInfo, LSInfo, Processes, LMStat, Netstat, SvsXML
                // and then Udadmin, each started by the completion handler of the one before.
                bgwParseSysInfo.RunWorkerAsync();
            }
        }
        #endregion

        #region bgwParseSysInfo
        /// <summary>
        /// Reads WinInfo\\SysInfo.txt from the extracted folder into a two-column Item/Value table
        /// and binds it to dgvWinInfo. The parsing rules are the same as for the netstat table,
        /// with two columns instead of four.
        /// </summary>
        private void bgwParseSysInfo_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    lblParsing.Visible = true;
                    gbWinInfo.Visible = true;
                    dgvWinInfo.DefaultCellStyle.BackColor = Color.White;
                    dgvWinInfo.DefaultCellStyle.ForeColor = Color.Black;
                }
            ));

            string delimiter = "\t";
            string strCommand = "SystemInfo";

            // The path is built from the extracted folder, not from the host folder, so this
            // worker works only after tsBtnOpen_Click has set g_UnZipFolderLoc.
            string sourcefile = UnzipFolderName.g_UnZipFolderLoc + "\\WinInfo\\SysInfo.txt";


            DataSet dataset = new DataSet();
            StreamReader reader = new StreamReader(sourcefile);

            dataset.Tables.Add(strCommand);
            dataset.Tables[strCommand].Columns.Add("Item");
            dataset.Tables[strCommand].Columns.Add("Value");


            string fileContents = reader.ReadToEnd();
            reader.Close();

            string[] lines = fileContents.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            foreach (string line in lines)
            {
                // A line such as "OS Name\tSome OS" fills Item and Value. A line with a third
                // tab-separated field makes Rows.Add throw, which ends the step before dgvWinInfo
                // is bound.
                string[] tokens = line.Split(delimiter.ToCharArray());
                dataset.Tables[strCommand].Rows.Add(tokens);
            }

            this.Invoke(new MethodInvoker(delegate() { dgvWinInfo.DataSource = dataset.Tables[strCommand]; }));
        }
        #endregion

        #region bgwParseSysInfo
        /// <summary>
        /// Hands on to the license server details parse.
        /// </summary>
        private void bgwParseSysInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseLSInfo.RunWorkerAsync();
        }
        #endregion

        #region bgwParseLSInfo
        /// <summary>
        /// Reads LSInfo\\LSInfo.txt from the extracted folder into an Item/Value table for
        /// dgvLicSvrDetails. dgvLicSvrDetails_CellFormatting then colours that grid's Value column
        /// as it is drawn.
        /// </summary>
        private void bgwParseLSInfo_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    gbLicSvrDetails.Visible = true;
                    dgvLicSvrDetails.DefaultCellStyle.BackColor = Color.White;
                    dgvLicSvrDetails.DefaultCellStyle.ForeColor = Color.Black;
                }
            ));

            string delimiter = "\t";
            string strCommand = "LSInfo";

            // This file sits in the LSInfo subfolder, unlike the WinInfo files read by the
            // neighbouring workers.
            string sourcefile = UnzipFolderName.g_UnZipFolderLoc + "\\LSInfo\\LSInfo.txt";

            DataSet dataset = new DataSet();
            StreamReader reader = new StreamReader(sourcefile);

            dataset.Tables.Add(strCommand);
            dataset.Tables[strCommand].Columns.Add("Item");
            dataset.Tables[strCommand].Columns.Add("Value");


            string fileContents = reader.ReadToEnd();
            reader.Close();

            string[] lines = fileContents.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            foreach (string line in lines)
            {
                string[] tokens = line.Split(delimiter.ToCharArray());
                dataset.Tables[strCommand].Rows.Add(tokens);
            }

            this.Invoke(new MethodInvoker(delegate() { dgvLicSvrDetails.DataSource = dataset.Tables[strCommand]; }));
        }
        #endregion

        #region bgwParseLSInfo
        /// <summary>
        /// Hands on to the process list parse.
        /// </summary>
        private void bgwParseLSInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseProcesses.RunWorkerAsync();
        }
        #endregion

        #region bgwParseProcesses
        /// <summary>
        /// Reads WinInfo\\ProcessInfo.txt from the extracted folder into a three-column table
        /// (Name, ID, IsResponding) for dgvProcesses. Each line must carry at most three
        /// tab-separated fields.
        /// </summary>
        private void bgwParseProcesses_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    gbProcesses.Visible = true; 
                    dgvProcesses.DefaultCellStyle.BackColor = Color.White;
                    dgvProcesses.DefaultCellStyle.ForeColor = Color.Black;
                }
            ));

            string delimiter = "\t";
            string strCommand = "ProcessInfo";

            
            string sourcefile = UnzipFolderName.g_UnZipFolderLoc + "\\WinInfo\\ProcessInfo.txt";
            
            
            DataSet dataset = new DataSet();
            StreamReader reader = new StreamReader(sourcefile);

            dataset.Tables.Add(strCommand);
            dataset.Tables[strCommand].Columns.Add("Name");
            dataset.Tables[strCommand].Columns.Add("ID");
            dataset.Tables[strCommand].Columns.Add("IsResponding");

            string fileContents = reader.ReadToEnd();
            reader.Close();

            string[] lines = fileContents.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            foreach (string line in lines)
            {
                string[] tokens = line.Split(delimiter.ToCharArray());
                dataset.Tables[strCommand].Rows.Add(tokens);
            }

            this.Invoke(new MethodInvoker(delegate() { dgvProcesses.DataSource = dataset.Tables[strCommand]; }));
        }
        #endregion

        #region bgwParseProcesses
        /// <summary>
        /// Hands on to the LMStat text step.
        /// </summary>
        private void bgwParseProcesses_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseLMStat.RunWorkerAsync();
        }
        #endregion

        #region bgwParseLMStat
        /// <summary>
        /// Loads LSInfo\\LSMStat.txt whole into tbLMStat and reveals the LMStat panel, its button
        /// and the second toolbar. The read sits inside Invoke, so it runs on the UI thread, and a
        /// missing file throws from Invoke back into DoWork.
        /// </summary>
        private void bgwParseLMStat_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    // The box is emptied before the read, so if the read fails it stays empty
                    // instead of showing the text of a previously opened archive.
                    tbLMStat.Text = "";
                    gbLMStat.Visible = true;
                    btnLMStat.Visible = true;
                    tbLMStat.Text = File.ReadAllText(UnzipFolderName.g_UnZipFolderLoc + "\\LSInfo\\LSMStat.txt");
                    toolStrip2.Visible = true;
                    btnLMStat.Visible = true;
                }
            ));
        }
        #endregion

        #region bgwParseLMStat
        /// <summary>
        /// Hands on to the netstat parse of the extracted folder.
        /// </summary>
        private void bgwParseLMStat_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseNetstat.RunWorkerAsync();
        }
        #endregion

        #region bgwParseNetstat
        /// <summary>
        /// Works like bgwParseNOWNetstat_DoWork but reads Ports.txt from the extracted folder
        /// instead of the collected host folder.
        /// </summary>
        private void bgwParseNetstat_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    gbNetstat.Visible = true;
                    dgvNetstat.DefaultCellStyle.BackColor = Color.White;
                    dgvNetstat.DefaultCellStyle.ForeColor = Color.Black;
                }
            ));

            string delimiter = "\t";
            string strCommand = "Netstat";

            string sourcefile = UnzipFolderName.g_UnZipFolderLoc + "\\WinInfo\\Ports.txt";

            DataSet dataset = new DataSet();
            StreamReader reader = new StreamReader(sourcefile);

            dataset.Tables.Add(strCommand);
            dataset.Tables[strCommand].Columns.Add("Prot");
            dataset.Tables[strCommand].Columns.Add("Local Address");
            dataset.Tables[strCommand].Columns.Add("Foreign Address");
            dataset.Tables[strCommand].Columns.Add("State");

            string fileContents = reader.ReadToEnd();
            reader.Close();

            string[] lines = fileContents.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            foreach (string line in lines)
            {
                string[] tokens = line.Split(delimiter.ToCharArray());
                dataset.Tables[strCommand].Rows.Add(tokens);
            }

            this.Invoke(new MethodInvoker(delegate() { dgvNetstat.DataSource = dataset.Tables[strCommand]; }));
        }
        #endregion

        #region bgwParseNetstat
        /// <summary>
        /// Hands on to the service listing of the extracted folder.
        /// </summary>
        private void bgwParseNetstat_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseSvsXML.RunWorkerAsync();
        }
        #endregion

        #region bgwParseSvsXML
        /// <summary>
        /// Works like bgwParseNOWSvsXML_DoWork but reads services.xml from the extracted folder. It
        /// first empties rtbServiceDetails, so opening another archive replaces the listing instead
        /// of appending to it.
        /// </summary>
        private void bgwParseSvsXML_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    rtbServiceDetails.Text = "";
                    gbServiceDetails.Visible = true;
                    XDocument xdoc = XDocument.Load(UnzipFolderName.g_UnZipFolderLoc + "\\WinInfo\\services.xml");

                    var results = from service in xdoc.Descendants("Service")
                                  select new
                                  {
                                      DisplayName = service.Element("DisplayName").Value,
                                      ServiceName = service.Element("ServiceName").Value,
                                      Status = service.Element("Status").Value,
                                      StartType = service.Element("StartType").Value,
                                      DelayedAutoStart = service.Element("DelayedAutoStart").Value,
                                      LogonAs = service.Element("LogonAs").Value
                                  };

                    foreach (var r in results)
                    {
                        rtbServiceDetails.AppendText("DisplayName: \t" + r.DisplayName + Environment.NewLine);
                        rtbServiceDetails.AppendText("ServiceName: \t" + r.ServiceName + Environment.NewLine);

                        if (r.Status.ToString().ToLower() == "stopped")
                        {
                            rtbServiceDetails.AppendText("Status: \t\t" + r.Status + Environment.NewLine);
                        }

                        if (r.Status.ToString().ToLower() != "stopped")
                        {
                            rtbServiceDetails.AppendText("Status: \t\t" + r.Status + Environment.NewLine);
                        }

                        String startType = "";
                        if (r.StartType.Equals("0"))
                        {
                            startType = "Boot";
                        }
                        if (r.StartType.Equals("1"))
                        {
                            startType = "System";
                        }
                        if (r.StartType.Equals("2"))
                        {
                            startType = "Automatic";
                        }
                        if (r.StartType.Equals("3"))
                        {
                            startType = "Manual";
                        }
                        if (r.StartType.Equals("4"))
                        {
                            startType = "Disabled";
                        }
                        rtbServiceDetails.AppendText("StartType: \t" + startType.ToString() + Environment.NewLine);

                        String delayedAutoStart = "";
                        if (r.DelayedAutoStart.Equals("1"))
                        {
                            delayedAutoStart = "Yes";
                        }
                        else
                        {
                            delayedAutoStart = "No";
                        }
                        rtbServiceDetails.AppendText("DelayedAutoStart: \t" + delayedAutoStart.ToString() + Environment.NewLine);
                        rtbServiceDetails.AppendText("LogonAs: \t" + r.LogonAs + Environment.NewLine);
                        rtbServiceDetails.AppendText("_______________________________________________");
                        rtbServiceDetails.AppendText(Environment.NewLine);
                    }

                    var parseTheseStrings = new Regex("Stopped");
                    foreach (Match match in parseTheseStrings.Matches(rtbServiceDetails.Text))
                    {
                        rtbServiceDetails.Select(match.Index, match.Length);
                        rtbServiceDetails.SelectionColor = Color.Red;
                    }
                }
            ));
        }
        #endregion

        #region bgwParseSvsXML
        /// <summary>
        /// Hands on to the udadmin text of the extracted folder, the last step of the viewing
        /// chain.
        /// </summary>
        private void bgwParseSvsXML_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseUdadmin.RunWorkerAsync();
        }
        #endregion

        #region bgwIsXAServer
        /// <summary>
        /// Records in the license info report whether a role key exists in the registry, as a
        /// tab-separated question and True or False. Only the key's existence is checked; no value
        /// under it is read.
        /// </summary>
        private void bgwIsXAServer_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // OpenSubKey returns null when the key is absent, which gives the False line; an
                // opened key is closed after the True line is written.
                RegistryKey localRegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Obrotro\Roles\XenApp");
                if (localRegKey == null)
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "XenApp Installed? \tFalse" + Environment.NewLine);
                }
                else 
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "XenApp Installed? \tTrue" + Environment.NewLine);
                    localRegKey.Close();
                }
            }
            catch (Exception e2)
            {
                // Errors such as denied registry access, or a report file that cannot be written,
                // show as a message box. The completion handler still starts bgwParseServerXML.
                MessageBox.Show(e2.ToString());
            } 
        }
        #endregion

        #region bgwIsXAServer
        /// <summary>
        /// Hands on to the server XML step.
        /// </summary>
        private void bgwIsXAServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwParseServerXML.RunWorkerAsync();
        }
        #endregion

        #region bgwGetUdadmin
        /// <summary>
        /// Finds the license server's install folder in the registry, runs udadmin from it with "-a
        /// -list", and appends the tool's standard output to LSInfo\\UDADMIN.txt in the host
        /// folder. If no install key exists, it writes a notice to that file and closes the form
        /// instead.
        /// </summary>
        private void bgwGetUdadmin_DoWork(object sender, DoWorkEventArgs e)
        {
            // The report path is set before anything else, so the notice and error paths below can
            // also write to it. bgwParseNOWUdadmin_DoWork rebuilds the same path to read the file
            // back.
            GlobalSystemInfoClass.g_UDADMINInfoRptName = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + GlobalSystemInfoClass.g_hostName + "\\LSInfo\\UDADMIN.txt";
            try
            {
                // IntPtr.Size is 8 in a 64-bit process, which reaches the 32-bit registry view
                // only under WOW6432Node. A 32-bit process, where the size is 4, gets the plain
                // path redirected there by Windows.
                if (IntPtr.Size == 8)
                {
                    RegistryKey localRegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Citrix\LicenseServer\Install");
                    if (localRegKey == null)
                    {
                        // The notice goes into UDADMIN.txt. Close is marshalled through Invoke
                        // because this runs on the worker thread, and the return skips running the
                        // tool.
                        File.AppendAllText(GlobalSystemInfoClass.g_UDADMINInfoRptName, "No License Server Registry Information Found. Ensure Obrotro Licensing is installed on this server." + Environment.NewLine);
                        this.Invoke((MethodInvoker)(() => this.Close()));
                        return;
                    }
                    // If LS_Install_Dir is missing, GetValue returns null and ToString throws
                    // NullReferenceException, which the catch below records. The stored folder
                    // must end with a path separator, because "udadmin" is appended to it
                    // directly.
                    string installDir = localRegKey.GetValue("LS_Install_Dir").ToString();
                    localRegKey.Close();

                    var proc = new Process();
                    ProcessStartInfo procInfo = new ProcessStartInfo(installDir + "udadmin");
                    string commandLine = "-a -list";
                    procInfo.Arguments = commandLine;
                    // Shell execution must be off for RedirectStandardOutput to be allowed;
                    // CreateNoWindow keeps the console tool from opening a window.
                    procInfo.UseShellExecute = false;
                    procInfo.RedirectStandardOutput = true;
                    procInfo.CreateNoWindow = true;

                    proc.StartInfo = procInfo;
                    proc.Start();
                    var result = proc.StandardOutput;
                    // ReadToEnd blocks until the tool closes its output stream, normally when it
                    // exits, so the whole listing is appended in one write.
                    File.AppendAllText(GlobalSystemInfoClass.g_UDADMINInfoRptName, result.ReadToEnd());
                    proc.Close();
                }
                else
                {
                    // The 32-bit process path: the same steps as above, only with the registry key
                    // read without the WOW6432Node part.
                    RegistryKey localRegKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Citrix\LicenseServer\Install");
                    if (localRegKey == null)
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_UDADMINInfoRptName, "No License Server Registry Information Found. Ensure Obrotro Licensing is installed on this server." + Environment.NewLine);
                        this.Invoke((MethodInvoker)(() => this.Close()));
                        return;
                    }
                    string installDir = localRegKey.GetValue("LS_Install_Dir").ToString();
                    localRegKey.Close();

                    var proc = new Process();
                    ProcessStartInfo procInfo = new ProcessStartInfo(installDir + "udadmin");
                    string commandLine = "-a -list";
                    procInfo.Arguments = commandLine;
                    procInfo.UseShellExecute = false;
                    procInfo.RedirectStandardOutput = true;
                    procInfo.CreateNoWindow = true;

                    proc.StartInfo = procInfo;
                    proc.Start();
                    var result = proc.StandardOutput;
                    File.AppendAllText(GlobalSystemInfoClass.g_UDADMINInfoRptName, result.ReadToEnd());
                    proc.Close();
                }
            }
            catch (Exception x)
            {
                // The full exception text is shown and also appended to UDADMIN.txt, so the
                // archive carries the error in place of the tool output.
                MessageBox.Show(x.ToString());
                File.AppendAllText(GlobalSystemInfoClass.g_UDADMINInfoRptName, x.ToString());
            }

        }

        /// <summary>
        /// Ends the collection part of the run: it swaps the collecting label for the parsing label
        /// and starts bgwParseNOWSysInfo, the first worker that displays the collected data.
        /// </summary>
        private void bgwGetUdadmin_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    lblCollecting.Visible = false;
                    lblParsing.Visible = true;
                }
            ));
            bgwParseNOWSysInfo.RunWorkerAsync();
        }
        #endregion

        #region bgwParseNOWUdadmin
        /// <summary>
        /// Shows the udadmin output collected in this run by reading UDADMIN.txt back from the host
        /// folder into tbUDADMIN on the UI thread.
        /// </summary>
        private void bgwParseNOWUdadmin_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    gbUDADMIN.Visible = true;

                    tbUDADMIN.Text = File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "\\" + GlobalSystemInfoClass.g_hostName + "\\LSInfo\\UDADMIN.txt");
                }
            ));
        }

        /// <summary>
        /// After the last display step, it switches the labels to the compressing state and starts
        /// bgwCompressFiles on the host folder.
        /// </summary>
        private void bgwParseNOWUdadmin_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    lblCompressing.Visible = true;
                    lblParsing.Visible = false;
                }
            ));
            bgwCompressFiles.RunWorkerAsync();
        }

        /// <summary>
        /// Shows UDADMIN.txt from the extracted folder in tbUDADMIN. A missing file throws from
        /// Invoke and leaves the box unchanged.
        /// </summary>
        private void bgwParseUdadmin_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    gbUDADMIN.Visible = true;
                    tbUDADMIN.Text = File.ReadAllText(UnzipFolderName.g_UnZipFolderLoc + "\\LSInfo\\UDADMIN.txt");
                }
            ));
        }

        /// <summary>
        /// Ends the viewing chain. It hides the compression result, the link label and the activity
        /// indicator, which may still show from an earlier collection run, and keeps the second
        /// toolbar visible.
        /// </summary>
        private void bgwParseUdadmin_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    lblCompressComplete.Visible = false;
                    toolStrip2.Visible = true;
                    linkLBLAutoSupport.Visible = false;
                    lblParsing.Visible = false;
                    pbActivityIndicator.Visible = false;
                }
            ));
        }
        #endregion

        #region
        /// <summary>
        /// Each click opens a new, non-modal LMStat window, so several can be open at once.
        /// </summary>
        private void btnLMStat_Click(object sender, EventArgs e)
        {
            LMStat frmLMStat = new LMStat();
            frmLMStat.Show();
        }
        #endregion

        #region tsbOpenEventLogLoc
        /// <summary>
        /// Hands the extracted WinInfo folder to the shell, which opens it in a folder window. This
        /// relies on g_UnZipFolderLoc from tsBtnOpen_Click, which is also what makes this button
        /// visible.
        /// </summary>
        private void tsbOpenEventLogLoc_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start(UnzipFolderName.g_UnZipFolderLoc + "\\WinInfo");
        }
        #endregion

        #region tsbAdvanced
        /// <summary>
        /// Each click opens a new, non-modal Advanced window from the LSQueryAdvanced library; the
        /// constructor shows its toolbar only when that library is found.
        /// </summary>
        private void tsbAdvanced_Click(object sender, EventArgs e)
        {
            Advanced frmAdvanced = new Advanced();
            frmAdvanced.Show();
        }
        #endregion

        /// <summary>
        /// Colours a cell red only in the column named Value, and only when the cell holds a value.
        /// The text is lower-cased and searched anywhere for "no" or "true", so "No", "None", "not
        /// set" and "TRUE" all turn red, while "Yes" keeps the default style. A value containing
        /// both words is simply red.
        /// </summary>
        private void dgvLicSvrDetails_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (dgvLicSvrDetails.Columns[e.ColumnIndex].Name == "Value")
            {
                if (e.Value != null)
                {
                    String strValue = e.Value.ToString();
                    strValue = strValue.ToLower();
                    if (strValue.IndexOf("no") > -1)
                        {
                            e.CellStyle.BackColor = Color.Red;
                        }
                    if (strValue.IndexOf("true") > -1)
                        {
                            e.CellStyle.BackColor = Color.Red;
                        }
                }
            }
        }

        /// <summary>
        /// Hands on from reading the web services entry to bgwWriteSvcs2XML.
        /// </summary>
        private void bgwGetObrotroWebServicesforLicensing_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bgwWriteSvcs2XML.RunWorkerAsync();
        }

        #region

        /// <summary>
        /// Copies the files in the Logs folder under GlobalSystemInfoClass.g_WSLInstallDir into
        /// LSInfo\\WebServicesForLicensing\\Logs in the host folder. When that Logs folder does not
        /// exist, nothing is copied and no target folder is created.
        /// </summary>
        private void bgwGetWebServicesLogs_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string defLoc = Path.GetDirectoryName(Application.ExecutablePath);
            // g_WSLInstallDir must end with a path separator, because "Logs\\" is appended to it
            // directly.
            string source = GlobalSystemInfoClass.g_WSLInstallDir + "Logs\\";
            string fileName = @"";
            string destFile = defLoc + "\\" + GlobalSystemInfoClass.g_hostName.ToString() + "\\LSInfo\\WebServicesForLicensing\\Logs";
            string destinationFile = System.IO.Path.Combine(destFile, fileName);

            if (Directory.Exists(source))
            {
                // CreateDirectory also creates any missing parent folders, and it does nothing
                // when the target already exists.
                Directory.CreateDirectory(defLoc + "\\" + GlobalSystemInfoClass.g_hostName.ToString() + "\\LSInfo\\WebServicesForLicensing\\Logs");
                // GetFiles lists only the top level of the Logs folder, so files in its subfolders
                // are not copied.
                String[] files = System.IO.Directory.GetFiles(source);
                // Copy the files and overwrite if exists
                foreach (string s in files)
                {
                    fileName = System.IO.Path.GetFileName(s);
                    destinationFile = System.IO.Path.Combine(destFile, fileName);
                    // Each file keeps its name, and an existing file with that name in the target
                    // is replaced; a file that is locked or unreadable throws and ends the copy
                    // loop there.
                    System.IO.File.Copy(s, destinationFile, true);
                }
            }
            else
            {
                this.Invoke(new MethodInvoker(
                    delegate()
                    {
                    }
                ));

            }
        }

        /// <summary>
        /// Hands on from copying the logs to the license server configuration worker.
        /// </summary>
        private void bgwGetWebServicesLogs_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            bgwGetLSConfig.RunWorkerAsync();

        }
        #endregion


    }

}
