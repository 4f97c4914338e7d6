using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolTip;
using SpeechExec.Core.UI.WinForms.Styling;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Label in the program's common style.
    /// </summary>
    public partial class ExecUltraLabelCommonStyle : UltraLabel
    {
        public ExecUltraLabelCommonStyle()
        {
            ForeColor = StyleConstants.DefaultForeColor;
        }
    }

    /// <summary>
    /// Group box in the program's common style.
    /// </summary>
    public partial class ExecUltraGroupBoxCommonStyle : UltraGroupBox
    {
        public ExecUltraGroupBoxCommonStyle()
        {
            ForeColor = StyleConstants.DefaultForeColor;
        }
    }

    public partial class ExecCheckBoxCommonStyle : CheckBox
    {
    }

    public partial class ExecRadioButtonCommonStyle : RadioButton
    {
    }

    /// <summary>
    /// Panel drawn as a frame around its content.
    /// </summary>
    public partial class ExecUltraPanelAsFrame : UltraPanel
    {
    }

    /// <summary>
    /// Tool tip manager whose tool tips are wrapped into lines of at most MaxLength characters.
    /// </summary>
    public partial class ExecToolTipManager : UltraToolTipManager
    {
        public ExecToolTipManager(IContainer container) : base(container)
        {
        }

        /// <summary>
        /// Longest line of a tool tip in characters; 0 for no wrapping.
        /// </summary>
        public int MaxLength { get; set; }

        public override void SetUltraToolTip(Control control, UltraToolTipInfo toolTipInfo)
        {
            base.SetUltraToolTip(control, toolTipInfo);
            string text = GetToolTip(control);
            if (MaxLength > 0 && !string.IsNullOrEmpty(text))
            {
                SetToolTip(control, Regex.Replace(text, @"([^\n]{1," + MaxLength + @"})(?: +|$)", "$1\n").TrimEnd('\n'));
            }
        }
    }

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
