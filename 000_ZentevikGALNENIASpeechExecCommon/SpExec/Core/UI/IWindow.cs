using System;

namespace SpExec.Core.UI
{
    /// <summary>
    /// A window as view models see it: they may close it without knowing its UI toolkit.
    /// It is also the owner of dialogs and message boxes, reached from other threads through Invoke.
    /// </summary>
    public partial interface IWindow : System.Windows.Forms.IWin32Window
    {
        void Close();

        bool IsInvokeRequired { get; }

        object Invoke(Delegate method, params object[] args);

        bool IsDisposed { get; }

        bool Disposing { get; }

        void ActivateForm();
    }
}
