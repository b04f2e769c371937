/*
 * Entry point. An argument of the form /u=<code> hands the uninstall to the system's msiexec and
 * exits. Otherwise a named mutex lets only one copy of the WhiteBoard form run.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
namespace iwb
{
    internal static class Program
    {
        /// <summary>
        /// Punto di ingresso principale dell'applicazione.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string[] CommandLineArgs = System.Environment.GetCommandLineArgs();
            foreach (string s in CommandLineArgs)
            {
                // Only the part before '=' is compared, ignoring case. The rest is taken as the
                // product code; its quotes are stripped before it is wrapped in quotes again for
                // msiexec.
                if (s.Split('=')[0].ToLower() == "/u")
                {
                    string guid = s.Split('=')[1];
                    string system = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
                    ProcessStartInfo processStartInfo = new ProcessStartInfo(system + "\\msiexec.exe", " -x \"" + guid.Replace("\"", "") + "\"");
                    Process.Start(processStartInfo);
                    Application.Exit();
                    return;
                }
            }
            bool ret;
            // ret is true only when this process created and owns the mutex, so a second instance
            // skips the form and ends. The using block keeps the mutex held while the form runs.
            using (Mutex mutex = new Mutex(true, "IPEVOiwb", out ret))
            {
                if (ret)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new WhiteBoard());
                }
            }
        }
    }
}
