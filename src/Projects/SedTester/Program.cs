using System;
using System.Windows.Forms;
using System.Threading;
using SedTester.Classes;


namespace SedTester
{
	static class Program
	{
        /// <summary>
        /// Ownership is requested when the type initializes. Main then checks it with a zero wait,
        /// so a second instance does not block.
        /// </summary>
        private static Mutex mutex = new Mutex(true, SedTesterMain.APP_MUTEX_NAME);

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
        [STAThread]
        static void Main()
        {
            // On Unix the mutex is not consulted, so several instances can run.
            if (IsRunningOnUnix() || mutex.WaitOne(TimeSpan.Zero, true))
            {
                // Default Windows .NET caller setup code
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new SedTesterMain());
            }
            else
            {
                // Send notice to the window with the mutex so it knows to show itself
                if (NativeMethods.WM_SHOWME != 0xFFFF)
                {
                    // The second instance only broadcasts to the running one and exits without
                    // opening a window.
                    NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
                }
            }
        }

        public static bool IsRunningOnWindows()
        {
            // Platforms are compared by their enum names.
            return Environment.OSVersion.Platform.ToString().Equals(PlatformID.Win32NT.ToString());
        }

        public static bool IsRunningOnUnix()
        {
            return Environment.OSVersion.Platform.ToString().Equals(PlatformID.Unix.ToString());
        }
	}
}
