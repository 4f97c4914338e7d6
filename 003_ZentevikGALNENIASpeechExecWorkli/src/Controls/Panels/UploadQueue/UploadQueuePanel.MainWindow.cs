using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Panels.UploadQueue
{
    /// <summary>
    /// The pane of the main window that shows the cloud service's upload queue (its contents come
    /// with the cloud client).
    /// </summary>
    partial class UploadQueuePanel : UserControl
    {
    }
}
