using System;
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
    }
}
