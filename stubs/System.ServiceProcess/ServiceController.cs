// Stand-in for the Service Control Manager (System.ServiceProcess) off Windows: a service is what
// SYSTEM\CurrentControlSet\services\<name> in the registry holds, where Windows keeps it, and it is
// Running while a process of its ImagePath runs, else Stopped. A service with no key is not there.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController
    {
        private readonly string imagePath;

        public ServiceController(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\" + name))
            {
                if (key == null)
                {
                    throw new InvalidOperationException("Service " + name + " was not found on computer '.'.");
                }
                ServiceName = name;
                DisplayName = (string)key.GetValue("DisplayName", name);
                imagePath = (string)key.GetValue("ImagePath", "");
            }
        }

        public string DisplayName { get; }

        public string ServiceName { get; }

        public ServiceControllerStatus Status
        {
            get
            {
                string program = imagePath.StartsWith("\"") ? imagePath.Split('"')[1] : imagePath.Split(' ')[0];
                string processName = Path.GetFileNameWithoutExtension(program.Replace('\\', '/'));
                return Process.GetProcessesByName(processName).Any() ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            }
        }
    }
}
