/*
 * Keeps one ListView row per DeliveryProgressItem. addProgressItem creates the row, and
 * updateProgItem rewrites its status and description from the item's current fields. Every change
 * to the list or to the Stop button goes through runInFormThread, so a delivery thread posts the
 * change and goes on without waiting. reinit is called before a new run to drop the old rows and
 * their map entries. Stop only raises StopClick, which the owner handles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// Shows the steps of a send/receive run with their state. The methods may be called from the delivery
    /// thread; they are carried out on the form's thread. The window has no close box: Close only hides it,
    /// and Stop asks the running delivery to stop.
    /// </summary>
    internal class FrmDeliveryProgress : FrmBase
    {
        private ListView lvSteps;
        private ColumnHeader colStep;
        private ColumnHeader colStatus;
        private ColumnHeader colDescription;
        private Button btnStop;
        private Button btnClose;

        private readonly ComponentResourceManager m_resources = new ComponentResourceManager(typeof(FrmDeliveryProgress));
        /// <summary>
        /// Item objects map to their rows by reference, since DeliveryProgressItem does not
        /// override Equals. showItem ignores any item that was never added.
        /// </summary>
        private readonly Dictionary<DeliveryProgressItem, ListViewItem> m_rows = new Dictionary<DeliveryProgressItem, ListViewItem>();

        internal event EventHandler StopClick;

        internal FrmDeliveryProgress()
        {
            InitializeComponent();
        }

        internal bool StopButtonEnabled
        {
            get { return btnStop.Enabled; }
            // Only the setter is moved to the form's thread. The getter reads the button directly.
            set { runInFormThread(() => btnStop.Enabled = value); }
        }

        /// <summary>Empties the list for a new run.</summary>
        internal void reinit()
        {
            runInFormThread(() =>
            {
                lvSteps.Items.Clear();
                m_rows.Clear();
            });
        }

        internal void addProgressItem(DeliveryProgressItem item)
        {
            runInFormThread(() =>
            {
                // The status and description cells start empty, and showItem fills them at once.
                ListViewItem row = new ListViewItem(new string[] { item.ItemName, "", "" });
                m_rows[item] = row;
                lvSteps.Items.Add(row);
                showItem(item);
            });
        }

        internal void updateProgItem(DeliveryProgressItem item)
        {
            runInFormThread(() => showItem(item));
        }

        private void showItem(DeliveryProgressItem item)
        {
            ListViewItem row;
            if (!m_rows.TryGetValue(item, out row))
                return;

            // The resource name is "Status" plus the enum name, e.g. "StatusInProgress". The
            // percentage is added only while the step is in progress and above 0, e.g. 40 gives
            // the resource text followed by " (40%)".
            string sStatus = m_resources.GetString("Status" + item.Status);
            if (item.Status == enDeliveryProgressStatus.InProgress && item.Percentage > 0)
                sStatus += " (" + item.Percentage + "%)";

            row.SubItems[1].Text = sStatus;
            row.SubItems[2].Text = item.Description;
            row.EnsureVisible();
        }

        /// <summary>Runs the action on the form's thread without waiting for it there; dropped once the form is gone.</summary>
        private void runInFormThread(Action action)
        {
            // Once the form is disposed, the action is dropped.
            if (IsDisposed)
                return;

            if (!InvokeRequired)
            {
                action();
                return;
            }

            try
            {
                // BeginInvoke posts the action and returns at once. If the handle no longer
                // exists, it throws InvalidOperationException, and the action is dropped.
                BeginInvoke(action);
            }
            catch (InvalidOperationException)
            {
                // the handle is gone
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmDeliveryProgress", "btnStop_Click");

            if (StopClick != null)
                StopClick(this, EventArgs.Empty);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Hiding keeps the form and its rows, so it can be shown again with the same run.
            Hide();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Texts, sizes and positions come from the form's resources through m_resources. btnStop
        /// starts disabled until StopButtonEnabled turns it on.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvSteps = new System.Windows.Forms.ListView();
            this.colStep = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvSteps
            // 
            m_resources.ApplyResources(this.lvSteps, "lvSteps");
            this.lvSteps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colStep,
            this.colStatus,
            this.colDescription});
            this.lvSteps.FullRowSelect = true;
            this.lvSteps.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvSteps.Name = "lvSteps";
            this.lvSteps.View = System.Windows.Forms.View.Details;
            m_resources.ApplyResources(this.colStep, "colStep");
            m_resources.ApplyResources(this.colStatus, "colStatus");
            m_resources.ApplyResources(this.colDescription, "colDescription");
            // 
            // btnStop
            // 
            m_resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.Enabled = false;
            this.btnStop.Name = "btnStop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnClose
            // 
            m_resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmDeliveryProgress
            // 
            m_resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvSteps);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnClose);
            this.ControlBox = false;
            this.Name = "FrmDeliveryProgress";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
