using System.Windows.Forms;

namespace SpeechExec.Core.UI.WinForms.Forms
{
    /// <summary>
    /// Base of every WinForms window of the SpeechExec programs.
    /// </summary>
    public partial class FrmCoreBase : Form
    {
    }
}
