/*
 * Shows a notification about one dictation with its name, its state and any attachments, and lets
 * the user save the attachments or close. The caller sets DictationName and DictationState, which
 * are appended to the label texts, and calls setAttachments before the form first paints. If there
 * are no attachments, the group is disabled and the form shrinks by its height. Closing with
 * attachments that were never saved asks the UnsavedAttachmentsQuery handler, which can keep the
 * dialog open. The caller reads the checkbox result and the saved flag afterwards.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using System.Resources;

#endregion

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.NotificationDialogs
{
	public class FrmNewNotifReceived : FrmBase
	{
		#region Private and protected variables

		private Button btnSaveAttachments;
		/// <summary>
		/// Starts true to match the checkbox, which the designer creates checked.
		/// </summary>
		private bool m_bDisplayDialogCheckboxChecked = true;
		private CheckBox chkDisplayDialog;
		private Button btnClose;
		private Label lblDictName;
		private Label lblDictState;
		private GroupBox grpAttachments;
		private ListBox lsAttachments;
		protected string m_sAttachmentSourcePath = "";
		protected string m_sDictName = "";
		protected string[] m_arrAttachments = null;
		private bool m_bAttachmentsSaved = false;

		/// <summary>
		/// A plain delegate field. A handler sets Cancel to stop the close.
		/// </summary>
		internal CancelEventHandler UnsavedAttachmentsQuery;

		private Container components = null;

		#endregion

		#region Public functions 
		public FrmNewNotifReceived()
		{
			Trace.LogEnter("FrmNewNotifReceived", "FrmNewNotifReceived");

			InitializeComponent();

			this.RestoreSizeInFirstPaint = false;
		}

		#endregion Public functions 

		#region Public properties

		[Browsable(false)]
		internal string DictationName
		{
			set
			{
				m_sDictName = value;
				// Appends rather than replaces, so setting the name twice adds it twice to the
				// label.
				lblDictName.Text += " " + value;
			}
		}

		[Browsable(false)]
		internal string DictationState
		{
			set
			{
				lblDictState.Text += " " + value;
			}
		}

		#endregion

		#region Protected properties


		[Browsable(false)]
		protected string[] Attachments
		{
			get { return m_arrAttachments; }
		}

		[Browsable(false)]
		protected string AttachmentSourcePath
		{
			get { return m_sAttachmentSourcePath; }
		}

		[Browsable(false)]
		internal bool IsDisplayDialogCheckboxChecked
		{
			get { return m_bDisplayDialogCheckboxChecked; }
		}

		[Browsable(false)]
		internal bool AttachmentsSaved
		{
			get { return m_bAttachmentsSaved; }
		}
		#endregion

		#region Public methods
		internal void setAttachments(string sAttachmentPath, string[] arrAttachments)
		{
			Trace.LogEnter("FrmNewNotifReceived", "setAttachments", "{0}", sAttachmentPath);
			
			lsAttachments.Items.Clear();

			// The source path is stored with a trailing backslash.
			this.m_sAttachmentSourcePath = DirectoryHelper.addMissingBackslash(sAttachmentPath);

			if (arrAttachments != null)
			{
				for (int i = 0; i < arrAttachments.Length; i++)
				{
					try
					{
						// A name that cannot be extracted is skipped silently, so the list can
						// hold fewer entries than the stored array.
						lsAttachments.Items.Add(DirectoryHelper.getFileName(arrAttachments[i]));
					}
					catch
					{
					}
				}
			}
			
			// The whole array is kept even when some names were skipped, and it is what a save
			// passes on.
			m_arrAttachments = arrAttachments;

			// Disable the attachments group if none are present
			grpAttachments.Enabled = (lsAttachments.Items.Count > 0);
		}
		#endregion

		#region Event handlers, private and protected functions
		protected override void OnFirstPaint(PaintEventArgs e)
		{
			Trace.LogEnter("FrmNewNotifReceived", "OnFirstPaint");

			// The group stays enabled unless setAttachments found no items. If setAttachments was
			// never called, the form keeps its full height.
			if (!grpAttachments.Enabled)
			{
				this.Height = this.Height - grpAttachments.Height;
			}

			base.OnFirstPaint (e);
		}

		private void chkDisplayDialog_CheckedChanged(
				System.Object sender, 
				System.EventArgs e)
		{
			Trace.LogEnter("FrmNewNotifReceived", "chkDisplayDialog_CheckedChanged");

			m_bDisplayDialogCheckboxChecked = chkDisplayDialog.Checked;
		}

		private void btnClose_Click(
				System.Object sender, 
				System.EventArgs e)
		{
			Trace.LogEnter("FrmNewNotifReceived", "btnClose_Click");

			// if dialog isn't closed because, attachments aren't saved and the user decides to cancel the closing,
			// then return and don't close the dialog but save the check box state.
			if (AttachmentsSaved == false && lsAttachments.Items.Count > 0 &&
				(UnsavedAttachmentsQuery != null))
			{
				// Reached only when nothing was saved, at least one attachment is listed and a
				// handler is assigned.
				CancelEventArgs args = new CancelEventArgs();
				this.UnsavedAttachmentsQuery(this, args);

				if (args.Cancel == true)
					return;
			}

			this.DialogResult = DialogResult.OK;
		}


		private void btnSaveAttachments_Click(
				System.Object sender, 
				System.EventArgs e)
		{
			Trace.LogEnter("FrmNewNotifReceived", "btnSaveAttachments_Click");

			try
			{
				// Passes the normalized source path, the full attachment array and the dictation
				// name.
				FormManager.I.WLMain.detachAttachmentsInWLThread(m_sAttachmentSourcePath, m_arrAttachments, m_sDictName);
			}
			catch (Exception ex)
			{
				ErrorHelper.ShowErrorMessage(ex);
			}
			finally
			{
				// Because this runs in finally, a save that fails still counts as saved, and a
				// later close will not query the handler.
				m_bAttachmentsSaved = true;		// Show it as saved anyway
			}
		}

		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			Trace.LogEnter("FrmNewNotifReceived", "Dispose", "{0}", disposing);

			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// The attachment list cannot be selected and is sorted, so its order may differ from the
		/// array order.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmNewNotifReceived));
			this.btnSaveAttachments = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.chkDisplayDialog = new System.Windows.Forms.CheckBox();
			this.lblDictName = new System.Windows.Forms.Label();
			this.lblDictState = new System.Windows.Forms.Label();
			this.grpAttachments = new System.Windows.Forms.GroupBox();
			this.lsAttachments = new System.Windows.Forms.ListBox();

			this.grpAttachments.SuspendLayout();
			this.SuspendLayout();

			resources.ApplyResources(this.btnSaveAttachments, "btnSaveAttachments");
			this.btnSaveAttachments.Name = "btnSaveAttachments";
			this.btnSaveAttachments.Click += new System.EventHandler(this.btnSaveAttachments_Click);

			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

			resources.ApplyResources(this.chkDisplayDialog, "chkDisplayDialog");
			this.chkDisplayDialog.Checked = true;
			this.chkDisplayDialog.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDisplayDialog.Name = "chkDisplayDialog";
			this.chkDisplayDialog.CheckedChanged += new System.EventHandler(this.chkDisplayDialog_CheckedChanged);

			resources.ApplyResources(this.lblDictName, "lblDictName");
			this.lblDictName.Name = "lblDictName";
			resources.ApplyResources(this.lblDictState, "lblDictState");
			this.lblDictState.Name = "lblDictState";
		
			resources.ApplyResources(this.grpAttachments, "grpAttachments");
			this.grpAttachments.Controls.Add(this.lsAttachments);
			this.grpAttachments.Controls.Add(this.btnSaveAttachments);
			this.grpAttachments.Name = "grpAttachments";
			this.grpAttachments.TabStop = false;

			resources.ApplyResources(this.lsAttachments, "lsAttachments");
			this.lsAttachments.Name = "lsAttachments";
			this.lsAttachments.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.lsAttachments.Sorted = true;

			this.AcceptButton = btnClose;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpAttachments);
			this.Controls.Add(this.lblDictState);
			this.Controls.Add(this.lblDictName);
			this.Controls.Add(this.chkDisplayDialog);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FrmNewNotifReceived";

			this.grpAttachments.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
