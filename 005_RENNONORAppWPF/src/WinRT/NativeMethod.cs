/*
 * Win32 interop for signalling between processes: a registered message ID and PostMessage.
 */
using System;
using System.Runtime.InteropServices;

namespace RENNONOR.App.WPF.WinRT
{
    public class NativeMethod
    {
        /// <summary>
        /// RegisterWindowMessage returns the same ID in every process for the same string, which
        /// lets a second instance reach the first.
        /// </summary>
        public static readonly int SHOW_RENNONOR = RegisterWindowMessage("SHOW_RENNONOR");


        public const int HWND_BROADCAST = 0xffff;

        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);
    }
}
