namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing
{
  partial class FrmNewLicError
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewLicError));
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      this.grpMessages = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBox();
      this.lblMessage = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
      this.txtDetails = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
      this.lnkShowDetails = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecLinkLabelCommonStyle();
      this.btnClose = new Infragistics.Win.Misc.UltraButton();
      this.btnHelp = new Infragistics.Win.Misc.UltraButton();
      this.btnReset = new Infragistics.Win.Misc.UltraButton();
      ((System.ComponentModel.ISupportInitialize)(this.grpMessages)).BeginInit();
      this.grpMessages.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtDetails)).BeginInit();
      this.SuspendLayout();
      // 
      // grpMessages
      // 
      resources.ApplyResources(this.grpMessages, "grpMessages");
      this.grpMessages.Controls.Add(this.lblMessage);
      this.grpMessages.Controls.Add(this.txtDetails);
      this.grpMessages.Controls.Add(this.lnkShowDetails);
      this.grpMessages.Name = "grpMessages";
      this.grpMessages.StyleLibraryName = "NEWSTYLESET";
      this.grpMessages.StyleSetName = "ULTRAGRPBOX_SQUARE";
      // 
      // lblMessage
      // 
      resources.ApplyResources(this.lblMessage, "lblMessage");
      appearance1.BackColor = System.Drawing.Color.Transparent;
      this.lblMessage.Appearance = appearance1;
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.StyleLibraryName = "NEWSTYLESET";
      this.lblMessage.StyleSetName = "ULTRALABEL";
      // 
      // txtDetails
      // 
      this.txtDetails.AlwaysInEditMode = true;
      resources.ApplyResources(this.txtDetails, "txtDetails");
      appearance2.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(appearance2, "appearance2");
      appearance2.ForceApplyResources = "";
      this.txtDetails.Appearance = appearance2;
      this.txtDetails.BackColor = System.Drawing.Color.Transparent;
      this.txtDetails.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtDetails.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
      this.txtDetails.Name = "txtDetails";
      this.txtDetails.ReadOnly = true;
      this.txtDetails.Scrollbars = System.Windows.Forms.ScrollBars.Both;
      this.txtDetails.StyleLibraryName = "NEWSTYLESET";
      this.txtDetails.StyleSetName = "ULTRATEXTEDITOR";
      this.txtDetails.TabStop = false;
      this.txtDetails.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      // 
      // lnkShowDetails
      // 
      resources.ApplyResources(this.lnkShowDetails, "lnkShowDetails");
      this.lnkShowDetails.BackColor = System.Drawing.Color.Transparent;
      this.lnkShowDetails.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
      this.lnkShowDetails.Name = "lnkShowDetails";
      this.lnkShowDetails.TabStop = true;
      this.lnkShowDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowDetails_LinkClicked);
      // 
      // btnClose
      // 
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnClose.Name = "btnClose";
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      // 
      // btnReset
      // 
      resources.ApplyResources(this.btnReset, "btnReset");
      this.btnReset.Name = "btnReset";
      this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
      // 
      // FrmNewLicError
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.btnReset);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.grpMessages);
      this.Name = "FrmNewLicError";
      this.Load += new System.EventHandler(this.FrmNewLicError_Load);
      ((System.ComponentModel.ISupportInitialize)(this.grpMessages)).EndInit();
      this.grpMessages.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtDetails)).EndInit();
      this.ResumeLayout(false);
    }

    private Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBox grpMessages;
    private Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecLinkLabelCommonStyle lnkShowDetails;
    private Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle txtDetails;
    private Infragistics.Win.Misc.UltraButton btnClose;
    private Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle lblMessage;
    private Infragistics.Win.Misc.UltraButton btnHelp;
    private Infragistics.Win.Misc.UltraButton btnReset;
  }
}
