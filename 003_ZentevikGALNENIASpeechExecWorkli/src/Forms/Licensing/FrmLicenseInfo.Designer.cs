namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing
{
    partial class FrmLicenseInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLicenseInfo));
            this.picDongle = new System.Windows.Forms.PictureBox();
            this.lblDownloadLicense = new System.Windows.Forms.Label();
            this.lblUploadLicense = new System.Windows.Forms.Label();
            this.grpDongleInfo = new System.Windows.Forms.GroupBox();
            this.picStateIcon = new System.Windows.Forms.PictureBox();
            this.lblDongleLicenseStateValue = new System.Windows.Forms.Label();
            this.lblDongleSerialNumber = new System.Windows.Forms.Label();
            this.lblDongleLicenseState = new System.Windows.Forms.Label();
            this.llDownloadLicense = new System.Windows.Forms.LinkLabel();
            this.llUploadLicense = new System.Windows.Forms.LinkLabel();
            this.lblLicenseType = new System.Windows.Forms.Label();
            this.grpServerInfo = new System.Windows.Forms.GroupBox();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblOnlineMode = new System.Windows.Forms.Label();
            this.lblServerAddress = new System.Windows.Forms.Label();
            this.panDongleInfo = new System.Windows.Forms.Panel();
            this.picUACForDownload = new System.Windows.Forms.PictureBox();
            this.picUACForUpload = new System.Windows.Forms.PictureBox();
            this.panEnterpriseServerInfo = new System.Windows.Forms.Panel();
            this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picDongle)).BeginInit();
            this.grpDongleInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStateIcon)).BeginInit();
            this.grpServerInfo.SuspendLayout();
            this.panDongleInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUACForDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUACForUpload)).BeginInit();
            this.panEnterpriseServerInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // picDongle
            // 
            this.picDongle.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.picDongle, "picDongle");
            this.picDongle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picDongle.ErrorImage = null;
            this.picDongle.InitialImage = null;
            this.picDongle.Name = "picDongle";
            this.picDongle.TabStop = false;
            // 
            // lblDownloadLicense
            // 
            resources.ApplyResources(this.lblDownloadLicense, "lblDownloadLicense");
            this.lblDownloadLicense.Name = "lblDownloadLicense";
            // 
            // lblUploadLicense
            // 
            resources.ApplyResources(this.lblUploadLicense, "lblUploadLicense");
            this.lblUploadLicense.Name = "lblUploadLicense";
            // 
            // grpDongleInfo
            // 
            this.grpDongleInfo.Controls.Add(this.picStateIcon);
            this.grpDongleInfo.Controls.Add(this.lblDongleLicenseStateValue);
            this.grpDongleInfo.Controls.Add(this.lblDongleSerialNumber);
            this.grpDongleInfo.Controls.Add(this.lblDongleLicenseState);
            resources.ApplyResources(this.grpDongleInfo, "grpDongleInfo");
            this.grpDongleInfo.Name = "grpDongleInfo";
            this.grpDongleInfo.TabStop = false;
            // 
            // picStateIcon
            // 
            resources.ApplyResources(this.picStateIcon, "picStateIcon");
            this.picStateIcon.Name = "picStateIcon";
            this.picStateIcon.TabStop = false;
            // 
            // lblDongleLicenseStateValue
            // 
            resources.ApplyResources(this.lblDongleLicenseStateValue, "lblDongleLicenseStateValue");
            this.lblDongleLicenseStateValue.Name = "lblDongleLicenseStateValue";
            // 
            // lblDongleSerialNumber
            // 
            resources.ApplyResources(this.lblDongleSerialNumber, "lblDongleSerialNumber");
            this.lblDongleSerialNumber.Name = "lblDongleSerialNumber";
            // 
            // lblDongleLicenseState
            // 
            resources.ApplyResources(this.lblDongleLicenseState, "lblDongleLicenseState");
            this.lblDongleLicenseState.Name = "lblDongleLicenseState";
            this.lblDongleLicenseState.SizeChanged += new System.EventHandler(this.lblDongleLicenseState_SizeChanged);
            // 
            // llDownloadLicense
            // 
            resources.ApplyResources(this.llDownloadLicense, "llDownloadLicense");
            this.llDownloadLicense.Name = "llDownloadLicense";
            this.llDownloadLicense.TabStop = true;
            this.llDownloadLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llDownloadLicense_LinkClicked);
            this.llDownloadLicense.SizeChanged += new System.EventHandler(this.llDownloadLicense_SizeChanged);
            // 
            // llUploadLicense
            // 
            resources.ApplyResources(this.llUploadLicense, "llUploadLicense");
            this.llUploadLicense.Name = "llUploadLicense";
            this.llUploadLicense.TabStop = true;
            this.llUploadLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llUploadLicense_LinkClicked);
            this.llUploadLicense.SizeChanged += new System.EventHandler(this.llUploadLicense_SizeChanged);
            // 
            // lblLicenseType
            // 
            resources.ApplyResources(this.lblLicenseType, "lblLicenseType");
            this.lblLicenseType.Name = "lblLicenseType";
            // 
            // grpServerInfo
            // 
            this.grpServerInfo.Controls.Add(this.lblServerName);
            this.grpServerInfo.Controls.Add(this.lblOnlineMode);
            this.grpServerInfo.Controls.Add(this.lblServerAddress);
            resources.ApplyResources(this.grpServerInfo, "grpServerInfo");
            this.grpServerInfo.Name = "grpServerInfo";
            this.grpServerInfo.TabStop = false;
            // 
            // lblServerName
            // 
            resources.ApplyResources(this.lblServerName, "lblServerName");
            this.lblServerName.Name = "lblServerName";
            // 
            // lblOnlineMode
            // 
            resources.ApplyResources(this.lblOnlineMode, "lblOnlineMode");
            this.lblOnlineMode.Name = "lblOnlineMode";
            // 
            // lblServerAddress
            // 
            resources.ApplyResources(this.lblServerAddress, "lblServerAddress");
            this.lblServerAddress.Name = "lblServerAddress";
            // 
            // panDongleInfo
            // 
            this.panDongleInfo.Controls.Add(this.picUACForDownload);
            this.panDongleInfo.Controls.Add(this.llDownloadLicense);
            this.panDongleInfo.Controls.Add(this.picUACForUpload);
            this.panDongleInfo.Controls.Add(this.llUploadLicense);
            this.panDongleInfo.Controls.Add(this.grpDongleInfo);
            this.panDongleInfo.Controls.Add(this.lblUploadLicense);
            this.panDongleInfo.Controls.Add(this.lblDownloadLicense);
            resources.ApplyResources(this.panDongleInfo, "panDongleInfo");
            this.panDongleInfo.Name = "panDongleInfo";
            // 
            // picUACForDownload
            // 
            resources.ApplyResources(this.picUACForDownload, "picUACForDownload");
            this.picUACForDownload.Name = "picUACForDownload";
            this.picUACForDownload.TabStop = false;
            // 
            // picUACForUpload
            // 
            resources.ApplyResources(this.picUACForUpload, "picUACForUpload");
            this.picUACForUpload.Name = "picUACForUpload";
            this.picUACForUpload.TabStop = false;
            // 
            // panEnterpriseServerInfo
            // 
            this.panEnterpriseServerInfo.Controls.Add(this.grpServerInfo);
            resources.ApplyResources(this.panEnterpriseServerInfo, "panEnterpriseServerInfo");
            this.panEnterpriseServerInfo.Name = "panEnterpriseServerInfo";
            // 
            // toolTipManager
            // 
            this.toolTipManager.AutoPopDelay = 15000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            // 
            // FrmLicenseInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panEnterpriseServerInfo);
            this.Controls.Add(this.lblLicenseType);
            this.Controls.Add(this.panDongleInfo);
            this.Controls.Add(this.picDongle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLicenseInfo";
            this.ShowInTaskbar = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLicenseInfo_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picDongle)).EndInit();
            this.grpDongleInfo.ResumeLayout(false);
            this.grpDongleInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStateIcon)).EndInit();
            this.grpServerInfo.ResumeLayout(false);
            this.panDongleInfo.ResumeLayout(false);
            this.panDongleInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUACForDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUACForUpload)).EndInit();
            this.panEnterpriseServerInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox picDongle;
        private System.Windows.Forms.Label lblDownloadLicense;
        private System.Windows.Forms.Label lblUploadLicense;
        private System.Windows.Forms.GroupBox grpDongleInfo;
        private System.Windows.Forms.Label lblDongleLicenseState;
        private System.Windows.Forms.Label lblDongleSerialNumber;
        private System.Windows.Forms.LinkLabel llDownloadLicense;
        private System.Windows.Forms.LinkLabel llUploadLicense;
        private System.Windows.Forms.Label lblLicenseType;
        private System.Windows.Forms.GroupBox grpServerInfo;
        private System.Windows.Forms.Label lblServerAddress;
        private System.Windows.Forms.Label lblOnlineMode;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Panel panDongleInfo;
        private System.Windows.Forms.Panel panEnterpriseServerInfo;
        private System.Windows.Forms.Label lblDongleLicenseStateValue;
        private System.Windows.Forms.PictureBox picStateIcon;
        private System.Windows.Forms.PictureBox picUACForUpload;
        private System.Windows.Forms.PictureBox picUACForDownload;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager toolTipManager;
    }
}
