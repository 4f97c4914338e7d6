using System.Windows.Forms;

namespace SpeechExec.Core.UI.WinForms.Dialogs
{
    /// <summary>
    /// Makes the file dialogs of the program.
    /// </summary>
    public static partial class FileDialogHelper
    {
        /// <summary>
        /// A save dialog with the filter (e.g. "Text files|*.txt"; empty for none), opening in the
        /// folder (empty for the last one used).
        /// </summary>
        public static SaveFileDialog getSaveFileDialog(string filter, string initialDirectory)
        {
            return new SaveFileDialog { Filter = filter, InitialDirectory = initialDirectory };
        }
    }
}
