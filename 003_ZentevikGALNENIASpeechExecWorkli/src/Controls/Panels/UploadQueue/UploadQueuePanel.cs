using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Worklist.WebDrive.UploadQueue;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controls.Panels.UploadQueue
{
    /// <summary>
    /// The pane of the main window that shows the cloud service's upload queue: each dictation with
    /// the state of its upload (and why it was not uploaded), as the queue changes; the uploads of the
    /// selected dictations that are not under way can be cancelled. RowsSelected is raised when the
    /// user selects dictations in it.
    /// </summary>
    partial class UploadQueuePanel : UserControl
    {
        private readonly ListView m_list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        private readonly Button m_btnCancelUpload = new Button { Text = "Cancel upload", Dock = DockStyle.Bottom, Enabled = false };

        internal event Action RowsSelected;

        public UploadQueuePanel()
        {
            m_list.Columns.Add("Dictation", 220);
            m_list.Columns.Add("Upload", 320);
            m_list.SelectedIndexChanged += (sender, e) => m_btnCancelUpload.Enabled = m_list.SelectedItems.Count > 0;
            m_list.ItemSelectionChanged += (sender, e) =>
            {
                if (e.IsSelected)
                    RowsSelected?.Invoke();
            };
            m_btnCancelUpload.Click += onCancelUploadClick;
            Controls.Add(m_list);
            Controls.Add(m_btnCancelUpload);

            WebDriveQueueUploader.I.QueueChanged += onQueueChanged;
            HandleCreated += (sender, e) => showQueue();
            Disposed += (sender, e) => WebDriveQueueUploader.I.QueueChanged -= onQueueChanged;
        }

        private void onQueueChanged()
        {
            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new Action(showQueue));
            }
        }

        private void showQueue()
        {
            m_list.BeginUpdate();
            m_list.Items.Clear();
            foreach (UploadQueueItem item in WebDriveQueueUploader.I.Items)
            {
                m_list.Items.Add(new ListViewItem(new[] { Path.GetFileName(item.DictationFileSpec), item.StateText }) { Tag = item.DictationFileSpec });
            }
            m_list.EndUpdate();
            m_btnCancelUpload.Enabled = m_list.SelectedItems.Count > 0;
        }

        private void onCancelUploadClick(object sender, EventArgs e)
        {
            foreach (string sDictFileSpec in m_list.SelectedItems.Cast<ListViewItem>().Select(i => (string)i.Tag).ToArray())
            {
                WebDriveQueueUploader.I.CancelUpload(sDictFileSpec);
            }
        }
    }
}
