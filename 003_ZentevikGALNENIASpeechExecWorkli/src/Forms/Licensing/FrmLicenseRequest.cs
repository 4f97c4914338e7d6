/*
 * Shows the licensing failure dialog in one of two modes chosen at construction: a normal retry
 * mode, or a crash-recovery mode that offers a license download. The constructor stores the mode
 * first. setControlsVisibility then hides the parts that mode does not use and shrinks the form by
 * each hidden part's height. Only after that are the texts and image for the mode set. The retry
 * and cancel buttons end the dialog through their designer-set DialogResult values. In normal
 * mode, the download link opens a second instance in crash-recovery mode; if that instance returns
 * OK, DownloadLicense is raised and this dialog also closes with OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Common;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.LicenseClient;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.LicenseIdentification;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing;
using Zentevik.GALNENIA.SpeechExec.Common.EventHandling;
using SystemSettings = Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing
{
  public partial class FrmLicenseRequest : Form
  {
    private const int DEFAULT_LICENSE_SERVER_PORT = 13667;
    /// <summary>
    /// Set once in the constructor before the layout is adjusted; setControlsVisibility and the
    /// Load handler both read it.
    /// </summary>
    private bool m_bCrashRecovery;
    private ErrorProvider m_errAdminLocked;

    /// <summary>
    /// Raised with (false, true) only after the nested crash-recovery dialog returns OK; with no
    /// subscriber nothing is raised and this dialog stays open.
    /// </summary>
    public event TemplatedVoidTwoParamsDelegate<bool, bool> DownloadLicense;

    /// <summary>
    /// Chains to normal mode, so all setup runs before this trace call.
    /// </summary>
    public FrmLicenseRequest()
      : this(false)
    {
      Trace.LogEnter("FrmLicenseRequest", "FrmLicenseRequest");
    }

    public FrmLicenseRequest(bool bCrashRecovery)
    {
      Trace.LogEnter("FrmLicenseRequest", "FrmLicenseRequest", "{0}", bCrashRecovery);

      this.InitializeComponent();

      // Must be assigned before setControlsVisibility, which branches on it.
      m_bCrashRecovery = bCrashRecovery;
      this.setControlsVisibility();

      if (bCrashRecovery)
      {
        this.Text = WLStrings.TEXT_CRASH_RECOVERY_LICENSE;
        this.lblLicenseRequest.Text = WLStrings.TEXT_LICENSE_REQUEST_CRASH_RECOVERY;
        this.picRequestLicense.BackgroundImage = WLResources.LicensingCrashRecovery;
        this.btnRetry.Text = WLStrings.BUTTON_CAPTION_DOWNLOAD_LICENSE;
      }
      else
      {
        this.Text = WLStrings.TEXT_LICENSE_REQUEST_FAILED;
        this.lblLicenseRequest.Text = WLStrings.TEXT_LICENSE_REQUEST_NO_LICENSE_FOUND;
        this.picRequestLicense.BackgroundImage = WLResources.LicensingDongleNotFound;
        this.btnRetry.Text = WLStrings.BUTTON_CAPTION_RETRY;
      }
      this.txtEntLicErrorMessage.Text = "";

      this.m_errAdminLocked = new ErrorProvider(this);
      this.m_errAdminLocked.BlinkStyle = ErrorBlinkStyle.NeverBlink;
      this.m_errAdminLocked.Icon = global::Zentevik.GALNENIA.SpeechExec.UICommon.Properties.Resources.AdminLocked;
    }

    /// <summary>
    /// Each hidden part takes its own height off the form, so no blank gap is left. In normal mode
    /// both crash-recovery panels go, so the request label rises by the first panel's height and
    /// the enterprise panel rises by both heights.
    /// </summary>
    private void setControlsVisibility()
    {
      Trace.LogEnter("FrmLicenseRequest", "setControlsVisibility");

      if (!m_bCrashRecovery)
      {
        this.pan30dayCrashRecoveryLicense.Visible = false;
        this.Height -= this.pan30dayCrashRecoveryLicense.Height;
        this.lblLicenseRequest.Top -= this.pan30dayCrashRecoveryLicense.Height;

        this.panCrashRecoveryExplanation.Visible = false;
        this.Height -= panCrashRecoveryExplanation.Height;

        this.panEnterpriseLicenseServer.Top -= this.pan30dayCrashRecoveryLicense.Height + this.panCrashRecoveryExplanation.Height;
      }
      // The enterprise server panel stays visible only in normal mode when the app type is
      // enterprise.
      if (m_bCrashRecovery || !SystemSettings.AppType.I.IsEnterprise)
      {
        this.panEnterpriseLicenseServer.Visible = false;
        this.Height -= panEnterpriseLicenseServer.Height;
      }

      LicenseController controller = (LicenseController)PlayRecController.I.Dictation.EnterpriseLicensing;
      DongleLicenseManager dongleLicMgr = controller.DongleLicenseManager;

      // The download link is shown only in normal mode and only when a connected dongle can supply
      // the requestable license.
      if (m_bCrashRecovery || !dongleLicMgr.IsConnectedDongleAvailableForDownload(EntLicHelper.GetRequestableLicenseId(), false))
      {
        this.llDownloadLicense.Visible = false;
        this.Height -= llDownloadLicense.Height;
      }
    }

    private void btnRetry_Click(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmLicenseRequest", "btnRetry_Click");
    }

    private void txtPort_TextChanged(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmLicenseRequest", "txtPort_TextChanged");

      uint number;

      // Any text that does not parse as an unsigned 32-bit number clears the whole field; for
      // example "12a" or "-1" empties it.
      if (!UInt32.TryParse(txtPort.Text, out number))
        txtPort.Text = "";
    }

    private void FrmLicenseRequest_Load(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmLicenseRequest", "FrmLicenseRequest_Load");

      // SelectNextControl focuses the control that follows the given one in tab order, not the
      // given control itself.
      if (m_bCrashRecovery)
      {
        this.SelectNextControl(btnRetry, true, true, true, true);
      }
      else
      {
        txtAddress.SelectAll();
        this.SelectNextControl(lblAddress, true, true, true, true); 
      }
    }

    private void btnRetry_SizeChanged(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmLicenseRequest", "btnRetry_SizeChanged");
 
      // Keeps the retry button 6 pixels left of cancel whenever its width changes, for example
      // after the constructor sets a different caption.
      this.btnRetry.Left = this.btnCancel.Left - this.btnRetry.Width - 6;
    }

    private void llDownloadLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Trace.LogEnter("FrmLicenseRequest", "llDownloadLicense_LinkClicked");

      LicenseController controller = (LicenseController)PlayRecController.I.Dictation.EnterpriseLicensing;
      DongleLicenseManager dongleLicMgr = controller.DongleLicenseManager;

      DongleLicenseId licenseRequestId = EntLicHelper.GetRequestableLicenseId();

      // Availability is checked again at click time, because the dongle may have been removed
      // since the link was shown.
      if (dongleLicMgr.IsConnectedDongleAvailableForDownload(licenseRequestId, false))
      {
        using (FrmLicenseRequest licReqForm = new FrmLicenseRequest(true))
        {
          licReqForm.Icon = global::Zentevik.GALNENIA.SpeechExec.Worklist.Properties.AppSpecificResources.AppIcon;
          // Appears in the taskbar only when there is no top-most form to own it.
          licReqForm.ShowInTaskbar = FormManager.I.TopMostForm == null;
          if (licReqForm.ShowDialog(FormManager.I.TopMostForm) == DialogResult.OK)
          {
            if (this.DownloadLicense != null)
            {
              this.DownloadLicense(false, true);
              this.DialogResult = DialogResult.OK;
            }
          }
        }
      }
      else
        FormManager.MsgBoxError(string.Format(WLStrings.MESSAGE_ERROR_NO_30DAY_LICENSE_DONGLE_CONNECTED, licenseRequestId.ToString()));
    }
  }
}
