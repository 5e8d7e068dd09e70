/*
 * Starts the application's main form only if no other instance holds the named mutex, and releases
 * the mutex when the message loop ends.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace AC1Play
{
    static class Program
    {
        /// <summary>
        /// Created unowned; WaitOne with a zero timeout in Main takes ownership at once or fails
        /// without blocking.
        /// </summary>
        static readonly Mutex mutex = new Mutex(false, "AC1.Play");
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (!mutex.WaitOne(TimeSpan.Zero, false))
            {
                MessageBox.Show("The application is already running !", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FormAoE());
            }
            finally
            {
                // Reached only after WaitOne succeeded, because the early return happens before
                // the try.
                mutex.ReleaseMutex();
            }
        }
    }
}
