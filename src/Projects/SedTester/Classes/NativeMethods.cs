/*
 * Declares user32 calls for registering and posting a named window message, and registers that
 * message once, at first use of the class, only when running on Windows.
 */
using System;
using System.Runtime.InteropServices;

namespace SedTester.Classes
{
    internal class NativeMethods
    {
        public const uint HWND_BROADCAST = 65535u;

        /// <summary>
        /// Holds 65535 until the static constructor stores the registered id; off Windows it keeps
        /// 65535.
        /// </summary>
        public static uint WM_SHOWME = 65535u;

        [DllImport("user32", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(IntPtr hwnd, uint msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32", EntryPoint = "RegisterWindowMessage")]
        public static extern uint RegisterWindowMessage(string message);

        static NativeMethods()
        {
            // Skips the user32 call on other platforms, where that library is absent.
            if (Program.IsRunningOnWindows())
            {
                WM_SHOWME = RegisterWindowMessage("WM_SHOWME");
            }
        }
    }
}
