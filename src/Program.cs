using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LSQUERY
{
    static class Program
    {

        // Called When Running Program which is compiled as EXE from command prompts

        const int ATTACH_PARENT_PROCESS = -1;

        /// <summary>
        /// With ATTACH_PARENT_PROCESS (-1), the process attaches to the console of the command
        /// prompt that started it, so console output appears there. The returned bool is ignored.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern bool AttachConsole(int dwProcessId);


        /// <summary>The main entry point for the application.</summary>

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            AttachConsole(ATTACH_PARENT_PROCESS);
            if (args.Contains("-nogui"))
            {
                new Form1().CollectNoGui();
                // With no form, this message loop runs until Application.Exit or ExitThread is
                // called.
                Application.Run();
            }
            else
            {
                Application.Run(new Form1());
            }
        }

    }
}
