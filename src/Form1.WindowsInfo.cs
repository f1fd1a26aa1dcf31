/*
 * Collects a diagnostic snapshot of the local Windows machine into a folder named after the host,
 * next to the executable. The work runs as a chain of BackgroundWorker instances, where each
 * RunWorkerCompleted handler starts the next worker. The chain shown runs from output folders to
 * service details, then services XML, system info, ports, event logs and finally the process list.
 * The workers share state through static fields on GlobalSystemInfoClass and GlobalServicesClass,
 * and g_hostName also names the output folder. No completed handler checks e.Error or e.Cancelled,
 * so a step that throws still starts the next one.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Management;
using System.IO;

using System.IO.Compression;
using System.Xml;
using System.Net;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Globalization;
using System.Text;

namespace LSQUERY
{
	public partial class Form1 : Form
	{

        // Get Services.

        // CTXLICENSINGCONFIG
        // Check citrix grid services
        private void bgwGetCTXLICENSINGCONFIGServiceDetail_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Moves the service-detail chain on from the CTXLICENSINGCONFIG worker to the
            // CTXGTLICPROV worker. RunWorkerAsync throws InvalidOperationException if the target
            // worker is already busy, so each worker must be started only once per pass through
            // the chain.
            bgwCTXGTLICPROVServiceDetail.RunWorkerAsync();
        }

        // CTXGTLICPROV
        // Check citrix grid services
        private void bgwCTXGTLICPROVServiceDetail_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Starts the next service worker after CTXGTLICPROV. Like every completion handler
            // here, it ignores any error from the step that just finished.
            bgwGetCitrixWebServicesforLicensing.RunWorkerAsync();
        }

        // Write services to file.
        private void bgwWriteSvcs2XML_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The installed flag is compared as the string "1", so any other value, including
            // null, takes the else branch. Both branches write CTXLICENSING, CTXLSPORT and
            // CTXGTLICPROV, and each adds one more entry, so the file holds four Service elements
            // either way. Every field read in the chosen branch must be set before this runs,
            // because each one goes through ToString().
            if (GlobalServicesClass.g_CTXLICENSINGCONFIGInstalled == "1")
            {
                // XmlWriter.Create replaces any Services.xml left by an earlier run, whereas the
                // text reports below are appended to. The WinInfo folder must already exist;
                // bgwCreateOutputDir_DoWork creates it. The using block disposes the writer, which
                // flushes and closes the file even if a ToString() call throws partway through.
                using (XmlWriter writer = XmlWriter.Create(System.IO.Path.GetDirectoryName(Application.ExecutablePath).ToString() + "\\" + GlobalSystemInfoClass.g_hostName + "\\WinInfo\\Services.xml"))
                {

                    writer.WriteStartDocument();
                    // This is the root element. Each service becomes one Service child holding six
                    // text elements in a fixed order: DisplayName, ServiceName, Status, StartType,
                    // DelayedAutoStart and LogonAs.
                    writer.WriteStartElement("Services");

                    // CTXLICENSING
                    writer.WriteStartElement("Service");
                    writer.WriteElementString("DisplayName", GlobalServicesClass.g_CTXLICENSINGDisplayName.ToString());
                    writer.WriteElementString("ServiceName", GlobalServicesClass.g_CTXLICENSINGName.ToString());
                    writer.WriteElementString("Status", GlobalServicesClass.g_CTXLICENSINGStatus.ToString());
                    writer.WriteElementString("StartType", GlobalServicesClass.g_CTXLICENSINGstartType.ToString());
                    writer.WriteElementString("DelayedAutoStart", GlobalServicesClass.g_CTXLICENSINGDelayedAutoStart.ToString());
                    writer.WriteElementString("LogonAs", GlobalServicesClass.g_CTXLICENSINGLogonAs.ToString());
                    writer.WriteEndElement();

                    // CTXLSPORT
                    writer.WriteStartElement("Service");
                    writer.WriteElementString("DisplayName", GlobalServicesClass.g_CTXLSPORTDisplayName.ToString());
                    writer.WriteElementString("ServiceName", GlobalServicesClass.g_CTXLSPORTName.ToString());
                    writer.WriteElementString("Status", GlobalServicesClass.g_CTXLSPORTStatus.ToString());
                    writer.WriteElementString("StartType", GlobalServicesClass.g_CTXLSPORTstartType.ToString());
                    writer.WriteElementString("DelayedAutoStart", GlobalServicesClass.g_CTXLSPORTDelayedAutoStart.ToString());
                    writer.WriteElementString("LogonAs", GlobalServicesClass.g_CTXLSPORTLogonAs.ToString());
                    writer.WriteEndElement();

                    // CTXLICENSINGCONFIG
                    writer.WriteStartElement("Service");
                    // This entry is written only when the CTXLICENSINGCONFIG installed flag is
                    // "1".
                    writer.WriteElementString("DisplayName", GlobalServicesClass.g_CTXLICENSINGCONFIGDisplayName.ToString());
                    writer.WriteElementString("ServiceName", GlobalServicesClass.g_CTXLICENSINGCONFIGName.ToString());
                    writer.WriteElementString("Status", GlobalServicesClass.g_CTXLICENSINGCONFIGStatus.ToString());
                    writer.WriteElementString("StartType", GlobalServicesClass.g_CTXLICENSINGCONFIGstartType.ToString());
                    writer.WriteElementString("DelayedAutoStart", GlobalServicesClass.g_CTXLICENSINGCONFIGDelayedAutoStart.ToString());
                    writer.WriteElementString("LogonAs", GlobalServicesClass.g_CTXLICENSINGCONFIGLogonAs.ToString());
                    writer.WriteEndElement();

                    // CTXGTLICPROV
                    writer.WriteStartElement("Service");
                    writer.WriteElementString("DisplayName", GlobalServicesClass.g_CTXGTLICPROVDisplayName.ToString());
                    writer.WriteElementString("ServiceName", GlobalServicesClass.g_CTXGTLICPROVName.ToString());
                    writer.WriteElementString("Status", GlobalServicesClass.g_CTXGTLICPROVStatus.ToString());
                    writer.WriteElementString("StartType", GlobalServicesClass.g_CTXGTLICPROVstartType.ToString());
                    writer.WriteElementString("DelayedAutoStart", GlobalServicesClass.g_CTXGTLICPROVDelayedAutoStart.ToString());
                    writer.WriteElementString("LogonAs", GlobalServicesClass.g_CTXGTLICPROVLogonAs.ToString());
                    writer.WriteEndElement();


                    //Closing Elements
                    writer.WriteEndDocument();
                }
            }
            else
            {
                // This branch uses the same file and layout as the one above, for when the
                // installed flag is not "1".
                using (XmlWriter writer = XmlWriter.Create(System.IO.Path.GetDirectoryName(Application.ExecutablePath).ToString() + "\\" + GlobalSystemInfoClass.g_hostName + "\\WinInfo\\Services.xml"))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("Services");

                    // CTXLICENSING
                    writer.WriteStartElement("Service");
                    writer.WriteElementString("DisplayName", GlobalServicesClass.g_CTXLICENSINGDisplayName.ToString());
                    writer.WriteElementString("ServiceName", GlobalServicesClass.g_CTXLICENSINGName.ToString());
                    writer.WriteElementString("Status", GlobalServicesClass.g_CTXLICENSINGStatus.ToString());
                    writer.WriteElementString("StartType", GlobalServicesClass.g_CTXLICENSINGstartType.ToString());
                    writer.WriteElementString("DelayedAutoStart", GlobalServicesClass.g_CTXLICENSINGDelayedAutoStart.ToString());
                    writer.WriteElementString("LogonAs", GlobalServicesClass.g_CTXLICENSINGLogonAs.ToString());
                    writer.WriteEndElement();

                    // CTXLSPORT
                    writer.WriteStartElement("Service");
                    writer.WriteElementString("DisplayName", GlobalServicesClass.g_CTXLSPORTDisplayName.ToString());
                    writer.WriteElementString("ServiceName", GlobalServicesClass.g_CTXLSPORTName.ToString());
                    writer.WriteElementString("Status", GlobalServicesClass.g_CTXLSPORTStatus.ToString());
                    writer.WriteElementString("StartType", GlobalServicesClass.g_CTXLSPORTstartType.ToString());
                    writer.WriteElementString("DelayedAutoStart", GlobalServicesClass.g_CTXLSPORTDelayedAutoStart.ToString());
                    writer.WriteElementString("LogonAs", GlobalServicesClass.g_CTXLSPORTLogonAs.ToString());
                    writer.WriteEndElement();

                    // CTXGTLICPROV
                    writer.WriteStartElement("Service");
                    writer.WriteElementString("DisplayName", GlobalServicesClass.g_CTXGTLICPROVDisplayName.ToString());
                    writer.WriteElementString("ServiceName", GlobalServicesClass.g_CTXGTLICPROVName.ToString());
                    writer.WriteElementString("Status", GlobalServicesClass.g_CTXGTLICPROVStatus.ToString());
                    writer.WriteElementString("StartType", GlobalServicesClass.g_CTXGTLICPROVstartType.ToString());
                    writer.WriteElementString("DelayedAutoStart", GlobalServicesClass.g_CTXGTLICPROVDelayedAutoStart.ToString());
                    writer.WriteElementString("LogonAs", GlobalServicesClass.g_CTXGTLICPROVLogonAs.ToString());
                    writer.WriteEndElement();

                    // CitrixWebServicesforLicensing
                    writer.WriteStartElement("Service");
                    // The g_ObrotroWebServicesforLicensing entry takes the place that the
                    // CTXLICENSINGCONFIG entry holds in the other branch.
                    writer.WriteElementString("DisplayName", GlobalServicesClass.g_ObrotroWebServicesforLicensingDisplayName.ToString());
                    writer.WriteElementString("ServiceName", GlobalServicesClass.g_ObrotroWebServicesforLicensingName.ToString());
                    writer.WriteElementString("Status", GlobalServicesClass.g_ObrotroWebServicesforLicensingStatus.ToString());
                    writer.WriteElementString("StartType", GlobalServicesClass.g_ObrotroWebServicesforLicensingstartType.ToString());
                    writer.WriteElementString("DelayedAutoStart", GlobalServicesClass.g_ObrotroWebServicesforLicensingDelayedAutoStart.ToString());
                    writer.WriteElementString("LogonAs", GlobalServicesClass.g_ObrotroWebServicesforLicensingLogonAs.ToString());
                    writer.WriteEndElement();

                    //Closing Elements
                    writer.WriteEndDocument();
                }
            }
        }

        //Create folders to store information.
        private void bgwCreateOutputDir_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            // Output goes under the folder that holds the executable, not the working directory,
            // so results land beside the program wherever it is launched from.
            string dir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);

            // Directory.CreateDirectory does nothing when the folder already exists and creates
            // any missing parents, so a second run simply reuses the existing tree. Every later
            // worker writes under these paths. g_hostName must be set before this runs, because it
            // names the top folder and ToString() is called on it.
            Directory.CreateDirectory(dir + "\\" + GlobalSystemInfoClass.g_hostName.ToString());
            Directory.CreateDirectory(dir + "\\" + GlobalSystemInfoClass.g_hostName.ToString() + "\\WinInfo");
            Directory.CreateDirectory(dir + "\\" + GlobalSystemInfoClass.g_hostName.ToString() + "\\LSInfo");
            // LSInfo gets Conf, Logs and MyFiles subfolders. Only WinInfo is written by the code
            // in this file.
            Directory.CreateDirectory(dir + "\\" + GlobalSystemInfoClass.g_hostName.ToString() + "\\LSInfo\\Conf");
            Directory.CreateDirectory(dir + "\\" + GlobalSystemInfoClass.g_hostName.ToString() + "\\LSInfo\\Logs");
            Directory.CreateDirectory(dir + "\\" + GlobalSystemInfoClass.g_hostName.ToString() + "\\LSInfo\\MyFiles");
        }

        /// <summary>
        /// Runs once the folder tree exists, so every later step can assume the paths are in place.
        /// </summary>
        private void bgwCreateOutputDir_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Starts the service-detail chain. e.Error is not checked, so this start happens even
            // if folder creation failed.
            bgwGetCTXLICENSINGServiceDetail.RunWorkerAsync();
        }

        // Get all the values from system info
        private void bgwGetSysInfo_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The report path is fixed once here from the current g_hostName. Later reassignments
            // of g_hostName in this method do not change where it writes. File.AppendAllText
            // creates SysInfo.txt on the first write and appends after that, so a second run adds
            // to the old contents instead of replacing them.
            GlobalSystemInfoClass.g_SysInfoRptName = System.IO.Path.GetDirectoryName(Application.ExecutablePath).ToString() + "\\" + GlobalSystemInfoClass.g_hostName + "\\WinInfo\\SysInfo.txt";

            //Win32_ComputerSystem Values
            ManagementObjectSearcher searcher1 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem");

            // Each WMI object is handled inside this.Invoke. Invoke blocks this worker thread
            // until the delegate has run on the UI thread, so the file appends happen one at a
            // time and in query order.
            foreach (ManagementObject queryObj in searcher1.Get())
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    // OperatingSystemSKU arrives as a boxed number. It is stored in the same field
                    // that then receives its readable name.
                    GlobalSystemInfoClass.g_operatingSystemVersion = (queryObj["OperatingSystemSKU"]);

                    // Matching is done on the string form of the SKU. For example, a SKU of 7
                    // becomes "7" and selects "Server Standard", while a SKU of 48 matches no case
                    // and is recorded as "N/A".
                    switch (GlobalSystemInfoClass.g_operatingSystemVersion.ToString())
                    {
                        case "1":
                            GlobalSystemInfoClass.g_operatingSystemVersion = "Ultimate Edition";
                            break;
                        case "4":
                            GlobalSystemInfoClass.g_operatingSystemVersion = "Enterprise Edition";
                            break;
                        case "7":
                            GlobalSystemInfoClass.g_operatingSystemVersion = "Server Standard";
                            break;
                        case "10":
                            GlobalSystemInfoClass.g_operatingSystemVersion = "Enterprise Server";
                            break;
                        default:
                            GlobalSystemInfoClass.g_operatingSystemVersion = "N/A";
                            break;
                    }

                    // Each entry is a tab-separated name/value line, the format used throughout
                    // SysInfo.txt, e.g. "OperatingSystemVersion\tServer Standard".
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "OperatingSystemVersion" + "\t" + GlobalSystemInfoClass.g_operatingSystemVersion + System.Environment.NewLine);


                });
            }

            //Win32_opertingSystem Values
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem");
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        // Version and CountryCode are stored in shared fields but not written in
                        // this block. Only Caption and CSDVersion reach the report here.
                        GlobalSystemInfoClass.g_operatingSystemversionNumber = queryObj["Version"];
                        GlobalSystemInfoClass.g_countryCode = queryObj["CountryCode"];
                        GlobalSystemInfoClass.g_Caption = queryObj["Caption"];
                        GlobalSystemInfoClass.g_csdVersion = queryObj["CSDVersion"];
                        // Caption goes through ToString(), but CSDVersion is concatenated
                        // directly. A null CSDVersion therefore yields an empty value rather than
                        // an exception.
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "Caption" + "\t" + GlobalSystemInfoClass.g_Caption.ToString() + System.Environment.NewLine);
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "CSDVersion" + "\t" + GlobalSystemInfoClass.g_csdVersion + System.Environment.NewLine);


                    });
                }
            }
            catch (ManagementException err)
            {
                // A WMI failure is written into the report itself instead of stopping the worker,
                // and the method carries on with the next section.
                this.Invoke((MethodInvoker)delegate ()
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, err.ToString(), Encoding.UTF8);
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, err.ToString()+ System.Environment.NewLine);
                });
            }

            // Get the current timezone
            TimeZone localZone = TimeZone.CurrentTimeZone;
            // The daylight check uses the current local time. The name written matches the offset
            // in force at collection time: DaylightName during daylight saving, StandardName
            // otherwise.
            DateTime currentDate = System.DateTime.Now;

            //Add daylightsaving mode or standard mode
            if (localZone.IsDaylightSavingTime(currentDate))
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "TimeZone" + "\t" + localZone.DaylightName + System.Environment.NewLine);
                });
            }
            else
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "TimeZone" + "\t" + localZone.StandardName + System.Environment.NewLine);
                });
            }

            //Win32_ComputerSystem
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");
                foreach (ManagementObject queryObj in searcher.Get())
                {

                    this.Invoke((MethodInvoker)delegate ()
                    {
                        // g_hostName is refreshed from the WMI Name property. The report path
                        // computed at the top keeps the value the method started with.
                        GlobalSystemInfoClass.g_hostName = queryObj["Name"].ToString();
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "HostName" + "\t" + GlobalSystemInfoClass.g_hostName + System.Environment.NewLine);
                        GlobalSystemInfoClass.g_systemType = queryObj["SystemType"];
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "SystemType" + "\t" + GlobalSystemInfoClass.g_systemType + System.Environment.NewLine);
                        GlobalSystemInfoClass.g_totalphysicalMemory = queryObj["TotalPhysicalMemory"];
                        // Bytes are converted to whole gigabytes by integer division, which
                        // truncates. For example, 17179869184 / 1073741824 = 16, while 8589934591
                        // bytes gives 7 rather than 8. The divisor 1073741824 fits in an int, and
                        // the division itself is done in long.
                        GlobalSystemInfoClass.g_totalphysicalMemoryGB = Convert.ToInt64(GlobalSystemInfoClass.g_totalphysicalMemory) / (1024 * 1024 * 1024);
                        // Both the raw byte count and the truncated gigabyte figure are recorded,
                        // each on its own TotalPhysicalMemory line.
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "TotalPhysicalMemory" + "\t" + GlobalSystemInfoClass.g_totalphysicalMemory + " Bytes" + System.Environment.NewLine);
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "TotalPhysicalMemory" + "\t" + GlobalSystemInfoClass.g_totalphysicalMemoryGB.ToString() + " GB" + System.Environment.NewLine);

                    });
                }
            }
            catch (ManagementException err)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, err.ToString(), Encoding.UTF8);
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, err.ToString());
                });
            }

            //Win32_opertingSystem Values
            try
            {
                // This pass only refreshes the shared computer-system fields. The
                // Win32_OperatingSystem block below writes them beside the version number.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        GlobalSystemInfoClass.g_hostName = queryObj["Name"].ToString();
                        GlobalSystemInfoClass.g_totalphysicalMemory = queryObj["TotalPhysicalMemory"];
                        GlobalSystemInfoClass.g_totalphysicalMemoryGB = Convert.ToInt64(GlobalSystemInfoClass.g_totalphysicalMemory) / (1024 * 1024 * 1024);
                        GlobalSystemInfoClass.g_systemType = queryObj["SystemType"];
                    });
                }
            }
            catch (ManagementException err)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, err.ToString(), Encoding.UTF8);
                });
            }

            // Win32_opertingSystem Values
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem");
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        // The SystemType and memory lines here read fields filled by the
                        // Win32_ComputerSystem passes above, so those passes must run first.
                        GlobalSystemInfoClass.g_operatingSystemversionNumber = queryObj["Version"];
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "OperatingSystemversionNumber" + "\t" + GlobalSystemInfoClass.g_operatingSystemversionNumber + System.Environment.NewLine);
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "SystemType" + "\t" + GlobalSystemInfoClass.g_systemType + System.Environment.NewLine);
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "TotalPhysicalMemory" + "\t" + GlobalSystemInfoClass.g_totalphysicalMemory + " Bytes " + System.Environment.NewLine);
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "TotalPhysicalMemory" + "\t" + GlobalSystemInfoClass.g_totalphysicalMemoryGB.ToString() + " GB" + System.Environment.NewLine);

                    });
                }
            }
            catch (ManagementException err)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, err.ToString(), Encoding.UTF8);
                });
            }


            // Win32_Processor Values
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        // One Processor line is written per Win32_Processor instance, so a machine
                        // with several sockets gets several lines. Surrounding spaces are trimmed
                        // from the name.
                        GlobalSystemInfoClass.g_processorName = (queryObj["Name"]).ToString().Trim();
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "Processor" + "\t" + GlobalSystemInfoClass.g_processorName + System.Environment.NewLine);


                    });
                }
            }
            catch (ManagementException err)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, err.ToString(), Encoding.UTF8);
                });
            }

            // Win32_Bios Values
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BIOS");
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        // Each BIOS property is passed through ToString() before Trim(). A null
                        // property would throw NullReferenceException, which the
                        // ManagementException handler does not catch. BackgroundWorker would then
                        // report it through e.Error, which the completed handler ignores.
                        GlobalSystemInfoClass.g_biosManufact = (queryObj["Manufacturer"]).ToString().Trim();
                        GlobalSystemInfoClass.g_biosVersion = (queryObj["Version"]).ToString().Trim();
                        GlobalSystemInfoClass.g_biosSerialnum = (queryObj["SerialNumber"]).ToString().Trim();
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "BiosManufact" + "\t" + GlobalSystemInfoClass.g_biosManufact + System.Environment.NewLine);
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "BiosVersion" + "\t" + GlobalSystemInfoClass.g_biosVersion + System.Environment.NewLine);
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "BiosSerialnum" + "\t" + GlobalSystemInfoClass.g_biosSerialnum + System.Environment.NewLine);
                        // A line holding only a tab separates the BIOS block from the network
                        // section.
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "\t" + System.Environment.NewLine);

                    });
                }
            }
            catch (ManagementException err)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, err.ToString(), Encoding.UTF8);
                });
            }



            // System.Net.NetworkInformation
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

            // An empty adapter list gets a note in the report, and the loop below then runs zero
            // times.
            if (nics == null || nics.Length < 1)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "No network interfaces found." + System.Environment.NewLine);
                });
            }
            foreach (NetworkInterface adapter in nics)
            {
                // IP properties are fetched before the loopback check. The description line below
                // is written for every adapter, loopback included.
                IPInterfaceProperties properties = adapter.GetIPProperties();
                this.Invoke((MethodInvoker)delegate ()
                {
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, adapter.Description + "" + System.Environment.NewLine);
                });

                // For a loopback adapter only the description is recorded. Its suffix, addresses,
                // gateways, DNS and DHCP entries are all skipped.
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }

                this.Invoke((MethodInvoker)delegate ()
                {
                    // Detail lines are indented three spaces under the adapter description and use
                    // a dotted label of fixed width, e.g. "   Unicast Address
                    // .........192.168.1.10".
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "   DNS suffix .............." + properties.DnsSuffix + System.Environment.NewLine);
                });

                // Every unicast address is listed, IPv4 and IPv6 alike, each on its own line.
                foreach (UnicastIPAddressInformation ipAddress in adapter.GetIPProperties().UnicastAddresses)
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "   Unicast Address ........." + ipAddress.Address + System.Environment.NewLine);
                    });
                }

                foreach (GatewayIPAddressInformation ipAddress in adapter.GetIPProperties().GatewayAddresses)
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "   Gateway Address ........." + ipAddress.Address + System.Environment.NewLine);
                    });
                }

                // if loopback skip dns and dhcp info
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }

                // The DNS and DHCP server lists may be empty, in which case no lines are written
                // for them.
                IPAddressCollection dnsServers = properties.DnsAddresses;
                foreach (IPAddress dns in dnsServers)
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "   DNS Servers ............." + dns + System.Environment.NewLine);
                    });
                }

                IPAddressCollection dhcpServers = properties.DhcpServerAddresses;
                foreach (IPAddress dhcp in dhcpServers)
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "   DHCP Server ............." + dhcp + System.Environment.NewLine);
                    });
                }

                this.Invoke((MethodInvoker)delegate ()
                {
                    // A tab-only line closes each non-loopback adapter's block.
                    File.AppendAllText(GlobalSystemInfoClass.g_SysInfoRptName, "\t" + System.Environment.NewLine);
                });
            }
        }

        private void bgwWriteSvcs2XML_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // System information is gathered once Services.xml has been written. The worker starts
            // regardless of e.Error.
            bgwGetSysInfo.RunWorkerAsync();
        }

        //Get Netsat
        private void bgwGetNetstat_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Ports.txt is appended to, not replaced, so repeated runs accumulate entries. Unlike
            // the system-info worker, these appends run directly on the worker thread without
            // Invoke.
            GlobalSystemInfoClass.g_netstatRptName = System.IO.Path.GetDirectoryName(Application.ExecutablePath).ToString() + "\\" + GlobalSystemInfoClass.g_hostName + "\\WinInfo\\Ports.txt";

            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            // Listeners and connections are taken as two separate snapshots. A connection opened
            // or closed between the two calls can appear in one list and not the other.
            IPEndPoint[] tcpListenInfoArray = properties.GetActiveTcpListeners();
            TcpConnectionInformation[] tcpConnectionInfoArray = properties.GetActiveTcpConnections();

            foreach (IPEndPoint tcpListenInfo in tcpListenInfoArray)
            {
                File.AppendAllText(GlobalSystemInfoClass.g_netstatRptName, "TCP" + "\t" + tcpListenInfo.ToString() + "\t\t" + TcpState.Listen.ToString() + System.Environment.NewLine);
            }

            foreach (TcpConnectionInformation tcpInfo in tcpConnectionInfoArray)
            {
                // Connection lines spell out address:port for both ends, followed by the TcpState
                // name, e.g. Established or TimeWait.
                File.AppendAllText(GlobalSystemInfoClass.g_netstatRptName, "TCP" + "\t" + tcpInfo.LocalEndPoint.Address.ToString() + ":" + tcpInfo.LocalEndPoint.Port.ToString() + "\t" + tcpInfo.RemoteEndPoint.Address.ToString() + ":" + tcpInfo.RemoteEndPoint.Port.ToString() + "\t" + tcpInfo.State.ToString() + System.Environment.NewLine);
            }

            IPEndPoint[] udpListenInfoArray = properties.GetActiveUdpListeners();
            foreach (IPEndPoint udpInfo in udpListenInfoArray)
            {

                // UDP lines carry only the local endpoint, because UDP listeners have no remote
                // end or connection state.
                File.AppendAllText(GlobalSystemInfoClass.g_netstatRptName, "UDP" + "\t" + udpInfo.ToString() + System.Environment.NewLine);
            }
        }

        private void bgwGetSysInfo_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Ports are collected only after the system-info worker has finished.
            bgwGetNetstat.RunWorkerAsync();
        }

        //Get EventLogs
        private void bgwGetEventLogs_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Both log exports run on this worker thread, one after the other.
            GetEventLogs();
        }

        //Get Event Logs
        private void GetEventLogs()
        {
            // The Application and System exports sit in separate try blocks, so a failure on the
            // first still lets the second run.
            try
            {
                // A default EventLogSession targets the local computer.
                var session = new EventLogSession();

                var logPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath).ToString() + "\\" + GlobalSystemInfoClass.g_hostName + "\\WinInfo\\Application.evtx";
                // Any earlier export at this path is removed first, so each run writes a fresh
                // file.
                if (File.Exists(logPath))
                {
                    File.Delete(logPath);
                }

                // The query "*" selects every event in the Application log. Passing false means
                // query errors are not tolerated. ExportLogAndMessages also saves the event
                // message text, rendered in CurrentCulture, alongside the exported events.
                session.ExportLogAndMessages(
                    "Application",
                    PathType.LogName,
                    "*",
                    logPath,
                    false,
                    CultureInfo.CurrentCulture
                );

                this.Invoke((MethodInvoker)delegate ()
                {
                });
            }
            catch (UnauthorizedAccessException ex)
            {
                // Reading the logs can require administrator rights. The exception text is shown
                // in a message box, and the System export below still runs.
                MessageBox.Show("You do not have the correct permissions. Try running with administrator privileges. " + ex.ToString() + System.Environment.NewLine);
            }
            catch (EventLogNotFoundException ex)
            {
                MessageBox.Show(ex.ToString());
            }
            catch (EventLogException ex)
            {
                MessageBox.Show(ex.ToString());
            }

            try
            {
                // Same steps as the Application export, written to System.evtx.
                var logPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath).ToString() + "\\" + GlobalSystemInfoClass.g_hostName + "\\WinInfo\\System.evtx";
                if (File.Exists(logPath))
                {
                    File.Delete(logPath);
                }

                var session = new EventLogSession();
                session.ExportLogAndMessages(
                    "System",
                    PathType.LogName,
                    "*",
                    logPath,
                    false,
                    CultureInfo.CurrentCulture
                );

                this.Invoke((MethodInvoker)delegate ()
                {
                });
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show("You do not have the correct permissions. Try running with administrator privileges. " + ex.ToString() + System.Environment.NewLine);
            }
            catch (EventLogNotFoundException ex)
            {
                MessageBox.Show(ex.ToString());
            }
            catch (EventLogException ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void bgwGetEventLogs_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The process list is the last worker this chain starts.
            bgwGetProcessInfo.RunWorkerAsync();
        }


        private void bgwGetNetstat_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Event logs are exported after the port listing.
            bgwGetEventLogs.RunWorkerAsync();
        }

        private void bgwGetProcessInfo_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // ProcessInfo.txt is appended to, one line per process.
            GlobalSystemInfoClass.g_ProcessInfoRptName = System.IO.Path.GetDirectoryName(Application.ExecutablePath).ToString() + "\\" + GlobalSystemInfoClass.g_hostName + "\\WinInfo\\ProcessInfo.txt";

            // Process.GetProcesses returns the processes running at that moment.
            Process[] processlist = Process.GetProcesses();
            foreach (Process thisprocess in processlist)
            {
                // Each line holds the process name, PID and Responding flag, separated by tabs,
                // e.g. "explorer\t4120\tTrue".
                File.AppendAllText(GlobalSystemInfoClass.g_ProcessInfoRptName, thisprocess.ProcessName + "\t" + thisprocess.Id + "\t" + thisprocess.Responding + System.Environment.NewLine);
            }
        }


     
    }
}
