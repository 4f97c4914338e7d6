/*
 * Displays a fixed trial-expired message with one OK button that serves as both the accept and the
 * cancel button. The static show method moves itself onto the parent's UI thread when needed, then
 * shows a modal instance and disposes it after use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing
{
	/// <summary>
	/// Licensing.
	/// </summary>
	public class FrmTrialExpired : FrmBase
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblMessage;
		private System.ComponentModel.IContainer components = null;
		public FrmTrialExpired()
		{
			Trace.LogEnter(GetType().Name, "FrmTrialExpired");
			InitializeComponent();
		}
		internal static void show(FrmBase parent)
		{
			Trace.LogEnter(typeof(FrmTrialExpired).Name, "show");
			// If the parent is owned by another thread, show re-invokes itself on that thread. A
			// null parent skips this check, and the dialog is shown with no owner on the calling
			// thread.
			if (parent != null && parent.InvokeRequired)
			{
				parent.Invoke(new Action<FrmBase>(show), parent);
			}
			else
			{
				using (FrmTrialExpired dlg = new FrmTrialExpired())
				{
					dlg.ShowDialog(parent);
				}
			}
		}
		protected override void Dispose(bool disposing)
		{
			Trace.LogEnter(GetType().Name, "Dispose", "{0}", disposing);
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTrialExpired));
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			// 
			// FrmTrialExpired
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FrmTrialExpired";
			this.ResumeLayout(false);
		}
	}
}
