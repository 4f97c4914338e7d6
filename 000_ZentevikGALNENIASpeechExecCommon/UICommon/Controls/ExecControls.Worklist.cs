using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using SpeechExec.Core.UI.WinForms.Styling;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Group box of the program (its look comes from the style set it names).
    /// </summary>
    public partial class ExecUltraGroupBox : UltraGroupBox
    {
    }

    /// <summary>
    /// Link label in the program's common style.
    /// </summary>
    public partial class ExecLinkLabelCommonStyle : LinkLabel
    {
        public ExecLinkLabelCommonStyle()
        {
            LinkColor = StyleConstants.DefaultForeColor;
        }
    }

    /// <summary>
    /// Text editor in the program's common style.
    /// </summary>
    public partial class ExecUltraTextEditorCommonStyle : UltraTextEditor
    {
        public ExecUltraTextEditorCommonStyle()
        {
            ForeColor = StyleConstants.DefaultForeColor;
        }
    }
}
