namespace SpExec.Core.UI.Wpf.Windows
{
    /// <summary>
    /// Window messages a WPF window's message hook looks for.
    /// </summary>
    public static partial class WindowMessages
    {
        public const int WM_CLOSE = 0x0010;
    }
}
