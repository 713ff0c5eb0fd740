/*
 * Runs the tool as a single instance: a mutex named after the process shows whether another copy
 * holds it, and if so a message is shown and the process exits.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace DebguTools
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
                bool runone;
                System.Threading.Mutex mutex = new System.Threading.Mutex(true,
                    Process.GetCurrentProcess().ProcessName, out runone);

                if (!runone)
                {
                    MessageBox.Show("The Tools are running,Please don't run it again!", "DebugTools");
                    Environment.Exit(1);
                }
                else
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new Form1());
                    // Keeps the mutex reachable until Run returns, so its name stays held while
                    // the window is open.
                    GC.KeepAlive(mutex);
                }
        }
    }
}
