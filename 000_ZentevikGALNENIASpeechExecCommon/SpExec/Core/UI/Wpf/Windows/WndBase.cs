using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace SpExec.Core.UI.Wpf.Windows
{
    /// <summary>
    /// Base of the product's WPF windows. It can be shown modally over a native (WinForms) owner
    /// given by its handle, and offers its own handle to WinForms code as an IWin32Window.
    /// </summary>
    public partial class WndBase : Window, IWindow, System.Windows.Forms.IWin32Window
    {
        /// <summary>
        /// Shows the window modally, owned by the native window with the given handle.
        /// </summary>
        public bool? ShowDialog(IntPtr parentWindowHandle)
        {
            new WindowInteropHelper(this).Owner = parentWindowHandle;
            return ShowDialog();
        }

        public IntPtr Handle => new WindowInteropHelper(this).Handle;

        // The window's native messages (WndProc), its control box, and the window as an IWindow.
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;

        private bool m_showControlBox = true;
        private bool m_closed;

        /// <summary>
        /// False hides the window's control box (system menu and close button).
        /// </summary>
        public bool ShowControlBox
        {
            get { return m_showControlBox; }
            set
            {
                m_showControlBox = value;
                applyControlBox();
            }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource.FromHwnd(Handle)?.AddHook(WndProc);
            applyControlBox();
        }

        protected override void OnClosed(EventArgs e)
        {
            m_closed = true;
            base.OnClosed(e);
        }

        /// <summary>
        /// Sees each message of the window first; setting handled stops it there.
        /// </summary>
        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return IntPtr.Zero;
        }

        private void applyControlBox()
        {
            IntPtr handle = Handle;
            if (handle == IntPtr.Zero)
                return;
            int style = GetWindowLong(handle, GWL_STYLE);
            SetWindowLong(handle, GWL_STYLE, m_showControlBox ? style | WS_SYSMENU : style & ~WS_SYSMENU);
        }

        public bool IsInvokeRequired
        {
            get { return !Dispatcher.CheckAccess(); }
        }

        public object Invoke(Delegate method, params object[] args)
        {
            return Dispatcher.Invoke(method, args);
        }

        public bool IsDisposed
        {
            get { return m_closed; }
        }

        public bool Disposing
        {
            get { return false; }
        }

        public void ActivateForm()
        {
            Activate();
        }

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
