/*
 * Shows a recovery license notice in one of two layouts, chosen by the constructor flag. The SE60
 * layout retitles the form, hides the warning, the 30-day explanation and Cancel, and leaves only
 * OK. The other layout shows the crash recovery image and hides the do-not-show-again check box.
 * The Load handler repositions the buttons only in the non-SE60 layout. Clicking OK stores the
 * check box state in user settings when the box is visible, and the form then closes with
 * DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Zentevik.GALNENIA.SpeechExec.UICommon.UIHelper;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing
{
    /// <summary>
    /// Recovery License dialog.
    /// </summary>
    public class FrmRecoveryLicense : Form
    {
        /// <summary>
        /// Set once in the constructor; read by SetControlsVisibility and by the Load handler.
        /// </summary>
        private bool _recoveryForSE60 = false;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox picRecoveryLicense;
		private System.Windows.Forms.Label lblRecoveryLicenseExplanation;
        private Infragistics.Win.Misc.UltraButton btnOK;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private System.Windows.Forms.Label lblWarning;
		private System.Windows.Forms.Panel panCrashRecoveryExplanation;
		private System.Windows.Forms.Label lbl30DayCrashRecoveryExplanation;
		private System.Windows.Forms.Label lblRecoveryLicenseTitle;
		private System.Windows.Forms.CheckBox chkDoNotShowAgain;
        /// <summary>
        /// Initializes a new instance of the <see cref="FrmRecoveryLicense"/> class.
        /// </summary>
		public FrmRecoveryLicense(bool recoveryForSE60) : base()
        {
            Trace.LogEnter(GetType().Name, "FrmRecoveryLicense", "{0}", recoveryForSE60);
            InitializeComponent();
            _recoveryForSE60 = recoveryForSE60;
            // Must run after InitializeComponent and after the flag is stored, since it rewrites
            // controls based on the flag.
            SetControlsVisibility();
        }
        /// <summary>
        /// Set Controls Visibility
        /// </summary>
        private void SetControlsVisibility()
        {
            Trace.LogEnter(GetType().Name, "SetControlsVisibility");
			if (_recoveryForSE60)
			{
				this.Text = WLStrings.TEXT_RECOVERY_LICENSE;
				picRecoveryLicense.BackgroundImage = (Image)WLResources.LicensingRecoverySE60;
				lblWarning.Visible = lbl30DayCrashRecoveryExplanation.Visible = btnCancel.Visible = false;
				lblRecoveryLicenseTitle.Text = WLStrings.TEXT_RECOVERY_LICENSE;
				// Makes the explanation label 70 pixels taller while the labels around it are
				// hidden.
				lblRecoveryLicenseExplanation.Height += 70;
				lblRecoveryLicenseExplanation.Text = WLStrings.TEXT_LICENSE_REQUEST_RECOVERY_FOR_SE60;
				// OK takes Cancel's place because Cancel is hidden in this layout.
				btnOK.Location = btnCancel.Location;
				btnOK.Text = WLStrings.TEXT_OK;
			}
			else
			{
				picRecoveryLicense.BackgroundImage = (Image)WLResources.LicensingCrashRecovery;
				// With the new 30 days crash recovery license, we do not need to show legacy license message
				chkDoNotShowAgain.Visible = false;
			}
        }
        /// <summary>
        /// Btn OK Click
        /// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			Trace.LogEnter(GetType().Name, "btnOK_Click");
			// The non-SE60 layout hides the check box, so the setting is never written in that
			// layout.
			if (chkDoNotShowAgain.Visible)
			{
				UserSettController.QuickAccess.WL_DoNotShowRecoveryLicenseInfoAgain	= chkDoNotShowAgain.Checked;
			}
		}
        /// <summary>
        /// Form load.
        /// </summary>
		private void FrmRecoveryLicense_Load(object sender, EventArgs e)
		{
			Trace.LogEnter(GetType().Name, "FrmRecoveryLicense_Load");
			if (!_recoveryForSE60)	// <= Do not confuse the users
			{
				// Skipped in the SE60 layout, where OK has already been moved onto Cancel's
				// position.
				ControlLayoutHelper.AutoRepositionAndResizeButtons(true, true, btnOK, btnCancel);
			}
		}
		/// <summary>
		/// Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRecoveryLicense));
			this.picRecoveryLicense = new System.Windows.Forms.PictureBox();
			this.lblRecoveryLicenseExplanation = new System.Windows.Forms.Label();
			this.btnOK = new Infragistics.Win.Misc.UltraButton();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.lblWarning = new System.Windows.Forms.Label();
			this.panCrashRecoveryExplanation = new System.Windows.Forms.Panel();
			this.lblRecoveryLicenseTitle = new System.Windows.Forms.Label();
			this.lbl30DayCrashRecoveryExplanation = new System.Windows.Forms.Label();
			this.chkDoNotShowAgain = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.picRecoveryLicense)).BeginInit();
			this.panCrashRecoveryExplanation.SuspendLayout();
			this.SuspendLayout();
			// 
			// picRecoveryLicense
			// 
			resources.ApplyResources(this.picRecoveryLicense, "picRecoveryLicense");
			this.picRecoveryLicense.Name = "picRecoveryLicense";
			this.picRecoveryLicense.TabStop = false;
			// 
			// lblRecoveryLicenseExplanation
			// 
			resources.ApplyResources(this.lblRecoveryLicenseExplanation, "lblRecoveryLicenseExplanation");
			this.lblRecoveryLicenseExplanation.Name = "lblRecoveryLicenseExplanation";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// lblWarning
			// 
			resources.ApplyResources(this.lblWarning, "lblWarning");
			this.lblWarning.ForeColor = System.Drawing.Color.Red;
			this.lblWarning.Name = "lblWarning";
			// 
			// panCrashRecoveryExplanation
			// 
			resources.ApplyResources(this.panCrashRecoveryExplanation, "panCrashRecoveryExplanation");
			this.panCrashRecoveryExplanation.Controls.Add(this.lblRecoveryLicenseTitle);
			this.panCrashRecoveryExplanation.Controls.Add(this.lbl30DayCrashRecoveryExplanation);
			this.panCrashRecoveryExplanation.Controls.Add(this.lblWarning);
			this.panCrashRecoveryExplanation.Controls.Add(this.lblRecoveryLicenseExplanation);
			this.panCrashRecoveryExplanation.Name = "panCrashRecoveryExplanation";
			// 
			// lblRecoveryLicenseTitle
			// 
			resources.ApplyResources(this.lblRecoveryLicenseTitle, "lblRecoveryLicenseTitle");
			this.lblRecoveryLicenseTitle.ForeColor = System.Drawing.Color.Blue;
			this.lblRecoveryLicenseTitle.Name = "lblRecoveryLicenseTitle";
			// 
			// lbl30DayCrashRecoveryExplanation
			// 
			resources.ApplyResources(this.lbl30DayCrashRecoveryExplanation, "lbl30DayCrashRecoveryExplanation");
			this.lbl30DayCrashRecoveryExplanation.Name = "lbl30DayCrashRecoveryExplanation";
			// 
			// chkDoNotShowAgain
			// 
			resources.ApplyResources(this.chkDoNotShowAgain, "chkDoNotShowAgain");
			this.chkDoNotShowAgain.Name = "chkDoNotShowAgain";
			this.chkDoNotShowAgain.UseVisualStyleBackColor = true;
			// 
			// FrmRecoveryLicense
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.chkDoNotShowAgain);
			this.Controls.Add(this.panCrashRecoveryExplanation);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.picRecoveryLicense);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmRecoveryLicense";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FrmRecoveryLicense_Load);
			((System.ComponentModel.ISupportInitialize)(this.picRecoveryLicense)).EndInit();
			this.panCrashRecoveryExplanation.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
