/*
 * Shows the state of a connected license dongle and, in enterprise builds, a panel for
 * license-server details. The constructor builds the controls and puts the same admin-rights
 * tooltip on both UAC shield images. It then picks the product image and the panels to show by
 * application type. After that, the owner calls SetLicenseInfo to fill in the state text, icon,
 * serial number and remaining days, and to enable the download and upload links. Clicking a link
 * raises TransferLicense so the owner can carry out the transfer. The SizeChanged handlers keep
 * the value label and the shields lined up next to texts whose width varies.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;
using Zentevik.GALNENIA.SpeechExec.Core;
using Zentevik.GALNENIA.SpeechExec.Core.Threading;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing;
using Zentevik.GALNENIA.SpeechExec.Dictation.Licensing.DongleLicensing;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using Zentevik.GALNENIA.SpeechExec.UICommon.Properties;
using Zentevik.GALNENIA.SpeechExec.UICommon.Resources;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
using Zentevik.GALNENIA.SpeechExec.Worklist.Resources;
using Infragistics.Win.UltraWinToolTip;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.Licensing
{
    /// <summary>
    /// This form is used to show the current license state of the connected smart-keys.
    /// </summary>
    public partial class FrmLicenseInfo : Form
    {
        #region Constructors

        public FrmLicenseInfo()
        {
            Trace.LogEnter("FrmLicenseInfo", "FrmLicenseInfo");

            InitializeComponent();

            // Set the bitmaps for the UAC image
            picUACForDownload.Image = picUACForUpload.Image = UICommon.Properties.Resources.vista_shield_A_16x16;
            // The tooltip manager was created on this.components, so it is released together with
            // the form's other components in Dispose.
            toolTipManager.SetUltraToolTip(picUACForUpload,
                                        new UltraToolTipInfo()
                                        {
                                            ToolTipTextFormatted = UICommonStrings.WARNING_YOU_NEED_ADMIN_PRIVS
                                        });

            toolTipManager.SetUltraToolTip(picUACForDownload,
                                        new UltraToolTipInfo()
                                        {
                                            ToolTipTextFormatted = UICommonStrings.WARNING_YOU_NEED_ADMIN_PRIVS
                                        });

            // This must run after InitializeComponent, because it moves panDongleInfo to
            // lblLicenseType.Top. That position is only set once the resources have been applied.
            SetControlsVisibility();
        }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Event fired when the user wants to transfer a license
        /// </summary>
        public event Common.EventHandling.TemplatedVoidTwoParamsDelegate<bool, bool> TransferLicense;

        #endregion Events

        #region Public methods

        /// <summary>
        /// Each call first resets both links to enabled and shows both shields, then narrows this
        /// down. A missing dongle, an Empty or OldDongle state, or a recovery dongle disables both
        /// links. A LicenseFile state disables only the download link. A HardwareFile state
        /// disables only the upload link. For example, a connected Trial dongle keeps both links
        /// enabled, while a connected LicenseFile dongle offers only the upload.
        /// </summary>
        public void SetLicenseInfo(bool bIsDongleConnected, DongleLicenseState licenseState, string strSerialNumber,
            float fRemainingTime)
        {
            Trace.LogEnter("FrmLicenseInfo", "SetLicenseInfo", "{0}, {1}, {2}",
                new object[] { bIsDongleConnected, strSerialNumber, fRemainingTime });

            // Flag is set to true if the connected dongle is the recovery dongle
            bool bIsRecoveryDongle = false;

            // For a state not handled by the switch, the text stays empty and neither image is
            // changed. Any image set by an earlier call therefore stays on screen.
            String licenseStateText = "";
            bool bShowRemainingTime = false;

            // Every case except OldDongle changes picStateIcon. OldDongle replaces the product
            // image in picDongle instead and leaves the state icon untouched.
            switch (licenseState)
            {
                case DongleLicenseState.Empty:
                    {
                        // License state is no license
                        licenseStateText = WLStrings.TEXT_NO_LICENSE;
                        picStateIcon.Image = WLResources.LicensingLicenseStateEmpty;
                        break;
                    }
                case DongleLicenseState.Trial:
                    {
                        // License state is 30 day license
                        licenseStateText = WLStrings.TEXT_30DAY_LICENSE_DOWNLOADED;
                        bShowRemainingTime = true;
                        picStateIcon.Image = WLResources.LicensingLicenseState30Day;
                        break;
                    }
                case DongleLicenseState.LicenseFile:
                    {
                        licenseStateText = WLStrings.TEXT_FULL_LICENSE_DOWNLOADED;
                        picStateIcon.Image = WLResources.LicensingLicenseStateFull;
                        break;
                    }
                case DongleLicenseState.HardwareFile:
                    {
                        // The cast assumes the dictation's EnterpriseLicensing object is a
                        // LicenseController; any other type throws InvalidCastException here.
                        LicenseController licenseController =
                            (LicenseController)PlayRecController.I.Dictation.EnterpriseLicensing;

                        // A recovery dongle uses the trial icon. It also sets bIsRecoveryDongle,
                        // which later disables both links even though the state is HardwareFile.
                        if (licenseController.DongleLicenseManager.IsRecoveryDongleConnected(EntLicHelper.GetRequestableLicenseId()))
                        {
                            licenseStateText = WLStrings.TEXT_RECOVERY_LICENSE_DONGLE_CONNECTED;
                            picStateIcon.Image = WLResources.LicensingLicenseState30Day;
                            bIsRecoveryDongle = true;
                        }
                        else
                        {
                            licenseStateText = WLStrings.TEXT_FULL_LICENSE_DONGLE_CONNECTED;
                            picStateIcon.Image = WLResources.LicensingLicenseStateFull;
                        }
                        break;
                    }
                case DongleLicenseState.OldDongle:
                    {
                        // License state is old dongle
                        licenseStateText = WLStrings.TEXT_OLD_DONGLE_CONNECTED;
                        picDongle.Image = WLResources.LicensingLegacyDongle;
                        break;
                    }
            }

            // If this text changes the caption label's size, lblDongleLicenseState_SizeChanged
            // moves the value label so it starts at the caption's right edge.
            lblDongleLicenseState.Text = WLStrings.TEXT_LICENSE_STATE + ":";
            lblDongleLicenseStateValue.Text = licenseStateText;

            // Show remaining time
            if (bShowRemainingTime)
            {
                // The day count goes on a second line. Math.Ceiling rounds any fraction up, so
                // 12.3 remaining days is shown as 13.
                lblDongleLicenseStateValue.Text = lblDongleLicenseStateValue.Text + "\n";
                lblDongleLicenseStateValue.Text = lblDongleLicenseStateValue.Text +
                    string.Format(WLStrings.TEXT_DAYS_LEFT, Math.Ceiling(fRemainingTime));
            }

            lblDongleSerialNumber.Text = WLStrings.TEXT_SERIAL_NUMBER + ": " + strSerialNumber;

            // Links are re-enabled on every call, so the result depends only on the current
            // arguments and not on an earlier call.
            llDownloadLicense.Enabled = llUploadLicense.Enabled = true;

            SetUACProviderVisibility(true, false);
            SetUACProviderVisibility(true, true);

            // These three checks are separate ifs, not else-ifs. A later check can only disable
            // more; none of them re-enables a link.
            if (!bIsDongleConnected || licenseState == DongleLicenseState.Empty ||
                licenseState == DongleLicenseState.OldDongle || bIsRecoveryDongle)
            {
                llDownloadLicense.Enabled = llUploadLicense.Enabled = false;
                SetUACProviderVisibility(false, false);
                SetUACProviderVisibility(false, true);
            }
            if (bIsDongleConnected && (licenseState == DongleLicenseState.LicenseFile))
            {
                llDownloadLicense.Enabled = false;
                SetUACProviderVisibility(false, false);
            }
            if (bIsDongleConnected && licenseState == DongleLicenseState.HardwareFile)
            {
                llUploadLicense.Enabled = false;
                SetUACProviderVisibility(false, true);
            }
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// The shields are visible only when the process is neither in admin mode nor an enterprise
        /// build. A standalone build hides the license-type label and the server panel, and moves
        /// the dongle panel up into the freed space. An author build gets one product image and
        /// every other standalone build the other. An enterprise build picks its image by whether
        /// dongle licensing is in use.
        /// </summary>
        private void SetControlsVisibility()
        {
            Trace.LogEnter("FrmLicenseInfo", "SetControlsVisibility");

            // Set control properties for stand alone version
            bool bIsEnterpriseApp = AppType.I.IsEnterprise;

            // Bypass UAC screen if user is in admin mode / enterprise application
            picUACForUpload.Visible = picUACForDownload.Visible =
                !ObjectFactory.GetInstance<ProcessHelper>().IsInAdminMode && !bIsEnterpriseApp;

            // Change controls visibility for stand alone application.
            if (!bIsEnterpriseApp)
            {
                picDongle.Image = (AppType.I.IsAuthor) ? WLResources.LicensingUsbSmartKeyProDictate60 :
                    WLResources.LicensingUsbSmartKeyProTranscribe60;
                lblLicenseType.Visible = false;
                panEnterpriseServerInfo.Visible = false;
                panDongleInfo.Top = lblLicenseType.Top;
            }
            // For enterprise application.
            else
            {
                picDongle.Image = (EntLicHelper.I.IsDongleLicensing) ? WLResources.LicensingUsbSmartKey
                                    : WLResources.LicensingEnterpriseLicenseServer;
            }
        }

        /// <summary>
        /// Controls the visibility of the UAC logo.
        /// The visibility is only changed if the application is not running in admin mode.
        /// </summary>
        /// <param name="visible">Whether to show/hide the control.</param>
        /// <param name="isUpload">Whether we are uploading or downloading a license</param>
        private void SetUACProviderVisibility(bool visible, bool isUpload)
        {
            // In admin mode this call does nothing, so the shields keep the hidden state
            // SetControlsVisibility gave them.
            Trace.LogEnter("FrmLicenseInfo", "SetUACProviderVisibility", "{0}, {1}",
                new object[] { visible, isUpload });

            // Set the visibility of the control only if not running in admin mode
            if (!ObjectFactory.GetInstance<ProcessHelper>().IsInAdminMode)
            {
                if (isUpload)
                {
                    picUACForUpload.Visible = visible;
                }
                else
                {
                    picUACForDownload.Visible = visible;
                }
            }
        }

        #endregion Private methods

        #region Event handlers

        /// <summary>
        /// The first argument tells the owner which direction to transfer: false means download
        /// here and true means upload in the handler below. Both handlers always pass false as the
        /// second argument. With no subscriber, clicking the link does nothing.
        /// </summary>
        private void llDownloadLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("FrmLicenseInfo", "llDownloadLicense_LinkClicked");
            // Divert the event to the outer world.

            if (TransferLicense != null)
            {
                TransferLicense(false, false);
            }
        }

        private void llUploadLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("FrmLicenseInfo", "llUploadLicense_LinkClicked");
            if (TransferLicense != null)
            {
                TransferLicense(true, false);
            }
        }

        /// <summary>
        /// The value label fills the space from the caption's right edge to one pixel before the
        /// group's width. For example, with a group width of 300 and a caption at left 6 with width
        /// 90, the value label starts at 96 and is 203 wide.
        /// </summary>
        private void lblDongleLicenseState_SizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmLicenseInfo", "lblDongleLicenseState_SizeChanged");
            lblDongleLicenseStateValue.Left = lblDongleLicenseState.Left + lblDongleLicenseState.Width;
            lblDongleLicenseStateValue.Width = grpDongleInfo.Width - (lblDongleLicenseState.Width + lblDongleLicenseState.Left + 1);
        }

        private void FrmLicenseInfo_KeyDown(object sender, KeyEventArgs e)
        {
            Trace.LogEnter("FrmLicenseInfo", "FrmLicenseInfo_KeyDown");
            // Escape closes the form. The designer sets no other key handling on this form.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void llDownloadLicense_SizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmLicenseInfo", "llDownloadLicense_SizeChanged");
            // The shield sits 3 pixels to the right of the link's end. A link at left 20 with
            // width 110 puts the shield at 133.
            picUACForDownload.Left = llDownloadLicense.Left + llDownloadLicense.Width + 3;
        }

        private void llUploadLicense_SizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmLicenseInfo", "llUploadLicense_SizeChanged");
            picUACForUpload.Left = llUploadLicense.Left + llUploadLicense.Width + 3;
        }

        #endregion Event handlers
    }
}
