/*
 * Builds a pane that stacks a caption strip above a DictationFoldersTree filling the rest of the
 * pane; the host sets the caption text.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls
{
    /// <summary>
    /// A pane of the main window with a folder tree under a title bar.
    /// </summary>
    internal partial class FolderTreePane : UserControl
    {
        private readonly UltraLabel m_caption = new UltraLabel();

        internal FolderTreePane()
        {
            Tree = new DictationFoldersTree { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };

            m_caption.Dock = DockStyle.Top;
            m_caption.Height = 22;
            m_caption.Padding = new Padding(4, 0, 0, 0);
            m_caption.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            m_caption.BackColor = Color.WhiteSmoke;

            // WinForms docks controls in reverse order of addition, so adding the tree first lets
            // the caption claim its top 22 pixels before the tree fills what remains.
            Controls.Add(Tree);
            Controls.Add(m_caption);
        }

        internal DictationFoldersTree Tree { get; }

        internal string Caption
        {
            get { return m_caption.Text; }
            set { m_caption.Text = value; }
        }
    }
}
