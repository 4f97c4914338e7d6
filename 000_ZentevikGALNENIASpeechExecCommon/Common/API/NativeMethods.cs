/*
 * Declares the user32 entry points and the Windows message, command and flag values used alongside
 * them; APIHelper wraps ShowWindow, SetForegroundWindow and FlashWindowEx.
 */
using System;
using System.Runtime.InteropServices;

namespace Zentevik.GALNENIA.SpeechExec.Common.API
{
    /// <summary>
    /// The window messages, commands and user32 functions the worklist uses beyond WinForms.
    /// </summary>
    public static partial class NativeMethods
    {
        public const int WM_QUERYENDSESSION = 0x0011;
        public const int WM_NCACTIVATE = 0x0086;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_SYSCOMMAND = 0x0112;
        public const int WM_USER = 0x0400;

        public const int SC_CLOSE = 0xF060;

        public const int SW_SHOW = 5;

        public const uint FLASHW_ALL = 0x00000003;
        /// <summary>
        /// Combined with FLASHW_ALL, flashing of caption and taskbar button continues until the
        /// window comes to the foreground.
        /// </summary>
        public const uint FLASHW_TIMERNOFG = 0x0000000C;

        /// <summary>
        /// Sequential layout keeps the field order of the native struct; callers must set cbSize to
        /// its marshalled size before the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FLASHWINFO
        {
            public uint cbSize;
            public IntPtr hwnd;
            public uint dwFlags;
            public uint uCount;
            public uint dwTimeout;
        }

        /// <summary>
        /// The Bool marshalling maps the native 4-byte BOOL result to a .NET bool.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool FlashWindowEx(ref FLASHWINFO pwfi);
    }
}
