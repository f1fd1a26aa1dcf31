using System;
using System.Windows.Forms;

namespace LSQUERY
{
    partial class Form1
    {
        /// <summary>
        /// Form Background Worker - Script Doing Work
        /// </summary>
        private void bgwGetWSLInfo_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // First Check we need to execute this information.
            if (GlobalServicesClass.g_CTXLICENSINGCONFIGInstalled == "0")
            {
                try
                {
                    Microsoft.Win32.RegistryKey rkWSL;

                    if (IntPtr.Size == 8){
                        rkWSL = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Citrix\\LicenseServer\\Install"); 
                        if (rkWSL == null)
                        {
                            System.IO.File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "WSL Installation Directory: " + '\t' +
                                "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." +
                                Environment.NewLine);
                            this.Invoke((MethodInvoker)(() => this.Close()));
                            return;
                        }
                            
                        System.IO.File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "WSL Install Directory: " + '\t' +
                            rkWSL.GetValue("wsl_Install_Dir").ToString() + Environment.NewLine);
                        System.IO.File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "WSL Version: " + '\t' +
                            rkWSL.GetValue("WSLVersion").ToString() + Environment.NewLine);
                        rkWSL.Close();
                        
                    }
                    else
                    {
                        rkWSL = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Citrix\\LicenseServer\\Install");
                        if (rkWSL == null)
                        {
                            System.IO.File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "WSL Installation Directory: " + '\t' +
                                "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." +
                                Environment.NewLine);
                            this.Invoke((MethodInvoker)(() => this.Close()));
                            return;
                        }

                        System.IO.File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "WSL Install Directory: " + '\t' +
                            rkWSL.GetValue("wsl_Install_Dir").ToString() + Environment.NewLine);
                        System.IO.File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "WSL Version: " + '\t' +
                            rkWSL.GetValue("WSLVersion").ToString() + Environment.NewLine);
                        rkWSL.Close();
                    }
                            

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Background Worker - Run worker to get Logging Information 
        /// </summary>
        private void bgwGetWSLInfo_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            bgwGetLoggingInfo.RunWorkerAsync();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hELPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutLSQueryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsBtnCollect = new System.Windows.Forms.ToolStripButton();
            this.tsBtnOpen = new System.Windows.Forms.ToolStripButton();
            this.tsBtnHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbOpenEventLogLoc = new System.Windows.Forms.ToolStripButton();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tsbAdvanced = new System.Windows.Forms.ToolStripButton();
            this.gbWinInfo = new System.Windows.Forms.GroupBox();
            this.dgvWinInfo = new System.Windows.Forms.DataGridView();
            this.gbLicSvrDetails = new System.Windows.Forms.GroupBox();
            this.dgvLicSvrDetails = new System.Windows.Forms.DataGridView();
            this.gbServiceDetails = new System.Windows.Forms.GroupBox();
            this.rtbServiceDetails = new System.Windows.Forms.RichTextBox();
            this.gbProcesses = new System.Windows.Forms.GroupBox();
            this.dgvProcesses = new System.Windows.Forms.DataGridView();
            this.gbNetstat = new System.Windows.Forms.GroupBox();
            this.dgvNetstat = new System.Windows.Forms.DataGridView();
            this.gbLMStat = new System.Windows.Forms.GroupBox();
            this.tbLMStat = new System.Windows.Forms.TextBox();
            this.btnLMStat = new System.Windows.Forms.Button();
            this.gbUDADMIN = new System.Windows.Forms.GroupBox();
            this.tbUDADMIN = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbActivityIndicator = new System.Windows.Forms.PictureBox();
            this.lblAppVersion = new System.Windows.Forms.Label();
            this.lblCollecting = new System.Windows.Forms.Label();
            this.lblParsing = new System.Windows.Forms.Label();
            this.lblCompressing = new System.Windows.Forms.Label();
            this.lblCompressComplete = new System.Windows.Forms.Label();
            this.lblDataCollectComplete = new System.Windows.Forms.Label();
            this.lblLSDataZip = new System.Windows.Forms.Label();
            this.linkLBLAutoSupport = new System.Windows.Forms.LinkLabel();
            this.bgwGetCTXLICENSINGServiceDetail = new System.ComponentModel.BackgroundWorker();
            this.bgwGetCTXLICENSINGCONFIGServiceDetail = new System.ComponentModel.BackgroundWorker();
            this.bgwGetCTXLSPORTServiceDetail = new System.ComponentModel.BackgroundWorker();
            this.bgwCTXGTLICPROVServiceDetail = new System.ComponentModel.BackgroundWorker();
            this.bgwWriteSvcs2XML = new System.ComponentModel.BackgroundWorker();
            this.bgwCreateOutputDir = new System.ComponentModel.BackgroundWorker();
            this.bgwGetSysInfo = new System.ComponentModel.BackgroundWorker();
            this.bgwGetNetstat = new System.ComponentModel.BackgroundWorker();
            this.bgwGetEventLogs = new System.ComponentModel.BackgroundWorker();
            this.bgwGetProcessInfo = new System.ComponentModel.BackgroundWorker();
            this.bgwGetLicVer = new System.ComponentModel.BackgroundWorker();
            this.bgwGetLSInsDir = new System.ComponentModel.BackgroundWorker();
            this.bgwGetLoggingInfo = new System.ComponentModel.BackgroundWorker();
            this.bgwParseServerXML = new System.ComponentModel.BackgroundWorker();
            this.bgwGetLMStat = new System.ComponentModel.BackgroundWorker();
            this.bgwGetLSLogs = new System.ComponentModel.BackgroundWorker();
            this.bgwGetLSConfig = new System.ComponentModel.BackgroundWorker();
            this.bgwGetMyFiles = new System.ComponentModel.BackgroundWorker();
            this.bgwParseNOWSysInfo = new System.ComponentModel.BackgroundWorker();
            this.bgwParseNOWLSInfo = new System.ComponentModel.BackgroundWorker();
            this.bgwParseNOWProcesses = new System.ComponentModel.BackgroundWorker();
            this.bgwParseNOWLMStat = new System.ComponentModel.BackgroundWorker();
            this.bgwParseNOWSvsXML = new System.ComponentModel.BackgroundWorker();
            this.bgwParseNOWNetstat = new System.ComponentModel.BackgroundWorker();
            this.bgwCompressFiles = new System.ComponentModel.BackgroundWorker();
            this.bgwCleanUp = new System.ComponentModel.BackgroundWorker();
            this.bgwParseSysInfo = new System.ComponentModel.BackgroundWorker();
            this.bgwParseLSInfo = new System.ComponentModel.BackgroundWorker();
            this.bgwParseProcesses = new System.ComponentModel.BackgroundWorker();
            this.bgwParseLMStat = new System.ComponentModel.BackgroundWorker();
            this.bgwParseNetstat = new System.ComponentModel.BackgroundWorker();
            this.bgwParseSvsXML = new System.ComponentModel.BackgroundWorker();
            this.bgwIsXAServer = new System.ComponentModel.BackgroundWorker();
            this.bgwGetUdadmin = new System.ComponentModel.BackgroundWorker();
            this.bgwParseNOWUdadmin = new System.ComponentModel.BackgroundWorker();
            this.bgwParseUdadmin = new System.ComponentModel.BackgroundWorker();
            this.bgwGetCitrixWebServicesforLicensing = new System.ComponentModel.BackgroundWorker();
            this.bgwGetWebServicesLogs = new System.ComponentModel.BackgroundWorker();
            this.bgwGetWSLInfo = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.gbWinInfo.SuspendLayout();
            this.gbLicSvrDetails.SuspendLayout();
            this.gbServiceDetails.SuspendLayout();
            this.gbProcesses.SuspendLayout();
            this.gbNetstat.SuspendLayout();
            this.gbLMStat.SuspendLayout();
            this.gbUDADMIN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWinInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicSvrDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProcesses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNetstat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbActivityIndicator)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.hELPToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.collectToolStripMenuItem,
            this.openToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            // 
            // collectToolStripMenuItem
            // 
            this.collectToolStripMenuItem.Name = "collectToolStripMenuItem";
            this.collectToolStripMenuItem.Text = "Collect";
            this.collectToolStripMenuItem.Click += new System.EventHandler(this.tsBtnCollect_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.tsBtnOpen_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // hELPToolStripMenuItem
            // 
            this.hELPToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutLSQueryToolStripMenuItem});
            this.hELPToolStripMenuItem.Name = "hELPToolStripMenuItem";
            this.hELPToolStripMenuItem.Text = "HELP";
            // 
            // aboutLSQueryToolStripMenuItem
            // 
            this.aboutLSQueryToolStripMenuItem.Name = "aboutLSQueryToolStripMenuItem";
            this.aboutLSQueryToolStripMenuItem.Text = "About LSQuery";
            this.aboutLSQueryToolStripMenuItem.Click += new System.EventHandler(this.tsBtnHelp_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnCollect,
            this.tsBtnOpen,
            this.tsBtnHelp});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 1;
            // 
            // tsBtnCollect
            // 
            this.tsBtnCollect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnCollect.Name = "tsBtnCollect";
            this.tsBtnCollect.Text = "Collect";
            this.tsBtnCollect.Click += new System.EventHandler(this.tsBtnCollect_Click);
            // 
            // tsBtnOpen
            // 
            this.tsBtnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnOpen.Name = "tsBtnOpen";
            this.tsBtnOpen.Text = "Open";
            this.tsBtnOpen.Click += new System.EventHandler(this.tsBtnOpen_Click);
            // 
            // tsBtnHelp
            // 
            this.tsBtnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsBtnHelp.Name = "tsBtnHelp";
            this.tsBtnHelp.Text = "Help";
            this.tsBtnHelp.Click += new System.EventHandler(this.tsBtnHelp_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpenEventLogLoc});
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.TabIndex = 2;
            // 
            // tsbOpenEventLogLoc
            // 
            this.tsbOpenEventLogLoc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbOpenEventLogLoc.Name = "tsbOpenEventLogLoc";
            this.tsbOpenEventLogLoc.Text = "Open Event Log Location";
            this.tsbOpenEventLogLoc.Click += new System.EventHandler(this.tsbOpenEventLogLoc_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdvanced});
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.TabIndex = 3;
            // 
            // tsbAdvanced
            // 
            this.tsbAdvanced.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbAdvanced.Name = "tsbAdvanced";
            this.tsbAdvanced.Text = "Advanced";
            this.tsbAdvanced.Click += new System.EventHandler(this.tsbAdvanced_Click);
            // 
            // gbWinInfo
            // 
            this.gbWinInfo.Controls.Add(this.dgvWinInfo);
            this.gbWinInfo.Location = new System.Drawing.Point(12, 130);
            this.gbWinInfo.Size = new System.Drawing.Size(410, 300);
            this.gbWinInfo.Name = "gbWinInfo";
            this.gbWinInfo.TabIndex = 4;
            this.gbWinInfo.TabStop = false;
            this.gbWinInfo.Text = "Windows Information";
            // 
            // dgvWinInfo
            // 
            this.dgvWinInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWinInfo.AllowUserToAddRows = false;
            this.dgvWinInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvWinInfo.ReadOnly = true;
            this.dgvWinInfo.RowHeadersVisible = false;
            this.dgvWinInfo.Name = "dgvWinInfo";
            this.dgvWinInfo.TabIndex = 5;
            // 
            // gbLicSvrDetails
            // 
            this.gbLicSvrDetails.Controls.Add(this.dgvLicSvrDetails);
            this.gbLicSvrDetails.Location = new System.Drawing.Point(428, 130);
            this.gbLicSvrDetails.Size = new System.Drawing.Size(410, 300);
            this.gbLicSvrDetails.Name = "gbLicSvrDetails";
            this.gbLicSvrDetails.TabIndex = 6;
            this.gbLicSvrDetails.TabStop = false;
            this.gbLicSvrDetails.Text = "License Server Details";
            // 
            // dgvLicSvrDetails
            // 
            this.dgvLicSvrDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLicSvrDetails.AllowUserToAddRows = false;
            this.dgvLicSvrDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvLicSvrDetails.ReadOnly = true;
            this.dgvLicSvrDetails.RowHeadersVisible = false;
            this.dgvLicSvrDetails.Name = "dgvLicSvrDetails";
            this.dgvLicSvrDetails.TabIndex = 7;
            this.dgvLicSvrDetails.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvLicSvrDetails_CellFormatting);
            // 
            // gbServiceDetails
            // 
            this.gbServiceDetails.Controls.Add(this.rtbServiceDetails);
            this.gbServiceDetails.Location = new System.Drawing.Point(844, 130);
            this.gbServiceDetails.Size = new System.Drawing.Size(408, 300);
            this.gbServiceDetails.Name = "gbServiceDetails";
            this.gbServiceDetails.TabIndex = 8;
            this.gbServiceDetails.TabStop = false;
            this.gbServiceDetails.Text = "Service Details";
            // 
            // rtbServiceDetails
            // 
            this.rtbServiceDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbServiceDetails.BackColor = System.Drawing.Color.Black;
            this.rtbServiceDetails.ForeColor = System.Drawing.Color.White;
            this.rtbServiceDetails.ReadOnly = true;
            this.rtbServiceDetails.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtbServiceDetails.Name = "rtbServiceDetails";
            this.rtbServiceDetails.TabIndex = 9;
            // 
            // gbProcesses
            // 
            this.gbProcesses.Controls.Add(this.dgvProcesses);
            this.gbProcesses.Location = new System.Drawing.Point(12, 436);
            this.gbProcesses.Size = new System.Drawing.Size(305, 280);
            this.gbProcesses.Name = "gbProcesses";
            this.gbProcesses.TabIndex = 10;
            this.gbProcesses.TabStop = false;
            this.gbProcesses.Text = "Processes";
            // 
            // dgvProcesses
            // 
            this.dgvProcesses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProcesses.AllowUserToAddRows = false;
            this.dgvProcesses.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvProcesses.ReadOnly = true;
            this.dgvProcesses.RowHeadersVisible = false;
            this.dgvProcesses.Name = "dgvProcesses";
            this.dgvProcesses.TabIndex = 11;
            // 
            // gbNetstat
            // 
            this.gbNetstat.Controls.Add(this.dgvNetstat);
            this.gbNetstat.Location = new System.Drawing.Point(323, 436);
            this.gbNetstat.Size = new System.Drawing.Size(305, 280);
            this.gbNetstat.Name = "gbNetstat";
            this.gbNetstat.TabIndex = 12;
            this.gbNetstat.TabStop = false;
            this.gbNetstat.Text = "Netstat";
            // 
            // dgvNetstat
            // 
            this.dgvNetstat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNetstat.AllowUserToAddRows = false;
            this.dgvNetstat.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvNetstat.ReadOnly = true;
            this.dgvNetstat.RowHeadersVisible = false;
            this.dgvNetstat.Name = "dgvNetstat";
            this.dgvNetstat.TabIndex = 13;
            // 
            // gbLMStat
            // 
            this.gbLMStat.Controls.Add(this.btnLMStat);
            this.gbLMStat.Controls.Add(this.tbLMStat);
            this.gbLMStat.Location = new System.Drawing.Point(634, 436);
            this.gbLMStat.Size = new System.Drawing.Size(305, 280);
            this.gbLMStat.Name = "gbLMStat";
            this.gbLMStat.TabIndex = 14;
            this.gbLMStat.TabStop = false;
            this.gbLMStat.Text = "LMStat";
            // 
            // btnLMStat
            // 
            this.btnLMStat.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnLMStat.Location = new System.Drawing.Point(115, 251);
            this.btnLMStat.Size = new System.Drawing.Size(75, 23);
            this.btnLMStat.Name = "btnLMStat";
            this.btnLMStat.TabIndex = 15;
            this.btnLMStat.Text = "LMStat";
            this.btnLMStat.UseVisualStyleBackColor = true;
            this.btnLMStat.Click += new System.EventHandler(this.btnLMStat_Click);
            // 
            // tbLMStat
            // 
            this.tbLMStat.Location = new System.Drawing.Point(6, 19);
            this.tbLMStat.Size = new System.Drawing.Size(293, 228);
            this.tbLMStat.Multiline = true;
            this.tbLMStat.ReadOnly = true;
            this.tbLMStat.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbLMStat.WordWrap = false;
            this.tbLMStat.Name = "tbLMStat";
            this.tbLMStat.TabIndex = 16;
            // 
            // gbUDADMIN
            // 
            this.gbUDADMIN.Controls.Add(this.tbUDADMIN);
            this.gbUDADMIN.Location = new System.Drawing.Point(945, 436);
            this.gbUDADMIN.Size = new System.Drawing.Size(307, 280);
            this.gbUDADMIN.Name = "gbUDADMIN";
            this.gbUDADMIN.TabIndex = 17;
            this.gbUDADMIN.TabStop = false;
            this.gbUDADMIN.Text = "UDADMIN";
            // 
            // tbUDADMIN
            // 
            this.tbUDADMIN.Location = new System.Drawing.Point(6, 19);
            this.tbUDADMIN.Size = new System.Drawing.Size(295, 255);
            this.tbUDADMIN.Multiline = true;
            this.tbUDADMIN.ReadOnly = true;
            this.tbUDADMIN.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbUDADMIN.WordWrap = false;
            this.tbUDADMIN.Name = "tbUDADMIN";
            this.tbUDADMIN.TabIndex = 18;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(1188, 722);
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // pbActivityIndicator
            // 
            this.pbActivityIndicator.Location = new System.Drawing.Point(12, 724);
            this.pbActivityIndicator.Size = new System.Drawing.Size(32, 32);
            this.pbActivityIndicator.Name = "pbActivityIndicator";
            this.pbActivityIndicator.TabIndex = 20;
            this.pbActivityIndicator.TabStop = false;
            // 
            // lblAppVersion
            // 
            this.lblAppVersion.AutoSize = true;
            this.lblAppVersion.Location = new System.Drawing.Point(12, 770);
            this.lblAppVersion.Name = "lblAppVersion";
            this.lblAppVersion.TabIndex = 21;
            // 
            // lblCollecting
            // 
            this.lblCollecting.AutoSize = true;
            this.lblCollecting.Location = new System.Drawing.Point(50, 730);
            this.lblCollecting.Name = "lblCollecting";
            this.lblCollecting.TabIndex = 22;
            this.lblCollecting.Text = "Collecting data...";
            // 
            // lblParsing
            // 
            this.lblParsing.AutoSize = true;
            this.lblParsing.Location = new System.Drawing.Point(50, 730);
            this.lblParsing.Name = "lblParsing";
            this.lblParsing.TabIndex = 23;
            this.lblParsing.Text = "Parsing data...";
            // 
            // lblCompressing
            // 
            this.lblCompressing.AutoSize = true;
            this.lblCompressing.Location = new System.Drawing.Point(50, 730);
            this.lblCompressing.Name = "lblCompressing";
            this.lblCompressing.TabIndex = 24;
            this.lblCompressing.Text = "Compressing files...";
            // 
            // lblCompressComplete
            // 
            this.lblCompressComplete.AutoSize = true;
            this.lblCompressComplete.Location = new System.Drawing.Point(50, 730);
            this.lblCompressComplete.Name = "lblCompressComplete";
            this.lblCompressComplete.TabIndex = 25;
            // 
            // lblDataCollectComplete
            // 
            this.lblDataCollectComplete.AutoSize = true;
            this.lblDataCollectComplete.Location = new System.Drawing.Point(50, 750);
            this.lblDataCollectComplete.Name = "lblDataCollectComplete";
            this.lblDataCollectComplete.TabIndex = 26;
            // 
            // lblLSDataZip
            // 
            this.lblLSDataZip.AutoSize = true;
            this.lblLSDataZip.Location = new System.Drawing.Point(300, 750);
            this.lblLSDataZip.Name = "lblLSDataZip";
            this.lblLSDataZip.TabIndex = 27;
            // 
            // linkLBLAutoSupport
            // 
            this.linkLBLAutoSupport.AutoSize = true;
            this.linkLBLAutoSupport.Location = new System.Drawing.Point(50, 750);
            this.linkLBLAutoSupport.Name = "linkLBLAutoSupport";
            this.linkLBLAutoSupport.TabIndex = 28;
            this.linkLBLAutoSupport.Text = "Upload the zip file to AutoSupport";
            this.linkLBLAutoSupport.TabStop = true;
            this.linkLBLAutoSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLBLAutoSupport_LinkClicked);
            // 
            // bgwGetCTXLICENSINGServiceDetail
            // 
            this.bgwGetCTXLICENSINGServiceDetail.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetCTXLICENSINGServiceDetail_DoWork);
            this.bgwGetCTXLICENSINGServiceDetail.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetCTXLICENSINGServiceDetail_RunWorkerCompleted);
            // 
            // bgwGetCTXLICENSINGCONFIGServiceDetail
            // 
            this.bgwGetCTXLICENSINGCONFIGServiceDetail.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetCTXLICENSINGCONFIGServiceDetail_DoWork);
            this.bgwGetCTXLICENSINGCONFIGServiceDetail.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetCTXLICENSINGCONFIGServiceDetail_RunWorkerCompleted);
            // 
            // bgwGetCTXLSPORTServiceDetail
            // 
            this.bgwGetCTXLSPORTServiceDetail.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetCTXLSPORTServiceDetail_DoWork);
            this.bgwGetCTXLSPORTServiceDetail.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetCTXLSPORTServiceDetail_RunWorkerCompleted);
            // 
            // bgwCTXGTLICPROVServiceDetail
            // 
            this.bgwCTXGTLICPROVServiceDetail.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetCTXGTLICPROVServiceDetail_DoWork);
            this.bgwCTXGTLICPROVServiceDetail.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCTXGTLICPROVServiceDetail_RunWorkerCompleted);
            // 
            // bgwWriteSvcs2XML
            // 
            this.bgwWriteSvcs2XML.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwWriteSvcs2XML_DoWork);
            this.bgwWriteSvcs2XML.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwWriteSvcs2XML_RunWorkerCompleted);
            // 
            // bgwCreateOutputDir
            // 
            this.bgwCreateOutputDir.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCreateOutputDir_DoWork);
            this.bgwCreateOutputDir.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCreateOutputDir_RunWorkerCompleted);
            // 
            // bgwGetSysInfo
            // 
            this.bgwGetSysInfo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetSysInfo_DoWork);
            this.bgwGetSysInfo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetSysInfo_RunWorkerCompleted);
            // 
            // bgwGetNetstat
            // 
            this.bgwGetNetstat.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetNetstat_DoWork);
            this.bgwGetNetstat.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetNetstat_RunWorkerCompleted);
            // 
            // bgwGetEventLogs
            // 
            this.bgwGetEventLogs.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetEventLogs_DoWork);
            this.bgwGetEventLogs.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetEventLogs_RunWorkerCompleted);
            // 
            // bgwGetProcessInfo
            // 
            this.bgwGetProcessInfo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetProcessInfo_DoWork);
            this.bgwGetProcessInfo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetProcessInfo_RunWorkerCompleted);
            // 
            // bgwGetLicVer
            // 
            this.bgwGetLicVer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetLicVer_DoWork);
            this.bgwGetLicVer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetLicVer_RunWorkerCompleted);
            // 
            // bgwGetLSInsDir
            // 
            this.bgwGetLSInsDir.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetLSInsDir_DoWork);
            this.bgwGetLSInsDir.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetLSInsDir_RunWorkerCompleted);
            // 
            // bgwGetLoggingInfo
            // 
            this.bgwGetLoggingInfo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetLoggingInfo_DoWork);
            this.bgwGetLoggingInfo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetLoggingInfo_RunWorkerCompleted);
            // 
            // bgwParseServerXML
            // 
            this.bgwParseServerXML.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseServerXML_DoWork);
            this.bgwParseServerXML.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseServerXML_RunWorkerCompleted);
            // 
            // bgwGetLMStat
            // 
            this.bgwGetLMStat.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetLMStat_DoWork);
            this.bgwGetLMStat.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetLMStat_RunWorkerCompleted);
            // 
            // bgwGetLSLogs
            // 
            this.bgwGetLSLogs.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetLSLogs_DoWork);
            this.bgwGetLSLogs.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetLSLogs_RunWorkerCompleted);
            // 
            // bgwGetLSConfig
            // 
            this.bgwGetLSConfig.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetLSConfig_DoWork);
            this.bgwGetLSConfig.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetLSConfig_RunWorkerCompleted);
            // 
            // bgwGetMyFiles
            // 
            this.bgwGetMyFiles.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetMyFiles_DoWork);
            this.bgwGetMyFiles.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetMyFiles_RunWorkerCompleted);
            // 
            // bgwParseNOWSysInfo
            // 
            this.bgwParseNOWSysInfo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseNOWSysInfo_DoWork);
            this.bgwParseNOWSysInfo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseNOWSysInfo_RunWorkerCompleted);
            // 
            // bgwParseNOWLSInfo
            // 
            this.bgwParseNOWLSInfo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseNOWLSInfo_DoWork);
            this.bgwParseNOWLSInfo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseNOWLSInfo_RunWorkerCompleted);
            // 
            // bgwParseNOWProcesses
            // 
            this.bgwParseNOWProcesses.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseNOWProcesses_DoWork);
            this.bgwParseNOWProcesses.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseNOWProcesses_RunWorkerCompleted);
            // 
            // bgwParseNOWLMStat
            // 
            this.bgwParseNOWLMStat.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseNOWLMStat_DoWork);
            this.bgwParseNOWLMStat.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseNOWLMStat_RunWorkerCompleted);
            // 
            // bgwParseNOWSvsXML
            // 
            this.bgwParseNOWSvsXML.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseNOWSvsXML_DoWork);
            this.bgwParseNOWSvsXML.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseNOWSvsXML_RunWorkerCompleted);
            // 
            // bgwParseNOWNetstat
            // 
            this.bgwParseNOWNetstat.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseNOWNetstat_DoWork);
            this.bgwParseNOWNetstat.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseNOWNetstat_RunWorkerCompleted);
            // 
            // bgwCompressFiles
            // 
            this.bgwCompressFiles.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCompressFiles_DoWork);
            this.bgwCompressFiles.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCompressFiles_RunWorkerCompleted);
            // 
            // bgwCleanUp
            // 
            this.bgwCleanUp.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCleanUp_DoWork);
            // 
            // bgwParseSysInfo
            // 
            this.bgwParseSysInfo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseSysInfo_DoWork);
            this.bgwParseSysInfo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseSysInfo_RunWorkerCompleted);
            // 
            // bgwParseLSInfo
            // 
            this.bgwParseLSInfo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseLSInfo_DoWork);
            this.bgwParseLSInfo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseLSInfo_RunWorkerCompleted);
            // 
            // bgwParseProcesses
            // 
            this.bgwParseProcesses.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseProcesses_DoWork);
            this.bgwParseProcesses.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseProcesses_RunWorkerCompleted);
            // 
            // bgwParseLMStat
            // 
            this.bgwParseLMStat.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseLMStat_DoWork);
            this.bgwParseLMStat.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseLMStat_RunWorkerCompleted);
            // 
            // bgwParseNetstat
            // 
            this.bgwParseNetstat.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseNetstat_DoWork);
            this.bgwParseNetstat.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseNetstat_RunWorkerCompleted);
            // 
            // bgwParseSvsXML
            // 
            this.bgwParseSvsXML.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseSvsXML_DoWork);
            this.bgwParseSvsXML.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseSvsXML_RunWorkerCompleted);
            // 
            // bgwIsXAServer
            // 
            this.bgwIsXAServer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwIsXAServer_DoWork);
            this.bgwIsXAServer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwIsXAServer_RunWorkerCompleted);
            // 
            // bgwGetUdadmin
            // 
            this.bgwGetUdadmin.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetUdadmin_DoWork);
            this.bgwGetUdadmin.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetUdadmin_RunWorkerCompleted);
            // 
            // bgwParseNOWUdadmin
            // 
            this.bgwParseNOWUdadmin.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseNOWUdadmin_DoWork);
            this.bgwParseNOWUdadmin.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseNOWUdadmin_RunWorkerCompleted);
            // 
            // bgwParseUdadmin
            // 
            this.bgwParseUdadmin.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwParseUdadmin_DoWork);
            this.bgwParseUdadmin.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwParseUdadmin_RunWorkerCompleted);
            // 
            // bgwGetCitrixWebServicesforLicensing
            // 
            this.bgwGetCitrixWebServicesforLicensing.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetCitrixWebServicesforLicensing_DoWork);
            this.bgwGetCitrixWebServicesforLicensing.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetObrotroWebServicesforLicensing_RunWorkerCompleted);
            // 
            // bgwGetWebServicesLogs
            // 
            this.bgwGetWebServicesLogs.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetWebServicesLogs_DoWork);
            this.bgwGetWebServicesLogs.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetWebServicesLogs_RunWorkerCompleted);
            // 
            // bgwGetWSLInfo
            // 
            this.bgwGetWSLInfo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetWSLInfo_DoWork);
            this.bgwGetWSLInfo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetWSLInfo_RunWorkerCompleted);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 792);
            this.Controls.Add(this.linkLBLAutoSupport);
            this.Controls.Add(this.lblLSDataZip);
            this.Controls.Add(this.lblDataCollectComplete);
            this.Controls.Add(this.lblCompressComplete);
            this.Controls.Add(this.lblCompressing);
            this.Controls.Add(this.lblParsing);
            this.Controls.Add(this.lblCollecting);
            this.Controls.Add(this.lblAppVersion);
            this.Controls.Add(this.pbActivityIndicator);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.gbUDADMIN);
            this.Controls.Add(this.gbLMStat);
            this.Controls.Add(this.gbNetstat);
            this.Controls.Add(this.gbProcesses);
            this.Controls.Add(this.gbServiceDetails);
            this.Controls.Add(this.gbLicSvrDetails);
            this.Controls.Add(this.gbWinInfo);
            this.Controls.Add(this.toolStrip3);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LSQuery";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.gbWinInfo.ResumeLayout(false);
            this.gbLicSvrDetails.ResumeLayout(false);
            this.gbServiceDetails.ResumeLayout(false);
            this.gbProcesses.ResumeLayout(false);
            this.gbNetstat.ResumeLayout(false);
            this.gbLMStat.ResumeLayout(false);
            this.gbLMStat.PerformLayout();
            this.gbUDADMIN.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWinInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLicSvrDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProcesses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNetstat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbActivityIndicator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
