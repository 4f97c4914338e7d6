namespace SpExec.Core.UI
{
    /// <summary>
    /// A window as view models see it: they may close it without knowing its UI toolkit.
    /// </summary>
    public partial interface IWindow
    {
        void Close();
    }
}
