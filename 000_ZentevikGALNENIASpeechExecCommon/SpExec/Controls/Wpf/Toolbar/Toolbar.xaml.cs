using System.Windows.Controls;

namespace SpExec.Controls.Wpf.Toolbar
{
    /// <summary>
    /// The main window's toolbar (WPF, hosted in the window). Its DataContext is the ToolbarVM.
    /// </summary>
    public partial class Toolbar : UserControl
    {
        public Toolbar()
        {
            InitializeComponent();
        }
    }
}
