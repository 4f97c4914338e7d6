// Stand-in for Infragistics.Win.UltraWinToolTip (Infragistics WinForms, not on NuGet): the tool
// tip manager on the WinForms ToolTip, showing formatted tool tip text as plain text.
using System.ComponentModel;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    public partial class UltraToolTipInfo
    {
        /// <summary>
        /// Text with formatting tags such as &lt;b&gt; and &lt;br/&gt;.
        /// </summary>
        public string ToolTipTextFormatted { get; set; }
    }

    public partial class UltraToolTipManager : ToolTip
    {
        public UltraToolTipManager()
        {
        }

        public UltraToolTipManager(IContainer container) : base(container)
        {
        }

        /// <summary>
        /// The control whose child controls get the tool tips.
        /// </summary>
        public Control ContainingControl { get; set; }

        public ToolTipDisplayStyle DisplayStyle { get; set; }

        /// <summary>
        /// Shows the info's text as the control's tool tip: line breaks are kept, other tags
        /// dropped and entities decoded.
        /// </summary>
        public virtual void SetUltraToolTip(Control control, UltraToolTipInfo toolTipInfo)
        {
            string text = toolTipInfo?.ToolTipTextFormatted;
            if (text != null)
            {
                text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
                text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
            }
            SetToolTip(control, text);
        }
    }
}
