using System;

namespace SpExec.Core.UI
{
    /// <summary>
    /// A window as the worklist hands it around: the owner of dialogs and message boxes, reached
    /// from other threads through Invoke.
    /// </summary>
    public partial interface IWindow : System.Windows.Forms.IWin32Window
    {
        bool IsInvokeRequired { get; }

        object Invoke(Delegate method, params object[] args);

        bool IsDisposed { get; }

        bool Disposing { get; }

        void ActivateForm();
    }
}
