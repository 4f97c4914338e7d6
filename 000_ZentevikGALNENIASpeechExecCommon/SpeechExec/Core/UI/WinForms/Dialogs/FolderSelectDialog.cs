using System;
using System.Windows.Forms;

namespace SpeechExec.Core.UI.WinForms.Dialogs
{
    /// <summary>
    /// Lets the user choose a folder; ShowDialog tells whether one was chosen.
    /// </summary>
    public partial class FolderSelectDialog : IDisposable
    {
        private readonly FolderBrowserDialog m_dialog = new FolderBrowserDialog();

        public string Description
        {
            get { return m_dialog.Description; }
            set { m_dialog.Description = value; }
        }

        public string SelectedPath
        {
            get { return m_dialog.SelectedPath; }
            set { m_dialog.SelectedPath = value; }
        }

        /// <summary>
        /// True when the user chose a folder with OK.
        /// </summary>
        public bool ShowDialog(IWin32Window owner)
        {
            return m_dialog.ShowDialog(owner) == DialogResult.OK;
        }

        public void Dispose()
        {
            m_dialog.Dispose();
        }
    }
}
