namespace SpExec.Core.UI.Wpf.Windows
{
    /// <summary>
    /// A window with a context help topic; derived windows name their topic through HelpId.
    /// </summary>
    public partial class WndBaseWithHelp : WndBase
    {
        public virtual int HelpId { get; set; }
    }
}
