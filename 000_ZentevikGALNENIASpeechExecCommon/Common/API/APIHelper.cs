using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Common.API
{
    /// <summary>
    /// Window calls of user32 that WinForms does not offer: showing a window, bringing it to the
    /// foreground, flashing it, and reading the activation flag of WM_NCACTIVATE.
    /// </summary>
    public static partial class APIHelper
    {
        public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
        {
            return NativeMethods.ShowWindow(hWnd, nCmdShow);
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            return NativeMethods.SetForegroundWindow(hWnd);
        }

        /// <summary>
        /// Flashes the window's caption and taskbar button until the window comes to the foreground.
        /// </summary>
        public static bool FlashWindow(IntPtr hWnd)
        {
            NativeMethods.FLASHWINFO info = new NativeMethods.FLASHWINFO();
            info.cbSize = (uint)Marshal.SizeOf(info);
            info.hwnd = hWnd;
            info.dwFlags = NativeMethods.FLASHW_ALL | NativeMethods.FLASHW_TIMERNOFG;
            info.uCount = uint.MaxValue;
            info.dwTimeout = 0;
            return NativeMethods.FlashWindowEx(ref info);
        }

        /// <summary>
        /// The low word of WM_NCACTIVATE's wParam: non-zero when the caption is drawn as active.
        /// </summary>
        public static int getWM_NCACTIVATEWParamLoWord(Message m)
        {
            return (int)(m.WParam.ToInt64() & 0xFFFF);
        }
    }
}
