using System.Windows.Forms;

namespace SpeechExec.Core.WinAPI
{
    /// <summary>
    /// Facts about the Windows session the program runs in.
    /// </summary>
    public partial class WinApiFunctionality
    {
        /// <summary>
        /// Whether the program runs in a remote (terminal services / Citrix) session.
        /// </summary>
        public bool IsRunningInTerminalServices
        {
            get { return SystemInformation.TerminalServerSession; }
        }
    }
}
