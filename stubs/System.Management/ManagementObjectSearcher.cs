// Stand-in for WMI (System.Management) off Windows: answers the four classes that LSQuery asks for
// (Win32_ComputerSystem, Win32_OperatingSystem, Win32_Processor, Win32_BIOS) from this machine's
// /proc, /sys and /etc/os-release. A property the class does not have throws "Not found", as WMI does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!properties.TryGetValue(propertyName, out value))
                {
                    throw new ManagementException("Not found");
                }
                return value;
            }
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly string className;

        /// <summary>
        /// The scope argument is ignored here, unlike WMI, which queries the namespace it names.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString)
        {
            // Everything after " FROM " is taken as the class name, so a WHERE clause gives
            // "Invalid class" here, where WMI would filter by it.
            className = queryString.Substring(queryString.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase) + 6).Trim();
        }

        public ManagementObject[] Get()
        {
            var properties = new Dictionary<string, object>();
            switch (className.ToLowerInvariant())
            {
                case "win32_computersystem":
                    properties["Name"] = Dns.GetHostName();
                    properties["SystemType"] = RuntimeInformation.OSArchitecture + "-based PC";
                    properties["TotalPhysicalMemory"] = ulong.Parse(Field("/proc/meminfo", "MemTotal").Split(' ')[0]) * 1024;
                    break;
                case "win32_operatingsystem":
                    properties["Caption"] = Field("/etc/os-release", "PRETTY_NAME").Trim('"');
                    properties["Version"] = Read("/proc/sys/kernel/osrelease");
                    properties["CountryCode"] = "";
                    properties["CSDVersion"] = null; // no service pack here, and WMI answers null where none is installed
                    properties["OperatingSystemSKU"] = "";
                    break;
                case "win32_processor":
                    properties["Name"] = Field("/proc/cpuinfo", "model name");
                    break;
                case "win32_bios":
                    properties["Manufacturer"] = Read("/sys/class/dmi/id/bios_vendor");
                    properties["Version"] = Read("/sys/class/dmi/id/bios_version");
                    properties["SerialNumber"] = Read("/sys/class/dmi/id/product_serial");
                    break;
                default:
                    throw new ManagementException("Invalid class");
            }
            return new[] { new ManagementObject(properties) };
        }

        // The whole file, trimmed; empty where this machine does not have it.
        private static string Read(string path)
        {
            try
            {
                return File.ReadAllText(path).Trim();
            }
            catch (IOException)
            {
                return "";
            }
            catch (UnauthorizedAccessException)
            {
                return "";
            }
        }

        // The value of the first "key: value" or "key=value" line; empty where there is none.
        private static string Field(string path, string key)
        {
            string line = Read(path).Split('\n').FirstOrDefault(l => l.Split(':', '=')[0].Trim() == key);
            return line == null ? "" : line.Substring(line.IndexOfAny(new[] { ':', '=' }) + 1).Trim();
        }
    }
}
