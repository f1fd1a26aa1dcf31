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
                    string bitSizeInKey = IntPtr.Size.ToString();
                    string _32bitSize = "8";
                    Microsoft.Win32.RegistryKey rkWSL;

                    if (bitSizeInKey.Equals(_32bitSize)){
                        rkWSL = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Citrix\\LicenseServer\\Install"); 
                        if (rkWSL == null)
                        {
                            System.IO.File.AppendAllText(GlobalSystemInfoClass.g_LicInfoRptName, "WSL Installation Directory: " + '\t' +
                                "No License Server Registry Information Found. Ensure Citrix Licensing is installed on this server." +
                                Environment.NewLine);
                            this.Close(); 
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
                            this.Close();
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
    }
}
