/*
 * Keeps values that Form1 code shares across its methods in static fields nested inside the Form1
 * partial class, so one method can store a result and another can read it later without passing it
 * along. Each value is a backing field paired with a g_ property that reads and writes it
 * directly, with no checks, conversion or side effects. The storage is static, so all Form1
 * instances share one copy. Nothing here resets a value; it keeps its last assignment until the
 * process ends. Code that reads a value before anything assigns it gets the initial value: an
 * empty string, or 0 for the one long.
 */
using System.Windows.Forms;
using System.Management;
using System.ServiceProcess;
using System.Net.NetworkInformation;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using LSQueryAdvanced;

namespace LSQUERY
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Private nested class, so only code inside Form1 can reach it. Its members are all
        /// static, so callers use GlobalSystemInfoClass.g_name directly and never need an instance.
        /// </summary>
        private class GlobalSystemInfoClass
        {
            #region GlobalHostName
            /// <summary>
            /// No access modifier means this field is private to the nested class, so all other
            /// code must go through g_hostName. The same holds for every p_ field in this class.
            /// </summary>
            static string p_hostName = "";
            public static string g_hostName
            {
                get { return p_hostName; }
                set { p_hostName = value; }
            }
            #endregion
            #region GlobalNetstatRptName
            /// <summary>
            /// The initial value is an empty string, not null, so string calls such as Length or
            /// Trim on any of these report names work before assignment. They simply see "".
            /// </summary>
            static string p_netstatRptName = "";
            public static string g_netstatRptName
            {
                get { return p_netstatRptName; }
                set { p_netstatRptName = value; }
            }
            #endregion
            #region GlobalSysInfoRptName
            /// <summary>
            /// Same pattern as the other report names: a private string that starts empty and
            /// changes only through g_SysInfoRptName.
            /// </summary>
            static string p_SysInfoRptName = "";
            public static string g_SysInfoRptName
            {
                get { return p_SysInfoRptName; }
                set { p_SysInfoRptName = value; }
            }
            #endregion
            #region GlobalProcessInfoRptName
            static string p_ProcessInfoRptName = "";
            public static string g_ProcessInfoRptName
            {
                get { return p_ProcessInfoRptName; }
                set { p_ProcessInfoRptName = value; }
            }
            #endregion
            #region GlobalLicInfoRptName
            static string p_LicInfoRptName = "";
            public static string g_LicInfoRptName
            {
                get { return p_LicInfoRptName; }
                set { p_LicInfoRptName = value; }
            }
            #endregion
            #region GlobalLMStatInfoRptName
            /// <summary>
            /// Like every name in this group, this one is independent storage, so assigning one
            /// report name has no effect on the others.
            /// </summary>
            static string p_LMStatInfoRptName = "";
            public static string g_LMStatInfoRptName
            {
                get { return p_LMStatInfoRptName; }
                set { p_LMStatInfoRptName = value; }
            }
            #endregion
            #region GlobalUDADMINInfoRptName
            static string p_UDADMINInfoRptName = "";
            public static string g_UDADMINInfoRptName
            {
                get { return p_UDADMINInfoRptName; }
                set { p_UDADMINInfoRptName = value; }
            }
            #endregion
            #region GlobalLSInstallDir
            /// <summary>
            /// The two install directories are stored separately. An empty string is the only sign
            /// that a directory has not been set yet.
            /// </summary>
            static string p_LSInstallDir = "";
            public static string g_LSInstallDir
            {
                get { return p_LSInstallDir; }
                set { p_LSInstallDir = value; }
            }
            #endregion
            #region GlobalWSLInstallDir
            static string p_WSLInstallDir = "";
            public static string g_WSLInstallDir
            {
                get { return p_WSLInstallDir; }
                set { p_WSLInstallDir = value; }
            }
            #endregion
            #region GlobalOperatingSystemVersion
            /// <summary>
            /// Typed object, so it stores whatever is assigned without conversion. Readers must
            /// cast or call ToString(). Before assignment it holds the string "", so casting it to
            /// a value type such as int throws InvalidCastException, while ToString() returns "".
            /// </summary>
            static object p_operatingSystemVersion = "";
            public static object g_operatingSystemVersion
            {
                get { return p_operatingSystemVersion; }
                set { p_operatingSystemVersion = value; }
            }
            #endregion
            #region GlobalOperatingSystemversionNumber
            /// <summary>
            /// Kept apart from g_operatingSystemVersion. Assigning one does not update the other,
            /// so code that needs both must set both.
            /// </summary>
            static object p_operatingSystemversionNumber = "";
            public static object g_operatingSystemversionNumber
            {
                get { return p_operatingSystemversionNumber; }
                set { p_operatingSystemversionNumber = value; }
            }
            #endregion
            #region GlobalCountryCode
            /// <summary>
            /// Typed object with a string "" default, like the other object fields here. Compare it
            /// with Equals or after ToString(), because == on object compares references.
            /// </summary>
            static object p_countryCode = "";
            public static object g_countryCode
            {
                get { return p_countryCode; }
                set { p_countryCode = value; }
            }
            #endregion
            #region GlobalCaption
            static object p_Caption = "";
            public static object g_Caption
            {
                get { return p_Caption; }
                set { p_Caption = value; }
            }
            #endregion
            #region GlobalCSDVersion
            /// <summary>
            /// Unset, this object holds "". A caller that tests it for null to detect "not set"
            /// will never see null.
            /// </summary>
            static object p_csdVersion = "";
            public static object g_csdVersion
            {
                get { return p_csdVersion; }
                set { p_csdVersion = value; }
            }
            #endregion
            #region GlobalTotalphysicalMemory
            /// <summary>
            /// Stores the raw memory value as object. It is not linked to g_totalphysicalMemoryGB:
            /// assigning 8589934592 here leaves the GB value at 0 until code sets it separately.
            /// </summary>
            static object p_totalphysicalMemory = "";
            public static object g_totalphysicalMemory
            {
                get { return p_totalphysicalMemory; }
                set { p_totalphysicalMemory = value; }
            }
            #endregion
            #region GlobalTotalphysicalMemoryGB
            /// <summary>
            /// The only numeric-typed value in these classes, defaulting to 0. A stored 0 cannot be
            /// told apart from "never set".
            /// </summary>
            static long p_totalphysicalMemoryGB = 0;
            public static long g_totalphysicalMemoryGB
            {
                get { return p_totalphysicalMemoryGB; }
                set { p_totalphysicalMemoryGB = value; }
            }
            #endregion
            #region GlobalSystemType
            /// <summary>
            /// Object-typed like the other OS values, so it takes whatever type the assigner
            /// supplies. The initial value is the string "".
            /// </summary>
            static object p_systemType = "";
            public static object g_systemType
            {
                get { return p_systemType; }
                set { p_systemType = value; }
            }
            #endregion
            #region GlobalProcessorName
            /// <summary>
            /// Plain string storage. From here on the fields in this class are strings again, so no
            /// cast is needed to read them.
            /// </summary>
            static string p_processorName = "";
            public static string g_processorName
            {
                get { return p_processorName; }
                set { p_processorName = value; }
            }
            #endregion
            #region GlobalBiosManufact
            /// <summary>
            /// The three BIOS values are independent strings. Each stays "" until its own property
            /// is assigned.
            /// </summary>
            static string p_biosManufact = "";
            public static string g_biosManufact
            {
                get { return p_biosManufact; }
                set { p_biosManufact = value; }
            }
            #endregion
            #region GlobalBiosVersion
            static string p_biosVersion = "";
            public static string g_biosVersion
            {
                get { return p_biosVersion; }
                set { p_biosVersion = value; }
            }
            #endregion
            #region GlobalBiosSerialnum
            static string p_biosSerialnum = "";
            public static string g_biosSerialnum
            {
                get { return p_biosSerialnum; }
                set { p_biosSerialnum = value; }
            }
            #endregion
        }

        /// <summary>
        /// Public nested class, so code outside Form1 can also reach it as
        /// Form1.GlobalServicesClass. Values come in groups of six per service: display name, name,
        /// status, start type, logon account and delayed auto start. One group adds an Installed
        /// value. Everything is stored as text, so enum or bool results must be converted to
        /// strings before they are stored.
        /// </summary>
        public class GlobalServicesClass
        {
            //OBROTRO LICENSING

            #region GlobalCTXLICENSINGDisplayName
            static string p_CTXLICENSINGDisplayName = "";
            /// <summary>
            /// Display name and service name are kept apart, so code that looks a service up by one
            /// of them must read the matching property.
            /// </summary>
            public static string g_CTXLICENSINGDisplayName
            {
                get { return p_CTXLICENSINGDisplayName; }
                set { p_CTXLICENSINGDisplayName = value; }
            }
            #endregion
            #region GlobalCTXLICENSINGName
            static string p_CTXLICENSINGName = "";
            public static string g_CTXLICENSINGName
            {
                get { return p_CTXLICENSINGName; }
                set { p_CTXLICENSINGName = value; }
            }
            #endregion
            #region GlobalCTXLICENSINGStatus
            /// <summary>
            /// Status is kept as text, so any comparison must match the exact wording and casing
            /// that was stored. "" means the value was never set.
            /// </summary>
            static string p_CTXLICENSINGStatus = "";
            public static string g_CTXLICENSINGStatus
            {
                get { return p_CTXLICENSINGStatus; }
                set { p_CTXLICENSINGStatus = value; }
            }
            #endregion
            #region GlobalCTXLICENSINGstartType
            /// <summary>
            /// Start type is stored as a string rather than an enum. Any parsing back to a typed
            /// value happens in the reader.
            /// </summary>
            static string p_CTXLICENSINGstartType = "";
            public static string g_CTXLICENSINGstartType
            {
                get { return p_CTXLICENSINGstartType; }
                set { p_CTXLICENSINGstartType = value; }
            }
            #endregion
            #region GlobalCTXLICENSINGLogonAs
            /// <summary>
            /// The logon account as stored text. It stays "" until assigned.
            /// </summary>
            static string p_CTXLICENSINGLogonAs = "";
            public static string g_CTXLICENSINGLogonAs
            {
                get { return p_CTXLICENSINGLogonAs; }
                set { p_CTXLICENSINGLogonAs = value; }
            }
            #endregion
            #region GlobalCTXLICENSINGDelayedAutoStart
            /// <summary>
            /// Delayed auto start is a string, not a bool, so a reader must compare it against the
            /// exact text used when it was set.
            /// </summary>
            static string p_CTXLICENSINGDelayedAutoStart = "";
            public static string g_CTXLICENSINGDelayedAutoStart
            {
                get { return p_CTXLICENSINGDelayedAutoStart; }
                set { p_CTXLICENSINGDelayedAutoStart = value; }
            }
            #endregion
            #region GlobalCTXLICENSINGCONFIGDisplayName
            /// <summary>
            /// Second service group. It repeats the same six values as the first, and the group
            /// adds g_CTXLICENSINGCONFIGInstalled after them.
            /// </summary>
            static string p_CTXLICENSINGCONFIGDisplayName = "";
            public static string g_CTXLICENSINGCONFIGDisplayName
            {
                get { return p_CTXLICENSINGCONFIGDisplayName; }
                set { p_CTXLICENSINGCONFIGDisplayName = value; }
            }
            #endregion
            #region GlobalCTXLICENSINGCONFIGName
            static string p_CTXLICENSINGCONFIGName = "";
            public static string g_CTXLICENSINGCONFIGName
            {
                get { return p_CTXLICENSINGCONFIGName; }
                set { p_CTXLICENSINGCONFIGName = value; }
            }
            #endregion
            #region GlobalCTXLICENSINGCONFIGStatus
            /// <summary>
            /// Separate storage from g_CTXLICENSINGStatus. Updating one service's status never
            /// changes the other's.
            /// </summary>
            static string p_CTXLICENSINGCONFIGStatus = "";
            public static string g_CTXLICENSINGCONFIGStatus
            {
                get { return p_CTXLICENSINGCONFIGStatus; }
                set { p_CTXLICENSINGCONFIGStatus = value; }
            }
            #endregion
            #region GlobalCTXLICENSINGCONFIGstartType
            static string p_CTXLICENSINGCONFIGstartType = "";
            public static string g_CTXLICENSINGCONFIGstartType
            {
                get { return p_CTXLICENSINGCONFIGstartType; }
                set { p_CTXLICENSINGCONFIGstartType = value; }
            }
            #endregion
            #region GlobalCTXLICENSINGCONFIGLogonAs
            static string p_CTXLICENSINGCONFIGLogonAs = "";
            public static string g_CTXLICENSINGCONFIGLogonAs
            {
                get { return p_CTXLICENSINGCONFIGLogonAs; }
                set { p_CTXLICENSINGCONFIGLogonAs = value; }
            }
            #endregion
            #region GlobalCTXLICENSINGCONFIGDelayedAutoStart
            static string p_CTXLICENSINGCONFIGDelayedAutoStart = "";
            public static string g_CTXLICENSINGCONFIGDelayedAutoStart
            {
                get { return p_CTXLICENSINGCONFIGDelayedAutoStart; }
                set { p_CTXLICENSINGCONFIGDelayedAutoStart = value; }
            }
            #endregion
            #region GlobalCTXLICENSINGCONFIGInstalled
            /// <summary>
            /// The only group with an installed value. As a string it has no fixed true/false form,
            /// and "" means "not yet set", not "not installed".
            /// </summary>
            static string p_CTXLICENSINGCONFIGInstalled = "";
            public static string g_CTXLICENSINGCONFIGInstalled
            {
                get { return p_CTXLICENSINGCONFIGInstalled; }
                set { p_CTXLICENSINGCONFIGInstalled = value; }
            }
            #endregion
            //OBROTRO LS PORT
            #region GlobalCTXLSPORTDisplayName
            static string p_CTXLSPORTDisplayName = "";
            /// <summary>
            /// Third service group, with the same six string values and no installed value.
            /// </summary>
            public static string g_CTXLSPORTDisplayName
            {
                get { return p_CTXLSPORTDisplayName; }
                set { p_CTXLSPORTDisplayName = value; }
            }
            #endregion
            #region GlobalCTXLSPORTName
            static string p_CTXLSPORTName = "";
            public static string g_CTXLSPORTName
            {
                get { return p_CTXLSPORTName; }
                set { p_CTXLSPORTName = value; }
            }
            #endregion
            #region GlobalCTXLSPORTStatus
            /// <summary>
            /// Status for this group. The same text-matching rule applies as for the other status
            /// values.
            /// </summary>
            static string p_CTXLSPORTStatus = "";
            public static string g_CTXLSPORTStatus
            {
                get { return p_CTXLSPORTStatus; }
                set { p_CTXLSPORTStatus = value; }
            }
            #endregion
            #region GlobalCTXLSPORTstartType
            static string p_CTXLSPORTstartType = "";
            public static string g_CTXLSPORTstartType
            {
                get { return p_CTXLSPORTstartType; }
                set { p_CTXLSPORTstartType = value; }
            }
            #endregion
            #region GlobalCTXLSPORTLogonAs
            static string p_CTXLSPORTLogonAs = "";
            public static string g_CTXLSPORTLogonAs
            {
                get { return p_CTXLSPORTLogonAs; }
                set { p_CTXLSPORTLogonAs = value; }
            }
            #endregion
            #region GlobalCTXLSPORTDelayedAutoStart
            static string p_CTXLSPORTDelayedAutoStart = "";
            public static string g_CTXLSPORTDelayedAutoStart
            {
                get { return p_CTXLSPORTDelayedAutoStart; }
                set { p_CTXLSPORTDelayedAutoStart = value; }
            }
            #endregion
            //OBROTRO GT LICENSING PROVIDER
            #region GlobalCTXGTLICPROVDisplayName
            static string p_CTXGTLICPROVDisplayName = "";
            /// <summary>
            /// Fourth service group, with the same six-value layout.
            /// </summary>
            public static string g_CTXGTLICPROVDisplayName
            {
                get { return p_CTXGTLICPROVDisplayName; }
                set { p_CTXGTLICPROVDisplayName = value; }
            }
            #endregion
            #region GlobalCTXGTLICPROVName
            static string p_CTXGTLICPROVName = "";
            public static string g_CTXGTLICPROVName
            {
                get { return p_CTXGTLICPROVName; }
                set { p_CTXGTLICPROVName = value; }
            }
            #endregion
            #region GlobalCTXGTLICPROVStatus
            static string p_CTXGTLICPROVStatus = "";
            public static string g_CTXGTLICPROVStatus
            {
                get { return p_CTXGTLICPROVStatus; }
                set { p_CTXGTLICPROVStatus = value; }
            }
            #endregion
            #region GlobalCTXGTLICPROVstartType
            static string p_CTXGTLICPROVstartType = "";
            public static string g_CTXGTLICPROVstartType
            {
                get { return p_CTXGTLICPROVstartType; }
                set { p_CTXGTLICPROVstartType = value; }
            }
            #endregion
            #region GlobalCTXGTLICPROVLogonAs
            static string p_CTXGTLICPROVLogonAs = "";
            public static string g_CTXGTLICPROVLogonAs
            {
                get { return p_CTXGTLICPROVLogonAs; }
                set { p_CTXGTLICPROVLogonAs = value; }
            }
            #endregion
            #region GlobalCTXGTLICPROVDelayedAutoStart
            static string p_CTXGTLICPROVDelayedAutoStart = "";
            public static string g_CTXGTLICPROVDelayedAutoStart
            {
                get { return p_CTXGTLICPROVDelayedAutoStart; }
                set { p_CTXGTLICPROVDelayedAutoStart = value; }
            }
            #endregion
            //Obrotro Web Services for Licensing
            #region GlobalObrotroWebServicesforLicensingDisplayName
            static string p_ObrotroWebServicesforLicensingDisplayName = "";
            /// <summary>
            /// Fifth service group, with the same six-value layout and the same empty-string
            /// defaults.
            /// </summary>
            public static string g_ObrotroWebServicesforLicensingDisplayName
            {
                get { return p_ObrotroWebServicesforLicensingDisplayName; }
                set { p_ObrotroWebServicesforLicensingDisplayName = value; }
            }
            #endregion
            #region GlobalObrotroWebServicesforLicensingName
            static string p_ObrotroWebServicesforLicensingName = "";
            public static string g_ObrotroWebServicesforLicensingName
            {
                get { return p_ObrotroWebServicesforLicensingName; }
                set { p_ObrotroWebServicesforLicensingName = value; }
            }
            #endregion
            #region GlobalObrotroWebServicesforLicensingStatus
            static string p_ObrotroWebServicesforLicensingStatus = "";
            public static string g_ObrotroWebServicesforLicensingStatus
            {
                get { return p_ObrotroWebServicesforLicensingStatus; }
                set { p_ObrotroWebServicesforLicensingStatus = value; }
            }
            #endregion
            #region GlobalObrotroWebServicesforLicensingstartType
            static string p_ObrotroWebServicesforLicensingstartType = "";
            public static string g_ObrotroWebServicesforLicensingstartType
            {
                get { return p_ObrotroWebServicesforLicensingstartType; }
                set { p_ObrotroWebServicesforLicensingstartType = value; }
            }
            #endregion
            #region GlobalObrotroWebServicesforLicensingLogonAs
            static string p_ObrotroWebServicesforLicensingLogonAs = "";
            public static string g_ObrotroWebServicesforLicensingLogonAs
            {
                get { return p_ObrotroWebServicesforLicensingLogonAs; }
                set { p_ObrotroWebServicesforLicensingLogonAs = value; }
            }
            #endregion
            #region GlobalObrotroWebServicesforLicensingDelayedAutoStart
            static string p_ObrotroWebServicesforLicensingDelayedAutoStart = "";
            public static string g_ObrotroWebServicesforLicensingDelayedAutoStart
            {
                get { return p_ObrotroWebServicesforLicensingDelayedAutoStart; }
                set { p_ObrotroWebServicesforLicensingDelayedAutoStart = value; }
            }
            #endregion
            #region GlobalZipName
            /// <summary>
            /// Sits in the services class but holds a zip name. It is separate storage from
            /// UnzipFolderName.g_ZipFileName, so writing one leaves the other unchanged.
            /// </summary>
            static string p_zipName = "";
            public static string g_zipName
            {
                get { return p_zipName; }
                set { p_zipName = value; }
            }
            #endregion
        }

        /// <summary>
        /// Public nested class for the unzip location and zip file name. Unlike the other two
        /// classes, its p_ fields are public, so code can write either the field or the g_ property
        /// and both reach the same storage.
        /// </summary>
        public class UnzipFolderName
        {
            public static string p_UnZipFolderLoc = "";

            #region UnZipFolderLoc
            /// <summary>
            /// Reads and writes p_UnZipFolderLoc with no path checks. An unset location is "", not
            /// null.
            /// </summary>
            public static string g_UnZipFolderLoc
            {
                get { return p_UnZipFolderLoc; }
                set { p_UnZipFolderLoc = value; }
            }
            #endregion

            public static string p_ZipFileName = "";
            #region ZipFileName
            /// <summary>
            /// Wraps the public p_ZipFileName, so a value assigned straight to the field is what
            /// this property returns.
            /// </summary>
            public static string g_ZipFileName
            {
                get { return p_ZipFileName; }
                set { p_ZipFileName = value; }
            }
            #endregion
        }
    }
}
