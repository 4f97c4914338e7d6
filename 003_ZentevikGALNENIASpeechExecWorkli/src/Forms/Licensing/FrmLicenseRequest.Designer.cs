namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing
{
  partial class FrmLicenseRequest
  {
    private System.ComponentModel.IContainer components = null;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLicenseRequest));
      this.picRequestLicense = new System.Windows.Forms.PictureBox();
      this.lblLicenseRequest = new System.Windows.Forms.Label();
      this.btnRetry = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.lblEnterpriseLicenseServer = new System.Windows.Forms.Label();
      this.lblAddress = new System.Windows.Forms.Label();
      this.txtAddress = new System.Windows.Forms.TextBox();
      this.lblPort = new System.Windows.Forms.Label();
      this.txtPort = new System.Windows.Forms.TextBox();
      this.panEnterpriseLicenseServer = new System.Windows.Forms.Panel();
      this.lblLockedByAdmin = new System.Windows.Forms.Label();
      this.txtEntLicErrorMessage = new System.Windows.Forms.TextBox();
      this.LblEntSettingsInfo = new System.Windows.Forms.Label();
      this.llDownloadLicense = new System.Windows.Forms.LinkLabel();
      this.lblWarning = new System.Windows.Forms.Label();
      this.panCrashRecoveryExplanation = new System.Windows.Forms.Panel();
      this.lblCrashRecoveryExplanation = new System.Windows.Forms.Label();
      this.lbl30dayCrashRecoveryLicense = new System.Windows.Forms.Label();
      this.pan30dayCrashRecoveryLicense = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.picRequestLicense)).BeginInit();
      this.panEnterpriseLicenseServer.SuspendLayout();
      this.panCrashRecoveryExplanation.SuspendLayout();
      this.pan30dayCrashRecoveryLicense.SuspendLayout();
      this.SuspendLayout();
      // 
      // picRequestLicense
      // 
      resources.ApplyResources(this.picRequestLicense, "picRequestLicense");
      this.picRequestLicense.Name = "picRequestLicense";
      this.picRequestLicense.TabStop = false;
      // 
      // lblLicenseRequest
      // 
      resources.ApplyResources(this.lblLicenseRequest, "lblLicenseRequest");
      this.lblLicenseRequest.Name = "lblLicenseRequest";
      // 
      // btnRetry
      // 
      resources.ApplyResources(this.btnRetry, "btnRetry");
      this.btnRetry.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnRetry.Name = "btnRetry";
      this.btnRetry.UseVisualStyleBackColor = true;
      this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
      this.btnRetry.SizeChanged += new System.EventHandler(this.btnRetry_SizeChanged);
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // lblEnterpriseLicenseServer
      // 
      resources.ApplyResources(this.lblEnterpriseLicenseServer, "lblEnterpriseLicenseServer");
      this.lblEnterpriseLicenseServer.Name = "lblEnterpriseLicenseServer";
      // 
      // lblAddress
      // 
      resources.ApplyResources(this.lblAddress, "lblAddress");
      this.lblAddress.Name = "lblAddress";
      // 
      // txtAddress
      // 
      resources.ApplyResources(this.txtAddress, "txtAddress");
      this.txtAddress.Name = "txtAddress";
      // 
      // lblPort
      // 
      resources.ApplyResources(this.lblPort, "lblPort");
      this.lblPort.Name = "lblPort";
      // 
      // txtPort
      // 
      resources.ApplyResources(this.txtPort, "txtPort");
      this.txtPort.Name = "txtPort";
      this.txtPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
      // 
      // panEnterpriseLicenseServer
      // 
      resources.ApplyResources(this.panEnterpriseLicenseServer, "panEnterpriseLicenseServer");
      this.panEnterpriseLicenseServer.Controls.Add(this.lblLockedByAdmin);
      this.panEnterpriseLicenseServer.Controls.Add(this.txtEntLicErrorMessage);
      this.panEnterpriseLicenseServer.Controls.Add(this.LblEntSettingsInfo);
      this.panEnterpriseLicenseServer.Controls.Add(this.txtPort);
      this.panEnterpriseLicenseServer.Controls.Add(this.lblPort);
      this.panEnterpriseLicenseServer.Controls.Add(this.txtAddress);
      this.panEnterpriseLicenseServer.Controls.Add(this.lblAddress);
      this.panEnterpriseLicenseServer.Controls.Add(this.lblEnterpriseLicenseServer);
      this.panEnterpriseLicenseServer.Name = "panEnterpriseLicenseServer";
      // 
      // lblLockedByAdmin
      // 
      resources.ApplyResources(this.lblLockedByAdmin, "lblLockedByAdmin");
      this.lblLockedByAdmin.Name = "lblLockedByAdmin";
      // 
      // txtEntLicErrorMessage
      // 
      resources.ApplyResources(this.txtEntLicErrorMessage, "txtEntLicErrorMessage");
      this.txtEntLicErrorMessage.Name = "txtEntLicErrorMessage";
      this.txtEntLicErrorMessage.ReadOnly = true;
      // 
      // LblEntSettingsInfo
      // 
      resources.ApplyResources(this.LblEntSettingsInfo, "LblEntSettingsInfo");
      this.LblEntSettingsInfo.Name = "LblEntSettingsInfo";
      // 
      // llDownloadLicense
      // 
      resources.ApplyResources(this.llDownloadLicense, "llDownloadLicense");
      this.llDownloadLicense.Name = "llDownloadLicense";
      this.llDownloadLicense.TabStop = true;
      this.llDownloadLicense.UseCompatibleTextRendering = true;
      this.llDownloadLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llDownloadLicense_LinkClicked);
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
      this.panCrashRecoveryExplanation.Controls.Add(this.lblCrashRecoveryExplanation);
      this.panCrashRecoveryExplanation.Controls.Add(this.lblWarning);
      this.panCrashRecoveryExplanation.Name = "panCrashRecoveryExplanation";
      // 
      // lblCrashRecoveryExplanation
      // 
      resources.ApplyResources(this.lblCrashRecoveryExplanation, "lblCrashRecoveryExplanation");
      this.lblCrashRecoveryExplanation.Name = "lblCrashRecoveryExplanation";
      // 
      // lbl30dayCrashRecoveryLicense
      // 
      resources.ApplyResources(this.lbl30dayCrashRecoveryLicense, "lbl30dayCrashRecoveryLicense");
      this.lbl30dayCrashRecoveryLicense.ForeColor = System.Drawing.Color.Blue;
      this.lbl30dayCrashRecoveryLicense.Name = "lbl30dayCrashRecoveryLicense";
      // 
      // pan30dayCrashRecoveryLicense
      // 
      this.pan30dayCrashRecoveryLicense.Controls.Add(this.lbl30dayCrashRecoveryLicense);
      resources.ApplyResources(this.pan30dayCrashRecoveryLicense, "pan30dayCrashRecoveryLicense");
      this.pan30dayCrashRecoveryLicense.Name = "pan30dayCrashRecoveryLicense";
      // 
      // FrmLicenseRequest
      // 
      this.AcceptButton = this.btnRetry;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.pan30dayCrashRecoveryLicense);
      this.Controls.Add(this.panCrashRecoveryExplanation);
      this.Controls.Add(this.llDownloadLicense);
      this.Controls.Add(this.panEnterpriseLicenseServer);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnRetry);
      this.Controls.Add(this.picRequestLicense);
      this.Controls.Add(this.lblLicenseRequest);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmLicenseRequest";
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.FrmLicenseRequest_Load);
      ((System.ComponentModel.ISupportInitialize)(this.picRequestLicense)).EndInit();
      this.panEnterpriseLicenseServer.ResumeLayout(false);
      this.panEnterpriseLicenseServer.PerformLayout();
      this.panCrashRecoveryExplanation.ResumeLayout(false);
      this.pan30dayCrashRecoveryLicense.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.PictureBox picRequestLicense;
    private System.Windows.Forms.Label lblLicenseRequest;
    private System.Windows.Forms.Button btnRetry;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label lblEnterpriseLicenseServer;
    private System.Windows.Forms.Label lblAddress;
    private System.Windows.Forms.TextBox txtAddress;
    private System.Windows.Forms.Label lblPort;
    private System.Windows.Forms.TextBox txtPort;
    private System.Windows.Forms.Panel panEnterpriseLicenseServer;
    private System.Windows.Forms.Label LblEntSettingsInfo;
    private System.Windows.Forms.TextBox txtEntLicErrorMessage;
    private System.Windows.Forms.LinkLabel llDownloadLicense;
    private System.Windows.Forms.Label lblWarning;
    private System.Windows.Forms.Panel panCrashRecoveryExplanation;
    private System.Windows.Forms.Label lblCrashRecoveryExplanation;
    private System.Windows.Forms.Label lbl30dayCrashRecoveryLicense;
    private System.Windows.Forms.Panel pan30dayCrashRecoveryLicense;
    private System.Windows.Forms.Label lblLockedByAdmin;
  }
}
