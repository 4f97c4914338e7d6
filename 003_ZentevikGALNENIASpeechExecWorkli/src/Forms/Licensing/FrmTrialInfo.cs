/*
 * Displays a trial notice with the remaining days inserted into the message text, and one OK
 * button that both accepts and cancels. The static show method creates the dialog, sets the days,
 * shows it modally and disposes it.
 */
using System.Drawing;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing
{
	/// <summary>
	/// Trial Info.
	/// </summary>
	public class FrmTrialInfo : FrmBase
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblMessage;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Initializes a new instance of the <see cref="FrmTrialInfo"/> class.
		/// </summary>
		public FrmTrialInfo()
		{
			Trace.LogEnter(GetType().Name, "FrmTrialInfo");
			InitializeComponent();
		}
		/// <summary>
		/// Remaining Days data setter;
		/// </summary>
		internal int RemainingDays
		{
			set
			{
				// Uses the label's current text as a format string, so "{0} days left" with 12
				// becomes "12 days left". The first assignment consumes the placeholder, so the
				// setter is meant to be used once per instance.
				lblMessage.Text = string.Format(lblMessage.Text, value);
			}
		}
		internal static void show(Form parent, int remainingDays)
		{
			Trace.LogEnter(typeof(FrmTrialInfo).Name, "show", "{0}", remainingDays);
			// Unlike FrmTrialExpired.show, this does no Invoke marshalling, so it must be called
			// on the thread that owns parent.
			using (FrmTrialInfo dlg = new FrmTrialInfo())
			{
				dlg.RemainingDays = remainingDays;
				dlg.ShowDialog(parent);
			}
		}
		/// <summary>
		/// Dispose.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTrialInfo));
			this.btnOK = new System.Windows.Forms.Button();
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			// 
			// FrmTrialInfo
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnOK;
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FrmTrialInfo";
			this.ResumeLayout(false);
		}
	}
}
