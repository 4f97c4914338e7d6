/*
 * Hosts one device configuration wizard control inside a dialog and drives its pages with Back,
 * Next/Finish and Cancel buttons. The constructor picks the hosted control by device type: foot
 * controls get their own wizard, and every other type gets the SpeechMike wizard. It then adds
 * that control to the panel and sets the title, icon and extra size. On load the control loads its
 * data, Next steps through pages, and on the last page Finish uploads the settings, reports the
 * outcome in a message box and closes. Callers read the outcome through retVal, and the foot
 * control wizard's hands-free and audio requests are relayed outward through this form's events.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;

using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.EventHandling;
using Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard.Resources;
using Zentevik.GALNENIA.SpeechExec.Internal;
using Zentevik.GALNENIA.SpeechExec.UICommon.Forms;
using SpeechExec.Core.UI.WinForms.Styling;

namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard
{

    public class FrmDialogWizard : FrmBase
    {
        /// <summary>
        /// Starts as Cancelled, so closing the form by any path that never assigns it, such as the
        /// window close box, reports cancellation.
        /// </summary>
        private enDevConfWizResult RetVal = enDevConfWizResult.Cancelled;

        /// <summary>
        /// Assigned in every branch of the constructor's switch, so the click and load handlers use
        /// it without a null check.
        /// </summary>
        private IWizardControl wizardControl;
        /// <summary>
        /// Selects which device-specific message texts are shown after an upload attempt.
        /// </summary>
        private SpeechMikeDeviceType deviceType;
		/// <summary>
		/// When true, the Load handler immediately advances past the first page.
		/// </summary>
		private bool _openedFromNewUserWizard = false;

        /// <summary>
        /// constructor
        /// </summary>
        public FrmDialogWizard() : this(SpeechMikeDeviceType.None)
        {
        }

        /// <summary>
        /// constructor
        /// </summary>
        public FrmDialogWizard(SpeechMikeDeviceType devType, bool openedFromNewUserWizard = false)
        {
            this.InitializeComponent();

            // Adjust background colors
            BackColor = StyleConstants.DefaultWindowBackgroundColor;

            RestoreSizeInFirstPaint = false;

			_openedFromNewUserWizard = openedFromNewUserWizard;

            // Scales the extra width and height added below, e.g. with a factor of 1.5 the foot
            // control form grows by (int)(181*1.5)=271 wide and (int)(24*1.5)=36 tall.
            float scaleFactor = DpiHelper.GetScaleFactor(true);

            switch (devType)
            {
                case SpeechMikeDeviceType.FootControl:
                    FootControlWizard footControlWizard = new FootControlWizard();
                    footControlWizard.Dock = DockStyle.Fill;
                    // Only the foot control wizard is wired to these handlers, which forward to
                    // this form's own public events.
                    footControlWizard.GetHandsFreeMode += wizardControl_GetHandsFreeMode;
                    footControlWizard.SetHandsFreeMode += wizardControl_SetHandsFreeMode;
                    footControlWizard.ReInitializeAudioControl += wizardControl_ReInitializeAudioControl;
                    // A radio choice re-enables Next, which changeActiveTab disables on mandatory
                    // selection pages.
                    footControlWizard.RadioButtonCheckedChanged += radioBtnCheckedChanged;

                    this.panWizardControl.ClientArea.Controls.Add(footControlWizard);
                    wizardControl = footControlWizard;

                    this.Text = DevConfWizResources.TITLE_FOOTCONTROL_WIZARD;
                    this.Icon = DevConfWizResources.ICON_FOOTCONTROL;
                    this.Width += (int)(181 * scaleFactor);
                    this.Height += (int)(24 * scaleFactor);

                    break;

                case SpeechMikeDeviceType.SpeechMike:
                case SpeechMikeDeviceType.SpeechMikeWireless:
                    // SpeechMike, wireless, SpeechOne and any other type share one wizard; only
                    // the window title differs.
                    wizardControl = CreateSpeechMikeConfWizard();
                    break;

                case SpeechMikeDeviceType.SpeechOne:
                    wizardControl = CreateSpeechMikeConfWizard();
                    break;

                default:
                    wizardControl = CreateSpeechMikeConfWizard();
                    break;
            }


            // Local function capturing devType and scaleFactor: it docks the wizard in the panel,
            // shows the SpeechOne title only for SpeechOne, and widens the form by 100 scaled
            // pixels.
            SpeechMikeWizard CreateSpeechMikeConfWizard()
            {
                SpeechMikeWizard wizard = new SpeechMikeWizard();
                wizard.Dock = DockStyle.Fill;

                this.panWizardControl.ClientArea.Controls.Add(wizard);

                Text = (devType == SpeechMikeDeviceType.SpeechOne ? DevConfWizResources.TITLE_SPEECHONE_WIZARD : DevConfWizResources.TITLE_SPEECHMIKE_WIZARD);
                this.Icon = DevConfWizResources.ICON_SPEECHMIKE;

                this.Width += (int)(100 * scaleFactor);

                return wizard;
            }

            // Stored after the switch; the local function reads the captured parameter, not this
            // field.
            this.deviceType = devType;
        }

        /// <summary>
        /// Read by the caller after the dialog closes: Success, Cancelled, Error or another failure
        /// code returned by the upload.
        /// </summary>
        public enDevConfWizResult retVal
        {
            get { return RetVal; }
        }


        /// <summary>
        /// With no subscriber the forwarding handler returns false instead of raising.
        /// </summary>
        public event TemplatedDelegate<bool, bool> SetHandsFreeMode;
        public event TemplatedEmptyDelegate<bool> GetHandsFreeMode;

        /// <summary>
        /// Title propery to update the label text
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Property is only for setting Title")]
        public string Title
        {
            // Prepends two spaces; the page titles returned by the wizard control are shown
            // through this setter.
            set { this.lbTitle.Text = "  " + value; }
        }

        #region Button Click Event Handlers

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Set explicitly even though the button also carries DialogResult.Cancel, because
            // callers read retVal, not the dialog result.
            RetVal = enDevConfWizResult.Cancelled;
            this.Close();
        }

        /// <summary>
        /// Shared Click handler for Back and Next, told apart by sender; any other sender returns
        /// without changing state.
        /// </summary>
        private void changeActiveTab(object sender, EventArgs e)
        {
            if (sender.Equals(this.btnBack))
            {
                // Going back always re-enables Next, since a later mandatory page may have
                // disabled it.
                btnNext.Enabled = true;
                Title = wizardControl.ShowPreviousPage();
            }
            else if (sender.Equals(this.btnNext))
            {
                // On the last page Next acts as Finish: upload, report, then close instead of
                // navigating.
                if (wizardControl.IsLastPage)
                {
                    try
                    {
                        enDevConfWizResult result = wizardControl.UploadDeviceSettings();

                        if (result == enDevConfWizResult.Success)
                        {
                            RetVal = result;
                            MessageBox.Show(GetTransferSuccessfulStringForDeviceType(deviceType), DevConfWizResources.TITLE_DEVICE_TRANSFER, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else if (result == enDevConfWizResult.WirelessOutOfRange)
                        {
                            // Keeps the dialog open on the last page with RetVal unchanged, so the
                            // user can press Finish again.
                            return;
                        }
                        else if (result != enDevConfWizResult.Cancelled)
                        {
                            // Any result other than Success, WirelessOutOfRange or Cancelled is
                            // stored and reported as a failure; Cancelled falls through to close
                            // silently.
                            RetVal = result;
                            MessageBox.Show(GetTransferFailedStringForDeviceType(deviceType), DevConfWizResources.ERROR_OCCURED, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                        RetVal = enDevConfWizResult.Error;
                        string additionalInformation = ex.Message;

                        System.Runtime.InteropServices.COMException comException = ex as System.Runtime.InteropServices.COMException;
                        // For a COMException carrying this HRESULT, the raw exception message is
                        // replaced with a device-specific invalid-ID text appended to the failure
                        // message.
                        if (comException != null && comException.ErrorCode == unchecked((int)0x80040010))//DPTFP error for invalid device Id
                        {
                            additionalInformation = GetInvalidDeviceIdStringForDeviceType(deviceType);
                        }

                        MessageBox.Show(GetTransferFailedWithReasonStringForDeviceType(deviceType) + Environment.NewLine + additionalInformation, DevConfWizResources.ERROR_OCCURED, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // Reached after success, failure, Cancelled or an exception; only the
                    // out-of-range case skips closing.
                    this.Close();
                    return;
                }

                Title = wizardControl.ShowNextPage();

                // A mandatory selection page keeps Next disabled until a radio choice re-enables
                // it.
                btnNext.Enabled = !wizardControl.IsMandatorySelectionPage;
            }
            else
            {
                return;
            }

            // Runs after Back or a non-final Next; the Next button reads Finish once the last page
            // is shown.
            btnBack.Enabled = !wizardControl.IsFirstPage;
            btnNext.Text = wizardControl.IsLastPage ? DevConfWizResources.NEXT_BUTTON_TEXT_FINISH : DevConfWizResources.NEXT_BUTTON_TEXT_NEXT;
        }

        /// <summary>
        /// This and the next three helpers share one mapping: SpeechMike and wireless share texts,
        /// SpeechOne has its own, and FootControl plus any unlisted type fall to the foot control
        /// texts.
        /// </summary>
        private string GetTransferSuccessfulStringForDeviceType(SpeechMikeDeviceType deviceType)
        {
            Trace.LogEnter("FrmDialogWizard", "GetTransferSuccessfulStringForDeviceType");
            switch (deviceType)
            {
                case SpeechMikeDeviceType.SpeechMike:
                case SpeechMikeDeviceType.SpeechMikeWireless:
                    return DevConfWizResources.MESSAGE_TEXT_TRANSFER_SUCCESSFUL_SPEECHMIKE;

                case SpeechMikeDeviceType.SpeechOne:
                    return DevConfWizResources.MESSAGE_TEXT_TRANSFER_SUCCESSFUL_SPEECHONE;

                case SpeechMikeDeviceType.FootControl:
                default:
                    return DevConfWizResources.MESSAGE_TEXT_TRANSFER_SUCCESSFUL_FOOTCONTROL;
            }
        }

        private string GetTransferFailedStringForDeviceType(SpeechMikeDeviceType deviceType)
        {
            Trace.LogEnter("FrmDialogWizard", "GetTransferFailedStringForDeviceType");
            switch (deviceType)
            {
                case SpeechMikeDeviceType.SpeechMike:
                case SpeechMikeDeviceType.SpeechMikeWireless:
                    return DevConfWizResources.MESSAGE_TEXT_TRANSFER_FAILED_SPEECHMIKE;

                case SpeechMikeDeviceType.SpeechOne:
                    return DevConfWizResources.MESSAGE_TEXT_TRANSFER_FAILED_SPEECHONE;

                case SpeechMikeDeviceType.FootControl:
                default:
                    return DevConfWizResources.MESSAGE_TEXT_TRANSFER_FAILED_FOOTCONTROL;
            }
        }

        private string GetTransferFailedWithReasonStringForDeviceType(SpeechMikeDeviceType deviceType)
        {
            Trace.LogEnter("FrmDialogWizard", "GetTransferFailedWithReasonStringForDeviceType");
            switch (deviceType)
            {
                case SpeechMikeDeviceType.SpeechMike:
                case SpeechMikeDeviceType.SpeechMikeWireless:
                    return DevConfWizResources.MESSAGE_TEXT_TRANSFER_FAILED_SPEECHMIKE_WITH_REASON;

                case SpeechMikeDeviceType.SpeechOne:
                    return DevConfWizResources.MESSAGE_TEXT_TRANSFER_FAILED_SPEECHONE_WITH_REASON;

                case SpeechMikeDeviceType.FootControl:
                default:
                    return DevConfWizResources.MESSAGE_TEXT_TRANSFER_FAILED_FOOTCONTROL_WITH_REASON;
            }
        }

        private string GetInvalidDeviceIdStringForDeviceType(SpeechMikeDeviceType deviceType)
        {
            Trace.LogEnter("FrmDialogWizard", "GetInvalidDeviceIdStringForDeviceType");
            switch (deviceType)
            {
                case SpeechMikeDeviceType.SpeechMike:
                case SpeechMikeDeviceType.SpeechMikeWireless:
                    return DevConfWizResources.MESSAGE_TEXT_INVALID_DEVICE_ID_SPEECHMIKE;

                case SpeechMikeDeviceType.SpeechOne:
                    return DevConfWizResources.MESSAGE_TEXT_INVALID_DEVICE_ID_SPEECHONE;

                case SpeechMikeDeviceType.FootControl:
                default:
                    return DevConfWizResources.MESSAGE_TEXT_INVALID_DEVICE_ID_FOOTCONTROL;
            }
        }
        #endregion

        private void DialogWizard_Load(object sender, EventArgs e)
        {
            // If the wizard cannot load, the form closes as Cancelled before any styling or title
            // is applied.
            if (!wizardControl.LoadWizard())
            {
                RetVal = enDevConfWizResult.Cancelled;
                this.Close();
                return;
            }

            // Overrides the default Label properties
            this.lbTitle.Appearance.BackColor = StyleConstants.DefaultWindowBackgroundColor;
            this.lbTitle.Appearance.ForeColor = StyleConstants.DefaultForeColor;
            this.lbTitle.Appearance.TextVAlign = VAlign.Middle;
            this.lbTitle.Font = new System.Drawing.Font(new System.Drawing.FontFamily("Calibri"), 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbTitle.Appearance.ImageBackground = null;
			
            // Moves the panel up 20 pixels and grows it by 20, so its bottom edge stays put.
            this.panWizardControl.Top -= 20;
            this.panWizardControl.Height += 20;

            // Shows the first page's title; the buttons keep their designer state until the first
            // navigation.
            Title = wizardControl.FirstPage;

			// Takes the same path as a Next click, including the Finish upload if the first page
			// is already the last one.
			if (_openedFromNewUserWizard)
				changeActiveTab(btnNext, EventArgs.Empty);
        }

        #region Wizard control handlers
        private void radioBtnCheckedChanged(object sender, EventArgs e)
        {
            this.btnNext.Enabled = true;
        }

        private bool wizardControl_GetHandsFreeMode()
        {
            // Returns false when no one subscribes to the form's event.
            return (GetHandsFreeMode != null) && GetHandsFreeMode();
        }
        
        private bool wizardControl_SetHandsFreeMode(bool bHandsFreeMode)
        {
            // Returns false when no one subscribes, so the wizard sees a failed set.
            return (SetHandsFreeMode != null) && SetHandsFreeMode(bHandsFreeMode);
        }

        public event VoidDelegate ReInitializeAudioControl;
        /// <summary>
        /// Does nothing when no one subscribes.
        /// </summary>
        private void wizardControl_ReInitializeAudioControl()
        {
            if (ReInitializeAudioControl != null)
            {
                ReInitializeAudioControl();
            }
        }
        #endregion

        #region Windows Form Designer generated code
        private UltraButton btnBack;
        private UltraButton btnNext;
        private UltraButton btnCancel;
        private UltraLabel lbTitle;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Hosts the chosen wizard control in its ClientArea, filling it by docking.
        /// </summary>
        private UltraPanel panWizardControl;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer container is disposed only on an explicit dispose, not from the
                // finalizer path.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDialogWizard));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.lbTitle = new Infragistics.Win.Misc.UltraLabel();
            this.btnBack = new Infragistics.Win.Misc.UltraButton();
            this.btnNext = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.panWizardControl = new Infragistics.Win.Misc.UltraPanel();
            this.panWizardControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            resources.ApplyResources(this.lbTitle, "lbTitle");
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.ForeColorDisabled = System.Drawing.Color.White;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.lbTitle.Appearance = appearance1;
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Name = "lbTitle";
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.Click += new System.EventHandler(this.changeActiveTab);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.changeActiveTab);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panWizardControl
            // 
            resources.ApplyResources(this.panWizardControl, "panWizardControl");
            this.panWizardControl.Name = "panWizardControl";
            // 
            // FrmDialogWizard
            // 
            this.AcceptButton = this.btnNext;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panWizardControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmDialogWizard";
            this.Load += new System.EventHandler(this.DialogWizard_Load);
            this.panWizardControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
