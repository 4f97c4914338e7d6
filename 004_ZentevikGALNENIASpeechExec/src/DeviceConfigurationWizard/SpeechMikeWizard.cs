/*
 * Detects one connected dictation device, matches its LFH number against the name table and
 * per-family lists filled in the constructor, and uses that match to decide which wizard pages and
 * controls apply. LoadWizard is the entry point. It reads device info through GetDeviceInfo,
 * adapts strings for the SpeechOne family, copies the device's current configuration and button
 * events into the controls, and then removes pages and hides or moves controls.
 * UploadDeviceSettings re-checks the device and writes the control states back in a fixed order.
 * m_iCurrLFHNumber, m_iDeviceID and the barcode and wireless flags are shared by nearly every
 * member, so GetDeviceInfo must succeed before any getter or upload runs.
 */
namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Zentevik.GALNENIA.SpeechExec.Internal;
    using Zentevik.GALNENIA.SpeechExec.Core;
    using Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard.Properties;
    using Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard.Resources;
    using System.IO;
    using Zentevik.GALNENIA.SpeechExec.AudioManager;
    using Zentevik.GALNENIA.SpeechExec.Common.Utility;
    using Zentevik.GALNENIA.SpeechExec.UICommon.Resources;
    using System.Reflection;
    using AudioManager.Enums;
    using AudioManager.ExtensionMethods;
    using DomainCombo = Zentevik.GALNENIA.SpeechExec.UICommon.Controls.DomainCombo;

    /// <summary>
    /// Lets user setup a SpeechMike device
    /// </summary>
    public partial class SpeechMikeWizard : DevConfWizardControlBase, IWizardControl
    {
        #region Constructor
        /// <summary>
        /// Creates the wizard and prepares the device tables and combo boxes
        /// </summary>
        public SpeechMikeWizard()
        {
            m_ClassNameForLogging = "SpeechMikeWizard";
            LEn("ctor");

            // The designer controls must exist before the height tweak, the check watches and the
            // combo filling below, because all of them touch those controls.
            InitializeComponent();

            // The trackbar gets a fixed base height here, and the last step of the constructor
            // scales it by the DPI factor.
            tbTrackballSpeed.Height = 20;

            // These tables are filled once per instance. Every Is...Device property and
            // GetDeviceInfo only look up m_iCurrLFHNumber in them, so they must be complete before
            // LoadWizard runs.
            InitDeviceNames();
            InitBarcodeDeviceLFHs();
            InitSpeechAirDeviceLFHs();
            InitSpeechMike3DeviceLFHs();
            InitSpeechMikePremiumDeviceLFHs();
            InitSpeechMikePremium2DeviceLFHs();
            InitSpeechMikePremiumAirDeviceLFHs();
            InitSpeechOneDeviceLFHs();

            // Each check watch ties a checkbox to dependent controls. Clearing chEnableTrackball
            // affects chEnableTrackballVolume and gbTrackballSpeed, and chkEnableVoicePrompt
            // controls the language combo. The helper is disposed in Dispose.
            _controlAccessHelper = new UICommon.UIHelper.ControlAccessHelper();
            _controlAccessHelper.AddCheckWatch((Control)chEnableTrackball, new Control[] { chEnableTrackballVolume, gbTrackballSpeed });
            _controlAccessHelper.AddCheckWatch((Control)chkEnableVoicePrompt, (Control)cmbVoicePromptLanguage);

            // Both combos are filled from resources before the defaults are applied, so the
            // default values of 240 and 120 are set on combos that already hold their items.
            InitializeDomainCombos();

            // The selected index reached here is stored as the "original" index.
            // UploadWirelessSettings compares against it later to tell whether the user changed
            // the selection. GetWirelessSettings overwrites it with the device's values.
            SetDomainComboDiscreetValue(this.cmbSleepModeMinutes, DEFAULT_SLEEP_MODE_PERIOD, ref m_originalSleepModeComboIndex);
            SetDomainComboDiscreetValue(this.cmbPowerOffMinutes, DEFAULT_POWER_OFF_PERIOD, ref m_originalPowerOffModeComboIndex);

            // As a worked case, a scale factor of 1.5 turns the base height of 20 into (int)(20 *
            // 1.5) = 30. The cast truncates, so a factor of 1.25 gives exactly 25 and 1.3 gives
            // 26.
            float scaleFactor = DpiHelper.GetScaleFactor(true);
            tbTrackballSpeed.Height = (int)(tbTrackballSpeed.Height * scaleFactor);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Initializes the combo boxes that inform the user how long after the actions change to sleep/"soft off"
        /// Then the instrument goes to sleep mode
        /// </summary>
        private void InitializeDomainCombos()
        {
            // Builds the items of the sleep and power-off combos from two XML resources. Each row
            // becomes a DomainComboItemIntValue that pairs the row's integer C_ItemValue with a
            // text made from its optional number text and a localized unit word. The two loops are
            // identical except for their source resource and target combo.
            LEn("InitializeDomainCombos");

            // The resource string is parsed as XML into the typed DSDomainCombo data set. Only its
            // T_DomainCombo table is read afterwards.
            StringReader stringReader = new StringReader(Properties.Resources.SleepModeValues);

            DomainCombo.DSDomainCombo dsDomainCombo = new DomainCombo.DSDomainCombo();
            dsDomainCombo.ReadXml(stringReader);

            DomainCombo.DomainComboItemIntValue dciIntValue;
            string displayedValue = "";

            foreach (DomainCombo.DSDomainCombo.T_DomainComboRow dataRow in dsDomainCombo.T_DomainCombo)
            {
                // Null rows are skipped, so they add no item and do not shift the order of the
                // items that follow.
                if (dataRow != null)
                {
                    displayedValue = "";
                    // A DBNull or empty text leaves displayedValue empty, so the item shows only
                    // the unit word, as for a "never" row. A text such as "5" becomes "5 " so the
                    // unit follows after a space.
                    if (dataRow.C_ItemTextValue != System.DBNull.Value)
                    {
                        displayedValue = dataRow.C_ItemTextValue as string;
                        if (!string.IsNullOrEmpty(displayedValue))
                        {
                            displayedValue += " ";
                        }
                    }
                    // The integer column is cast to DomainComboItemPostfixType. A value that
                    // matches none of the cases adds no unit, and the item shows only the bare
                    // number text.
                    switch((DomainCombo.DomainComboItemPostfixType)dataRow.C_ItemTextType)
                    {
                        case DomainCombo.DomainComboItemPostfixType.Never:
                            displayedValue += UICommonStrings.TEXT_NEVER;
                            break;
                        case DomainCombo.DomainComboItemPostfixType.Second:
                            displayedValue += UICommonStrings.TEXT_SECOND;
                            break;
                        case DomainCombo.DomainComboItemPostfixType.Seconds:
                            displayedValue += UICommonStrings.TEXT_SECONDS;
                            break;
                        case DomainCombo.DomainComboItemPostfixType.Minute:
                            displayedValue += UICommonStrings.TEXT_MINUTE;
                            break;
                        case DomainCombo.DomainComboItemPostfixType.Minutes:
                            displayedValue += UICommonStrings.TEXT_MINUTES;
                            break;
                        case DomainCombo.DomainComboItemPostfixType.Hour:
                            displayedValue += UICommonStrings.TEXT_HOUR;
                            break;
                        case DomainCombo.DomainComboItemPostfixType.Hours:
                            displayedValue += UICommonStrings.TEXT_HOURS;
                            break;
                    }

                    // Item order in the combo follows row order in the resource. That order fixes
                    // the SelectedIndex values that SetDomainComboDiscreetValue records and that
                    // UploadWirelessSettings compares.
                    dciIntValue = new DomainCombo.DomainComboItemIntValue(dataRow.C_ItemValue, displayedValue);
                    this.cmbSleepModeMinutes.Items.Add(dciIntValue);
                }
            }

            // The same procedure is repeated for the power-off values. The new reader replaces the
            // first one, and a second data set keeps the two row sets apart.
            stringReader = new StringReader(Properties.Resources.PowerOffModeValues);
            DomainCombo.DSDomainCombo dsPowerOffCombo = new DomainCombo.DSDomainCombo();
            dsPowerOffCombo.ReadXml(stringReader);

            foreach (DomainCombo.DSDomainCombo.T_DomainComboRow dataRow in dsPowerOffCombo.T_DomainCombo)
            {
                if (dataRow != null)
                {
                    displayedValue = "";
                    if (dataRow.C_ItemTextValue != System.DBNull.Value)
                    {
                        displayedValue = dataRow.C_ItemTextValue as string;
                        if (!string.IsNullOrEmpty(displayedValue))
                        {
                            displayedValue += " ";
                        }
                    }
                    switch ((DomainCombo.DomainComboItemPostfixType)dataRow.C_ItemTextType)
                    {
                        case DomainCombo.DomainComboItemPostfixType.Never:
                            displayedValue += UICommonStrings.TEXT_NEVER;
                            break;
                        case DomainCombo.DomainComboItemPostfixType.Second:
                            displayedValue += UICommonStrings.TEXT_SECOND;
                            break;
                        case DomainCombo.DomainComboItemPostfixType.Seconds:
                            displayedValue += UICommonStrings.TEXT_SECONDS;
                            break;
                        case DomainCombo.DomainComboItemPostfixType.Minute:
                            displayedValue += UICommonStrings.TEXT_MINUTE;
                            break;
                        case DomainCombo.DomainComboItemPostfixType.Minutes:
                            displayedValue += UICommonStrings.TEXT_MINUTES;
                            break;
                        case DomainCombo.DomainComboItemPostfixType.Hour:
                            displayedValue += UICommonStrings.TEXT_HOUR;
                            break;
                        case DomainCombo.DomainComboItemPostfixType.Hours:
                            displayedValue += UICommonStrings.TEXT_HOURS;
                            break;
                    }

                    dciIntValue = new DomainCombo.DomainComboItemIntValue(dataRow.C_ItemValue, displayedValue);
                    this.cmbPowerOffMinutes.Items.Add(dciIntValue);
                }
            }
        }

        /// <summary>
        /// Gets whether its the last page
        /// </summary>
        public bool IsLastPage
        {
            get 
			{
                LEn("IsLastPage.get");
				// m_iCurrTabIndex is kept in step by ShowNextPage and ShowPreviousPage. Counting
				// is done on the tabs that remain after SetTabs, so with both optional pages
				// removed there are 4 tabs and index 3 is the last page.
				return m_iCurrTabIndex >= this.tcWizardPages.Tabs.Count - 1; 
			}
        }

        /// <summary>
        /// Gets whether the current page requires a mandatory selection
        /// </summary>
        public bool IsMandatorySelectionPage
        {
            get { //Method Entrance message
                LEn("IsMandatorySelectionPage.get");
                // No page of this wizard blocks navigation for a missing choice.
                return false; }
        }


        /// <summary>
        /// Returns the first page title
        /// </summary>
        public string FirstPage
        {
            get 
			{ 
				LEn("FirstPage.get"); 
                // The SpeechOne family gets a fixed resource header. Other devices get the first
                // tab's text, which LoadWizard has replaced with the device name from
                // m_htSpeechMikeDevices.
                if (!IsSpeechOneDevice)
                {
                    return tcWizardPages.Tabs[0].Text;
                }
                else
                {
                    return DevConfWizResources.SPEECHONE_WIZARD_PAGE_ONE_HEADER;
                }
			}
       } //End of FirstPage

       protected override Infragistics.Win.UltraWinTabControl.UltraTabControl TabCtrl 
        {
            // Lets the base class drive page handling on this wizard's own tab control.
            get { LEn("TabCtrl.get"); return tcWizardPages; }
        }
        /// <summary>
        /// Gets whether the connected device is any wireless one - Air, Speechmike Premium Air or SpeechOne.
        /// </summary>
        public bool IsAnyAirDevice
        {
            get 
			{ 
				LEn("IsAirDevice.get");
				// The value is set by GetDeviceInfo from the SpeechAir, Premium Air and SpeechOne
				// lists, and it stays false until a device has been found.
				return m_bCurrDeviceWireless; 
			}
        } //End of IsAnyAirDevice

       /// <summary>
       /// Gets whether the connected device is a SpeechMike Air
       /// </summary>
       public bool IsSpeechMikeAirDevice
       {
           get
           {
               // This covers only the three LFH numbers in m_arrSpeechAirDeviceLFHs, so Premium
               // Air devices answer false here even though IsAnyAirDevice is true for them.
               return m_arrSpeechAirDeviceLFHs.Contains(m_iCurrLFHNumber);
           }
       }

       /// <summary>
       /// Gets whether the connected device is a the SpeechMike 3
       /// </summary>
       public bool IsSpeechMike3Device
       {
           get
           {
               LEn("IsSpeechMike3Device.get");

               return m_arrSpeechMike3DeviceLFHs.Contains(m_iCurrLFHNumber);
           }
       }

       /// <summary>
       /// Gets whether the connected device is a the SpeechMike Premium
       /// </summary>
       public bool IsSpeechMikePremiumDevice
       {
           get
           {
               LEn("IsSpeechMikePremiumDevice.get");

               // This property also returns true for Premium Touch and Premium Air numbers. Every
               // check of IsSpeechMikePremiumDevice in this class therefore treats those two
               // families as Premium as well.
               return m_arrSpeechMikePremiumDeviceLFHs.Contains(m_iCurrLFHNumber) || IsSpeechMikePremium2Device || IsSpeechMikePremiumAirDevice;
           }
       }

        /// <summary>
        /// Gets whether the connected device is a SpeechMike Premium Touch
        /// </summary>
        public bool IsSpeechMikePremium2Device
        {
            get
            {
                LEn("IsSpeechMikePremium2Device.get");

                return m_arrSpeechMikePremium2DeviceLFHs.Contains(m_iCurrLFHNumber);
            }
        }

       /// <summary>
        /// Gets whether the connected device is a SpeechMike Premium Air
        /// </summary>
        public bool IsSpeechMikePremiumAirDevice
        {
            get
            {
                LEn("IsSpeechMikePremiumAirDevice.get");

                return m_arrSpeechMikePremiumAirDeviceLFHs.Contains(m_iCurrLFHNumber);
            }
        }

        /// <summary>
        /// Gets whether the connected device is a SpeechOne Device
        /// </summary>
        public bool IsSpeechOneDevice
        {
            get
            {
                LEn("IsSpeechOneDevice.get");

                // With the current table this is true only for LFH 6001. When no device has been
                // found, m_iCurrLFHNumber is -1 and the property is false.
                return m_arrSpeechOneDeviceLFHs.Contains(m_iCurrLFHNumber);
            }
        }

        /// <summary>
        /// Gets whether the given lfh number belongs to a SpeechOne Device
        /// </summary>
        public bool IsSpeechOneDeviceLFH(int lfhNumber)
        {
            LEn("IsSpeechOneDevice.get");

            // The check tests a caller-supplied number rather than the connected device, so it can
            // be used before any device has been read.
            return m_arrSpeechOneDeviceLFHs.Contains(lfhNumber);
        }

        /// <summary>
        /// Returns the lfh number of the device that is currently connected to the PC
        /// </summary>
        public int ConnectedDeviceLFHNumber
        {
            // The value stays -1 until GetDeviceInfo finds a device whose number is in the name
            // table.
            get { LEn("ConnectedDeviceLFHNumber.get"); return m_iCurrLFHNumber; }
        } //End of ConnectedDeviceLFHNumber

        /// <summary>
        /// Returns the device info of the SpeechMike that is currently connected to the PC
        /// </summary>
        public SpeechMikeDeviceInfo ConnectedDeviceInfo
        {
            // The value is null until GetDeviceInfo succeeds. It holds the info object as it was
            // at detection time, which is why remote-control status is re-read by id elsewhere.
            get { LEn("ConnectedDeviceInfo.get"); return m_connectedDeviceInfo; }
        } //End of ConnectedDeviceInfo

        /// <summary>
        /// Loads the wizard
        /// </summary>
        public bool LoadWizard()
        { 
			LEn("LoadWizard"); 
			try
			{
				// GetDeviceInfoShowErrors comes from the base class and fills the device fields
				// through the GetDeviceInfo override. Any result other than Success stops loading
				// before a control is touched.
				enDevConfWizResult devConfWizResult = this.GetDeviceInfoShowErrors();

				if (devConfWizResult != enDevConfWizResult.Success) return false;

				// The name table always has an entry for m_iCurrLFHNumber at this point, because
				// GetDeviceInfo only accepts numbers contained in it.
				tcWizardPages.Tabs[0].Text = (string)m_htSpeechMikeDevices[m_iCurrLFHNumber];

                // The SpeechOne preparation has to run before GetDeviceSettings. That read sets
                // cmbVoicePromptLanguage.SelectedIndex, which needs the language items in place
                // first.
                if (IsSpeechOneDevice)
                {
                    ChangeUIStringsToSpeechOne();
                    PopulateVoicePromptLanguages();
                    UpdateSpeechOneRemoteControlConnectionDependedUIElements(m_connectedDeviceInfo.RemoteControlStatus == SpeechMikeRemoteControlStatus.Connected);
                    // The handler is attached here and not detached in this class, so status
                    // changes keep arriving for the life of the control.
                    SpeechMikeManager.I.RemoteControlStatusChanged += I_RemoteControlStatusChanged;
                }

                // Reading settings comes before SetTabs and SetControlsVisibility. Some readers
                // check radio buttons or combos on pages that SetTabs may then remove.
                devConfWizResult = GetDeviceSettings();

                if (devConfWizResult != enDevConfWizResult.Success) return false;

                // The order matters: SetTabs must run after the barcode and wireless flags are
                // known, and SetControlsVisibility after any SpeechOne string changes.
                SetTabs();
                SetControlsVisibility();

                return true;
            }
            catch (Exception ex)
            { 
				// Any exception during loading is logged and shown in an error box, and false is
				// returned just as for a failed device check.
				LErr("LoadWizard", ex); 
				MsgBoxErrOk(ex.Message); 
				return false;
			}
        }

        private void PopulateVoicePromptLanguages()
        {
            // Fill dictionary
            m_supportedVoicePromptLanguages = new Dictionary<SpeechMikeVoicePromptLanguage, string>();
            // One entry is added for each value of the enum, keyed by the value, with its
            // localized name from the GetLocalizedName extension.
            foreach (SpeechMikeVoicePromptLanguage speechMikeVoicePromptLanguageValue in (SpeechMikeVoicePromptLanguage[])Enum.GetValues(typeof(SpeechMikeVoicePromptLanguage)))
            {
                m_supportedVoicePromptLanguages.Add(speechMikeVoicePromptLanguageValue, speechMikeVoicePromptLanguageValue.GetLocalizedName());
            }

            // Fill combobox
            foreach (var voicePrompLanguage in m_supportedVoicePromptLanguages.Values)
            {
                // The combo receives only the names, not the enum values. UploadWirelessSettings
                // casts SelectedIndex back to the enum, so this item order must match the enum's
                // numeric values starting at 0.
                cmbVoicePromptLanguage.Items.Add(voicePrompLanguage);
            }
        }

        /// <summary>
        /// Changes all strings to the names of SpeechOne to correctly display in in the wizard
        /// </summary>
        private void ChangeUIStringsToSpeechOne()
        {
            // Page Welcome
            lbWelcomeTitle.Text = DevConfWizResources.TITLE_SPEECHONE_WELCOME;
            // These assignments override the resource texts that InitializeComponent applied, and
            // they run only for SpeechOne devices, from LoadWizard.
            lbWelcome.Text = DevConfWizResources.MESSAGE_SPEECHONE_WELCOME;
            // Page ScrollWheelTrackball
            gbScrollWithFKeys.Text = DevConfWizResources.TEXT_SPEECHONE_GBSCROLLWITHFKEYS;
            chScrollWithFKeys.Text = DevConfWizResources.TEXT_SPEECHONE_CHSCROLLWITHFKEYS;
            // Page Mouse/Device
            gbBottomButton.Text = DevConfWizResources.TEXT_SPEECHONE_GBBOTTOMBUTTON;
            lblMotionControlExplanation.Text = DevConfWizResources.MESSAGE_SPEECHONE_MOTIONCONTROLEXPLANATION;
            // Page Complete
            lbComplete.Text = DevConfWizResources.TEXT_SPEECHONE_LBCOMPLETE;
        }

        private void I_RemoteControlStatusChanged(int deviceID, SpeechMikeRemoteControlStatus remoteControlStatus)
        {
            // Events for other devices are ignored. The update runs only while the welcome page is
            // showing, and ShowPreviousPage refreshes the state when the user comes back to it.
            if (m_connectedDeviceInfo.InstanceID == deviceID && IsFirstPage)
            {
                // The status is re-read by instance id instead of taken from the event argument,
                // so the UI reflects the manager's current view of the device.
                var deviveInfo =  SpeechMikeManager.I.GetDeviceInfoFromId(m_connectedDeviceInfo.InstanceID);
                UpdateSpeechOneRemoteControlConnectionDependedUIElements(deviveInfo.RemoteControlStatus == SpeechMikeRemoteControlStatus.Connected);
            }
        }

        private void UpdateSpeechOneRemoteControlConnectionDependedUIElements(bool isSpeechOneRemoteControlConnected)
        {
            // When called from a thread other than the one that owns the control, the call
            // re-enters itself through Invoke on the UI thread and returns. Every property write
            // below therefore happens on that thread.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => UpdateSpeechOneRemoteControlConnectionDependedUIElements(isSpeechOneRemoteControlConnected)));
                return;
            }

            // The warning label shows only while the remote control is absent, and the option
            // groups that depend on it are disabled at the same time.
            lbSpeechOneRemoteControlWarning.Visible = !isSpeechOneRemoteControlConnected;
            gbScrollWithFKeys.Enabled = isSpeechOneRemoteControlConnected;
            gbTrackball.Enabled = isSpeechOneRemoteControlConnected;
            // The trackball speed group needs both conditions: with the remote connected but the
            // trackball unchecked, it stays disabled, as the check watch would otherwise leave it.
            gbTrackballSpeed.Enabled = chEnableTrackball.Checked & isSpeechOneRemoteControlConnected;
            gbMouse.Enabled = isSpeechOneRemoteControlConnected;
            gbBottomButton.Enabled = isSpeechOneRemoteControlConnected;
            gbDragLock.Enabled = isSpeechOneRemoteControlConnected;
        }

        /// <summary>
        /// Uploads the device settings
        /// </summary>
        public enDevConfWizResult UploadDeviceSettings()
        {
            LEn("UploadDeviceSettings");
            // Device presence is checked again before writing, since the device may have been
            // unplugged or moved out of range while the pages were open.
            enDevConfWizResult devConfWizResult = this.GetDeviceInfoShowErrors();

            switch (devConfWizResult)
            {
                // An out-of-range wireless device is reported as such so that the caller can tell
                // it apart from a plain cancel.
                case enDevConfWizResult.WirelessOutOfRange:
                    return enDevConfWizResult.WirelessOutOfRange;

                // The upload order is configuration, mouse buttons, bottom button, wireless
                // settings, then drag lock for SpeechMike3 and Premium devices. The first step
                // that fails returns Error, and the steps after it are not run.
                case enDevConfWizResult.Success:

                    if (UploadDeviceConfigurationSettings() != enDevConfWizResult.Success)
                    {
                        return enDevConfWizResult.Error;
                    }

                    // Button events are neither read nor written under Terminal Services. This
                    // matches GetDeviceSettings and the disabled mouse groups in
                    // SetControlsVisibility.
                    if (!ObjectFactory.GetInstance<global::SpeechExec.Core.WinAPI.WinApiFunctionality>(true).IsRunningInTerminalServices)
                    {
                        if (UploadMouseButtonSettings() != enDevConfWizResult.Success)
                        {
                            return enDevConfWizResult.Error;
                        }

                        if (UploadBottomButtonSettings() != enDevConfWizResult.Success)
                        {
                            return enDevConfWizResult.Error;
                        }
                    }

                    // Short-circuit evaluation means UploadWirelessSettings runs only for devices
                    // flagged as wireless.
                    if (m_bCurrDeviceWireless && UploadWirelessSettings() != enDevConfWizResult.Success)
                    {
                        return enDevConfWizResult.Error;
                    }
                    

                    // Premium Touch and Premium Air also enter this branch, through
                    // IsSpeechMikePremiumDevice, and their drag-lock value is uploaded here once
                    // more.
                    if (IsSpeechMike3Device || IsSpeechMikePremiumDevice)
                    {
                        if (UploadSpeechMike3Settings() != enDevConfWizResult.Success)
                        {
                            return enDevConfWizResult.Error;
                        }
                    }
                    // Nothing to update for SpeechOne
                    
                    return enDevConfWizResult.Success;
            }

            // NoDeviceConnected, TooManyDevicesConnected, UnknownLFHNumber and any other result
            // apart from the two cases above all end up as Cancelled.
            return enDevConfWizResult.Cancelled;
        }

        /// <summary>
        /// Gets the device info
        /// </summary>
        public override enDevConfWizResult GetDeviceInfo()
        {
            LEn("GetDeviceInfo"); 
			// Exactly one device of any type must be attached. For example, a wired and a wireless
			// device together give 2, and the result is TooManyDevicesConnected.
			int iNumOfDevices = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.All);

			if (iNumOfDevices == 0) // No device connected
            {
                return enDevConfWizResult.NoDeviceConnected;
            }
            else if (iNumOfDevices > 1) // More than one device connected
            {
                return enDevConfWizResult.TooManyDevicesConnected;
            }

            // The loop bound is the wireless count plus the wired count, not the total above. The
            // scan covers indices 0 up to one below that sum.
            int iNumOfWirelessDevices = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.Wireless);
            int iNumOfWiredDevices = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.Wired);

            int iNumOfAllDevices = iNumOfWirelessDevices + iNumOfWiredDevices;

            SpeechMikeDeviceInfo DeviceInfo = null;
            
            // Indices from 0 to one below the wireless plus wired count are queried. The first device
            // whose LFH number is in the name table becomes the current device and ends the
            // search. If none is found, the result is UnknownLFHNumber.
            for (int i = 0; i < iNumOfAllDevices; i++)
            {
                // As a worked case, one wired device with LFH 3210 yields info at index 0. 3210 is
                // in the name table and in the SpeechMike3 list, not in the barcode or wireless
                // lists, and if IsOutOfRange(0) is false the result is Success.
                DeviceInfo = SpeechMikeManager.I.GetDeviceInfo(i);
                
                // A device whose LFH number is not in m_htSpeechMikeDevices is skipped, and if no
                // device matches, the method falls through to UnknownLFHNumber.
                if ((DeviceInfo != null) && m_htSpeechMikeDevices.Contains(DeviceInfo.LFHNumber))
                {
                    m_iCurrLFHNumber = DeviceInfo.LFHNumber;
                    m_iDeviceID = DeviceInfo.InstanceID;

                    string firmwareVersion = DeviceInfo.FirmwareVersion;

                    // TryParse writes 0 to the field whenever parsing fails, for example on
                    // "2.10", so m_iFirmwareVersion is 0 for any non-integer version string.
                    m_iFirmwareVersion = 0;

                    int.TryParse(firmwareVersion, out m_iFirmwareVersion);

                    m_connectedDeviceInfo = DeviceInfo;

                    // A barcode model can also be a member of another family. 3300 is in both the
                    // barcode and SpeechMike3 lists, so a device can have barcode settings
                    // together with SpeechMike3 behaviour.
                    m_CurrDeviceBarcoded = m_arrBarcodeDeviceLFHs.Contains(m_iCurrLFHNumber);

                    // Three lists feed the wireless flag, so Air, Premium Air and SpeechOne
                    // devices all receive the wireless upload and keep the air connection page.
                    m_bCurrDeviceWireless = m_arrSpeechAirDeviceLFHs.Contains(m_iCurrLFHNumber) 
                        || m_arrSpeechMikePremiumAirDeviceLFHs.Contains(m_iCurrLFHNumber) 
                        || m_arrSpeechOneDeviceLFHs.Contains(m_iCurrLFHNumber);

                    // All fields are already set when an out-of-range result is returned, so the
                    // error message can still tell SpeechOne devices apart.
                    if (SpeechMikeManager.I.IsOutOfRange(i))
                    {
                        return enDevConfWizResult.WirelessOutOfRange;
                    }
                    else
                    {
                        return enDevConfWizResult.Success;
                    }
                }
            }

            // This result is also returned when the sum of wireless and wired devices is 0 while
            // the overall count was 1.
            return enDevConfWizResult.UnknownLFHNumber;
        } //End of GetDeviceInfo

        /// <summary>
        /// Gets the error message to be shown in MsgBoxErrRetryCancel when no device
        /// is connected
        /// </summary>
        protected override string GetNoDeviceConnectedErrorMessage()
        {
            LEn("GetNoDeviceConnectedErrorMessage");
            return DevConfWizResources.ERR_MESSAGE_TEXT_NO_DEVICE_NO_RETRY;
        } //End of GetNoDeviceConnectedErrorMessage

        /// <summary>
        /// Gets the error message to be shown in MsgBoxErrRetryCancel when a wireless device
        /// is out of range
        /// </summary>
        protected override string GetWirelessDeviceOutOfRangeErrorMessage()
        {
            LEn("GetWirelessDeviceOutOfRangeErrorMessage");
            // SpeechOne devices get their own out-of-range text. Every other wireless family
            // shares the generic message.
            if (IsSpeechOneDevice)
            {
                return DevConfWizResources.MESSAGE_TEXT_SPEECHONE_DEVICE_OOR;
            }
            return DevConfWizResources.MESSAGE_TEXT_WIRELESS_DEVICE_OOR;
        } //End of GetWirelessDeviceOutOfRangeErrorMessage
        #endregion

        #region IWizardControl Members

        /// <summary>
        /// Goes to the next page
        /// </summary>
        public string ShowNextPage()
        { 
			LEn("ShowNextPage"); 
			// On the last page the index is not moved and the active tab's text is returned
			// unchanged.
			if (IsLastPage) 
				return this.tcWizardPages.ActiveTab.Text; 
			else 
			{ 
				// The index is incremented before it is used, so from index 0 the tab at index 1
				// is selected and the counter stays in step with the selected tab.
				this.tcWizardPages.SelectedTab = this.tcWizardPages.Tabs[++this.m_iCurrTabIndex]; 
				return GetPageTitle(); 
			} 
        } //End of ShowNextPage

        /// <summary>
        /// Goes to the previous page
        /// </summary>
        public string ShowPreviousPage()
        { 
			LEn("ShowPreviousPage"); 
			// Like ShowNextPage, this makes no change at the first page and returns the active
			// tab's text.
			if (IsFirstPage) 
				return this.tcWizardPages.ActiveTab.Text; 
			else 
			{ 
				// The index is decremented before it is used.
				this.tcWizardPages.SelectedTab = this.tcWizardPages.Tabs[--this.m_iCurrTabIndex];

                // The welcome page carries the SpeechOne remote-control warning. Its state is
                // re-read on arrival because status events received on other pages were ignored.
                if (IsFirstPage && IsSpeechOneDevice)
                {
                    var deviveInfo = SpeechMikeManager.I.GetDeviceInfoFromId(m_connectedDeviceInfo.InstanceID);
                    UpdateSpeechOneRemoteControlConnectionDependedUIElements(deviveInfo.RemoteControlStatus == SpeechMikeRemoteControlStatus.Connected);
                }

				return GetPageTitle(); 
			} 
        } //End of ShowPreviousPage

        private string GetPageTitle()
        {
            LEn("GetPageTitle");
            // Tab titles are overridden only for these page and device pairs. Any other
            // combination returns the tab's own text.
            if (IsSpeechOneDevice && tcWizardPages.SelectedTab.TabPage == tpWelcome)
            {
                return DevConfWizResources.SPEECHONE_WIZARD_PAGE_ONE_HEADER;
            }
            // SpeechOne has no own title for the trackball page, so the SpeechMike Premium one is used
            if ((IsSpeechMikePremiumDevice || IsSpeechOneDevice) && tcWizardPages.SelectedTab.TabPage == tpScrollwheelTrackball)
            {
                // Premium Touch and Premium Air devices also get this title, because
                // IsSpeechMikePremiumDevice includes them.
                return DevConfWizResources.TITLE_SPEECHMIKE_PREMIUM_TRACKBALL;
            }
            // tpAirConnection is null after SetTabs for devices that are not wireless, but
            // SpeechOne devices are wireless and keep the page, so this comparison only matters
            // for them.
            if (IsSpeechOneDevice && tcWizardPages.SelectedTab.TabPage == tpAirConnection)
            {
                return DevConfWizResources.TITLE_SPEECHONE_HEADSET_CONNECTION;
            }
            return this.tcWizardPages.SelectedTab.Text;
        }

        /// <summary>
        /// Sets the tab (pages) that are required
        /// </summary>
        private void SetTabs()
        {
            LEn("SetTabs");
            // Barcode models keep the barcode page. For all others the tab is removed by name,
            // which also shortens the count that IsLastPage uses.
            if (!m_CurrDeviceBarcoded)
            {
                tcWizardPages.Tabs.Remove(getUltraTabByName(tpBarcodeSettings.Name));

                // The field is cleared after the tab is removed, and code that runs later must not
                // use tpBarcodeSettings for non-barcode devices.
                this.tpBarcodeSettings = null;
            }

            // Devices that are not wireless lose the air connection page in the same way, and
            // tpAirConnection is null from then on.
            if (!m_bCurrDeviceWireless)
            {
                tcWizardPages.Tabs.Remove(getUltraTabByName(tpAirConnection.Name));

                this.tpAirConnection = null;
            }
        } 

        /// <summary>
        /// Sets the controls to be visible or not visible
        /// </summary>
        private void SetControlsVisibility()
        {
            LEn("SetControlsVisibility");

            // The tooltip is attached for every device, even those where the F-key group is hidden
            // below.
            toolTipManager.SetUltraToolTip(picScrollWithFKeysInfo, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo() { ToolTipTextFormatted = DevConfWizResources.TOOLTIP_SPEECHMIKE_PREMIUM_SCROLL_WITH_FKEYS_FORMATTED });

            // Both SpeechOne-only elements are hidden for every other family. The SpeechOne branch
            // further down shows the voice prompt group.
            if (!IsSpeechOneDevice)
            {
                lbSpeechOneRemoteControlWarning.Visible = false;
                gbVoicePromptWarning.Visible = false;
            }

            // The mouse page layout is arranged before the family branches below, which set
            // gbDragLock visibility again for some families.
            SetControlsVisibilityInMouseAndDevicePage();
            // Scrollwheel/Trackball page

            if (IsSpeechMikeAirDevice)
            {
                gbScrollWheel.Visible = false;
                gbDynamicCursor.Visible = true;
                gbScrollWithFKeys.Visible = false;
                gbDragLock.Visible = true;
            }
            else if (IsSpeechMike3Device)
            {
                // SpeechMike3 devices keep the scroll wheel group visible but disabled, while Air
                // and Premium families hide it completely.
                gbScrollWheel.Enabled = false;
                gbDynamicCursor.Visible = false;
                gbScrollWithFKeys.Visible = false;
                gbDragLock.Visible = true;

                gbTrackball.Height -= chEnableTrackballVolume.Height; // Reduce the size of the groupbox
                chEnableTrackballVolume.Visible = false; // Do not show a checkbox in this groupbox
            }
            else if (IsSpeechMikePremiumDevice)
            {
                // Premium Touch and Premium Air devices land in this branch, since
                // IsSpeechMikePremiumDevice is true for them. gbDragLock keeps its visibility from
                // the designer and the mouse page arrangement.
                gbScrollWheel.Visible = false;
                gbDynamicCursor.Visible = false;
                gbScrollWithFKeys.Visible = true;
            } 
            else if (IsSpeechOneDevice) 
            {
                // SpeechOne devices show the F-key scroll option and drag lock, and the voice
                // prompt group replaces the warning checkboxes on the air connection page.
                gbScrollWheel.Visible = false;
                gbDynamicCursor.Visible = false;
                gbScrollWithFKeys.Visible = true;
                chScrollWithFKeys.Visible = true;
                chEnableScrollWheelVolume.Visible = true;
                gbDragLock.Visible = true;
                gbWarnings.Visible = false;
                gbVoicePromptWarning.Visible = true;
            }
            else // Plain old SpeechMike or Classic version, no special options on the first page. But there are sub controls to be hidden
            {
                // This branch catches every family not matched above, including the classic
                // barcode models, and hides the trackball volume checkbox because those devices
                // have no such setting here.
                gbScrollWheel.Visible = true;
                gbDynamicCursor.Visible = false;
                gbScrollWithFKeys.Visible = false;
                gbDragLock.Visible = false;

                gbTrackball.Height -= chEnableTrackballVolume.Height; // Reduce the size of the groupbox
                chEnableTrackballVolume.Visible = false;
            }

            // Under Terminal Services the mouse, bottom button and barcode tool controls are
            // disabled, which matches the button events that the read and upload methods skip.
            if (ObjectFactory.GetInstance<global::SpeechExec.Core.WinAPI.WinApiFunctionality>(true).IsRunningInTerminalServices)
            {
                gbMouse.Enabled = false;
                gbBottomButton.Enabled = false;
                btnConfigure.Enabled = false;
                if (IsSpeechMikePremiumDevice)
                {
                    gbMotionControl.Enabled = false;
                }
            }
        } //End of SetControlsVisibility

        private void SetControlsVisibilityInMouseAndDevicePage()
        {
            LEn("SetControlsVisibilityInMouseAndDevicePage");
            // Premium families, including Touch and Air, and SpeechOne show motion control. The
            // others get the freed space filled.
            if (IsSpeechMikePremiumDevice || IsSpeechOneDevice)
            {
                this.gbMotionControl.Visible = true;
            }
            else
            {
                // Drag lock must take the bottom button's old position before the bottom button
                // moves up into the motion control slot. Swapping the two lines would put drag
                // lock in the motion control slot as well.
                this.gbDragLock.Location = this.gbBottomButton.Location;
                this.gbBottomButton.Location = this.gbMotionControl.Location;
                this.gbMotionControl.Visible = false;
            }
        }
        #endregion

        #region Functions to Get Values Currently Set on the Device

        /// <summary>
        /// Gets the device settings
        /// </summary>
        private enDevConfWizResult GetDeviceSettings()
        {
            LEn("GetDeviceSettings");

            // These steps mirror the upload order in UploadDeviceSettings, and each one that fails
            // stops reading with Error.
            if (GetDeviceConfigurationSettings() != enDevConfWizResult.Success)
            {
                return enDevConfWizResult.Error;
            }

            // Button events are left unread under Terminal Services, so the mouse radio buttons
            // keep their designer state.
            if (!ObjectFactory.GetInstance<global::SpeechExec.Core.WinAPI.WinApiFunctionality>(true).IsRunningInTerminalServices)
            {
                if (GetMouseButtonSettings() != enDevConfWizResult.Success)
                {
                    return enDevConfWizResult.Error;
                }

                if (GetBottomButtonSettings() != enDevConfWizResult.Success)
                {
                    return enDevConfWizResult.Error;
                }
            }

            // The wireless read runs only for wireless devices, and short-circuit evaluation skips
            // it for all others.
            if (m_bCurrDeviceWireless && GetWirelessSettings() != enDevConfWizResult.Success)
            {
                return enDevConfWizResult.Error;
            }

            // For Premium Air devices both the wireless read and this read set chEnableDragLock
            // from the same PickAndDrop value, with the same result.
            if (IsSpeechMike3Device || IsSpeechMikePremiumDevice)
            {
                if (GetSpeechMike3Settings() != enDevConfWizResult.Success)
                {
                    return enDevConfWizResult.Error;
                }
            }

            return enDevConfWizResult.Success;
        }

		/// <summary>
		/// Gets the device configuration settings
		/// </summary>
		private enDevConfWizResult GetDeviceConfigurationSettings()
		{
			LEn("GetDeviceConfigurationSettings");
			// A null configuration means nothing can be shown, and Error propagates through
			// GetDeviceSettings to LoadWizard.
			SpeechMikeDeviceConfiguration DeviceConfiguration = SpeechMikeManager.I.GetDeviceConfiguration(m_iDeviceID);

            if (DeviceConfiguration == null)
            {
                return enDevConfWizResult.Error;
            }

            // Scroll with FKeys/MotionControl
            if (IsSpeechMikePremiumDevice || IsSpeechOneDevice)
            {
                // Motion control radio buttons are set only outside Terminal Services, matching
                // the disabled gbMotionControl there.
                if (!ObjectFactory.GetInstance<global::SpeechExec.Core.WinAPI.WinApiFunctionality>(true).IsRunningInTerminalServices)
                {
                    // Any value not listed, as well as Nothing, selects the "nothing" button, so
                    // one motion control option is checked after this read.
                    switch (DeviceConfiguration.MotionControl)
                    {
                        case SpeechMikeMotionControl.ReduceMicSensitivity:
                            this.rbMotionControlReduceMicSensitivity.Checked = true;
                            break;

                        case SpeechMikeMotionControl.MuteMic:
                            this.rbMotionControlMuteMic.Checked = true;
                            break;

                        case SpeechMikeMotionControl.Nothing:
                        default:
                            this.rbMotionControlNothing.Checked = true;
                            break;
                    }
                }

                // For these families the device's ScrollWheel flag drives the F-key scroll
                // checkbox rather than the scroll wheel checkbox, and the upload maps it back the
                // same way.
                this.chScrollWithFKeys.Checked = DeviceConfiguration.ScrollWheel;
            } else // ScrollWheel
            {
                this.chEnableScrollWheel.Checked = chEnableTrackballVolume.Checked = DeviceConfiguration.ScrollWheel;
            }
            
            // This line runs after the branch above, so chEnableTrackballVolume ends up holding
            // ScrollWheelVolume. UploadDeviceConfigurationSettings reads it from there for
            // wireless, SpeechMike3 and Premium devices.
            this.chEnableScrollWheelVolume.Checked = chEnableTrackballVolume.Checked = DeviceConfiguration.ScrollWheelVolume;

            // Switch click suppression
            this.chButtonClickSuppression.Checked = DeviceConfiguration.SwitchClicks;

            // Trackball        
            this.chEnableTrackball.Checked = DeviceConfiguration.Trackball;

            // Trackball speed
            tbTrackballSpeed.Value = (int)DeviceConfiguration.TrackballSpeed;

            // On SpeechOne the device's AcousticalWarning flag is shown as the voice prompt
            // checkbox, and UploadWirelessSettings writes it back from that checkbox.
            if (IsSpeechOneDevice)
            {
                var speechOneVoicePromptLanguage = (int)DeviceConfiguration.VoicePromptLanguage;
                chkEnableVoicePrompt.Checked = DeviceConfiguration.AcousticalWarning;
                // The enum's integer value is used directly as the combo index, so it must lie
                // within the items added by PopulateVoicePromptLanguages.
                cmbVoicePromptLanguage.SelectedIndex = speechOneVoicePromptLanguage;
                cmbVoicePromptLanguage.SelectedValue = DeviceConfiguration.VoicePromptLanguage.GetLocalizedName();
                // Check if remote control is connected and therefore SpeechOne options for page need to be disabled 
                UpdateSpeechOneRemoteControlConnectionDependedUIElements(m_connectedDeviceInfo.RemoteControlStatus == SpeechMikeRemoteControlStatus.Connected);
            }

            // Any barcode mode other than Keyboard selects event trigger mode, so one of the two
            // radio buttons is always checked, even for devices without a barcode page.
            if (DeviceConfiguration.BarcodeMode == SpeechMikeBarcodeMode.Keyboard)
            {
                rbKeyboardMode.Checked = true;
            }
            else
            {
                rbEventTriggerMode.Checked = true;
            }

            return enDevConfWizResult.Success;
		} //End of GetDeviceConfigurationSettings

		/// <summary>
		/// Gets the mouse button settings
		/// </summary>
		private enDevConfWizResult GetMouseButtonSettings()
		{
			LEn("GetMouseButtonSettings");
			// Special button Mouse Left and Right Button (Button16 and Button17)
			// Setting both to the same event would be an error

			SpeechMikeConfigurationEvent ButtonEvent16;
			SpeechMikeConfigurationEvent ButtonEvent17;

			// Button16 and Button17 together define handedness, and their events are read
			// separately from the device configuration.
			ButtonEvent16 = SpeechMikeManager.I.GetButtonEvent(m_iDeviceID, SpeechMikeButton.Button16);
			ButtonEvent17 = SpeechMikeManager.I.GetButtonEvent(m_iDeviceID, SpeechMikeButton.Button17);

			// Only the two exact pairs are recognized. Any other combination, such as both buttons
			// on the same event, checks neither radio button.
			if ((ButtonEvent16 == SpeechMikeConfigurationEvent.ActivateLeftMouseButton) &&
				(ButtonEvent17 == SpeechMikeConfigurationEvent.ActivateRightMouseButton))
			{
				this.rbRightHanded.Checked = true;
			}
			else if ((ButtonEvent16 == SpeechMikeConfigurationEvent.ActivateRightMouseButton) &&
					 (ButtonEvent17 == SpeechMikeConfigurationEvent.ActivateLeftMouseButton))
			{
				this.rbLeftHanded.Checked = true;
			}

			// The result is Success even when no pattern matched, so an unrecognized button layout
			// does not stop loading.
			return enDevConfWizResult.Success;
		} //End of GetMouseButtonSettings

		/// <summary>
		/// Gets the bottom button settings
		/// </summary>
		private enDevConfWizResult GetBottomButtonSettings()
		{
			LEn("GetBottomButtonSettings");
			// Special button Bottom Button (Button07)

			SpeechMikeConfigurationEvent bottomButtonEvent;

            // Air and SpeechMike3 devices use Button06 as the bottom button and every other family
            // uses Button07. UploadBottomButtonSettings picks the button the same way.
            var bottomButton = (IsSpeechMikeAirDevice || IsSpeechMike3Device) ? SpeechMikeButton.Button06 : SpeechMikeButton.Button07;
            bottomButtonEvent = SpeechMikeManager.I.GetButtonEvent(m_iDeviceID, bottomButton);

			// An event other than left or right mouse button leaves both radio buttons at their
			// designer state.
			if (bottomButtonEvent == SpeechMikeConfigurationEvent.ActivateLeftMouseButton)
			{
				this.rbLeftMouseButton.Checked = true;
			}
			else if (bottomButtonEvent == SpeechMikeConfigurationEvent.ActivateRightMouseButton)
			{
				this.rbRightMouseButton.Checked = true;
			}

			return enDevConfWizResult.Success;
		} //End of GetBottomButtonSettings

		/// <summary>
		/// Gets the wireless settings
		/// </summary>
		private enDevConfWizResult GetWirelessSettings()
		{
			LEn("GetWirelessSettings");
			// The configuration is fetched again rather than shared with
			// GetDeviceConfigurationSettings, and this method has no null check of its own.
			SpeechMikeDeviceConfiguration DeviceConfiguration = SpeechMikeManager.I.GetDeviceConfiguration(m_iDeviceID);

			// Set values on the User Interface
			// Dynamic Cursor page
			this.chEnableDynamicCursor.Checked = DeviceConfiguration.DynamicTrackball;

			// Drag Lock
			this.chEnableDragLock.Checked = (DeviceConfiguration.PickAndDrop > 0) ? true : false;

			// Timouts and warnings
			this.chEnableHapticalWarning.Checked = DeviceConfiguration.Haptical;
			this.chEnableAcousticalWarning.Checked = DeviceConfiguration.AcousticalWarning;

            try
            {
                // If the device's value cannot be selected and an ArgumentOutOfRangeException is
                // thrown, the default of 240 is applied instead, and the original index is
                // recorded for whichever value was set.
                SetDomainComboDiscreetValue(this.cmbSleepModeMinutes, DeviceConfiguration.SleepModeTime, ref m_originalSleepModeComboIndex);
            }
            catch (ArgumentOutOfRangeException)
            {
                // Only ArgumentOutOfRangeException is handled here. Any other exception escapes to
                // the catch in LoadWizard.
                SetDomainComboDiscreetValue(this.cmbSleepModeMinutes, DEFAULT_SLEEP_MODE_PERIOD, ref m_originalSleepModeComboIndex);
            }
            try
            {
                SetDomainComboDiscreetValue(this.cmbPowerOffMinutes, DeviceConfiguration.SwitchOffTime, ref m_originalPowerOffModeComboIndex);
            }
            catch (ArgumentOutOfRangeException)
            {
                SetDomainComboDiscreetValue(this.cmbPowerOffMinutes, DEFAULT_POWER_OFF_PERIOD, ref m_originalPowerOffModeComboIndex);
            }

            return enDevConfWizResult.Success;
		} //End of GetWirelessSettings

        /// <summary>
        /// Gets the SpeechMike 3 settings
        /// </summary>
        private enDevConfWizResult GetSpeechMike3Settings()
        {
            LEn("GetSpeechMike3Settings");
            // This read sets only drag lock, for SpeechMike3 and all Premium families. Any
            // PickAndDrop value above 0 counts as enabled.
            SpeechMikeDeviceConfiguration DeviceConfiguration = SpeechMikeManager.I.GetDeviceConfiguration(m_iDeviceID);

            // Drag Lock
            this.chEnableDragLock.Checked = (DeviceConfiguration.PickAndDrop > 0);

            return enDevConfWizResult.Success;
        }
        #endregion

        #region Functions to Upload Values to the Device

        /// <summary>
		/// Uploads the device configuration settings
		/// </summary>
		private enDevConfWizResult UploadDeviceConfigurationSettings()
		{
			LEn("UploadDeviceConfigurationSettings");
			// A fresh configuration object is fetched, changed field by field and uploaded once at
			// the end, so fields not assigned here keep the values the device reported.
			SpeechMikeDeviceConfiguration DeviceConfiguration = SpeechMikeManager.I.GetDeviceConfiguration(m_iDeviceID);

            if (DeviceConfiguration == null)
            {
                return enDevConfWizResult.Error;
            }

            // This is the reverse of the read mapping: Premium families and SpeechOne store the
            // F-key checkbox in ScrollWheel, and the others store the scroll wheel checkbox.
            DeviceConfiguration.ScrollWheel = (IsSpeechMikePremiumDevice || IsSpeechOneDevice) ? this.chScrollWithFKeys.Checked : this.chEnableScrollWheel.Checked;
            
            // Wireless, SpeechMike3 and Premium devices take the volume flag from the trackball
            // volume checkbox, and the rest from the scroll wheel volume checkbox. SpeechOne
            // counts as wireless, so it uses the trackball one.
            DeviceConfiguration.ScrollWheelVolume = (m_bCurrDeviceWireless || IsSpeechMike3Device || IsSpeechMikePremiumDevice) ? this.chEnableTrackballVolume.Checked : this.chEnableScrollWheelVolume.Checked;

            DeviceConfiguration.SwitchClicks = this.chButtonClickSuppression.Checked;

			DeviceConfiguration.Trackball = this.chEnableTrackball.Checked;

			DeviceConfiguration.TrackballSpeed = (SpeechMikeTrackballSpeed)this.tbTrackballSpeed.Value;
		
            
            // The barcode mode is written for every device. When the barcode page was removed, the
            // radio button states come from the read in GetDeviceConfigurationSettings.
            SpeechMikeBarcodeMode barcodeMode = (this.rbKeyboardMode.Checked == true) ? SpeechMikeBarcodeMode.Keyboard : SpeechMikeBarcodeMode.Event;
            DeviceConfiguration.BarcodeMode = barcodeMode;

            if (IsSpeechMikePremiumDevice || IsSpeechOneDevice)
            {
                // Under Terminal Services MotionControl is not assigned, so the device keeps the
                // value it reported.
                if (!ObjectFactory.GetInstance<global::SpeechExec.Core.WinAPI.WinApiFunctionality>(true).IsRunningInTerminalServices)
                {
                    DeviceConfiguration.MotionControl = 
                        this.rbMotionControlMuteMic.Checked ? SpeechMikeMotionControl.MuteMic : 
                            (this.rbMotionControlReduceMicSensitivity.Checked ? SpeechMikeMotionControl.ReduceMicSensitivity :
                            SpeechMikeMotionControl.Nothing);
                }
            }

			// Everything assigned above is sent in this single upload, and the result is Success
			// without any check of the upload's outcome.
			DeviceConfiguration.UploadConfiguration();

			return enDevConfWizResult.Success;
		} //End of UploadDeviceConfigurationSettings

		/// <summary>
		/// Uploads the mouse button settings
		/// </summary>
		private enDevConfWizResult UploadMouseButtonSettings()
		{
			LEn("UploadMouseButtonSettings");
			// Special button Mouse Left and Right Button (Button16 and Button17)
			if (this.rbRightHanded.Checked == true)
			{
				// Right-handed maps Button16 to left click and Button17 to right click, which is
				// the first pattern GetMouseButtonSettings recognizes.
				SpeechMikeManager.I.SetButtonEvent(m_iDeviceID, SpeechMikeButton.Button16, SpeechMikeConfigurationEvent.ActivateLeftMouseButton);
				SpeechMikeManager.I.SetButtonEvent(m_iDeviceID, SpeechMikeButton.Button17, SpeechMikeConfigurationEvent.ActivateRightMouseButton);
			}
			else if (this.rbLeftHanded.Checked == true)
			{
				SpeechMikeManager.I.SetButtonEvent(m_iDeviceID, SpeechMikeButton.Button16, SpeechMikeConfigurationEvent.ActivateRightMouseButton);
				SpeechMikeManager.I.SetButtonEvent(m_iDeviceID, SpeechMikeButton.Button17, SpeechMikeConfigurationEvent.ActivateLeftMouseButton);
			}

			// When neither radio button is checked, nothing is written and the device keeps its
			// current events.
			return enDevConfWizResult.Success;
		} //End of UploadMouseButtonSettings

		/// <summary>
		/// Uploads the bottom button settings
		/// </summary>
		private enDevConfWizResult UploadBottomButtonSettings()
		{
			LEn("UploadBottomButtonSettings");
			// Special button Bottom Button (Button07)

            var bottomButton = (IsSpeechMikeAirDevice || IsSpeechMike3Device) ? SpeechMikeButton.Button06 : SpeechMikeButton.Button07;
			// The bottom button is chosen as in GetBottomButtonSettings. With neither radio button
			// checked, no event is written.
			if (this.rbLeftMouseButton.Checked == true)
			{
                SpeechMikeManager.I.SetButtonEvent(m_iDeviceID, bottomButton, SpeechMikeConfigurationEvent.ActivateLeftMouseButton);
			}
			else if (this.rbRightMouseButton.Checked == true)
			{
                SpeechMikeManager.I.SetButtonEvent(m_iDeviceID, bottomButton, SpeechMikeConfigurationEvent.ActivateRightMouseButton);
			}

			return enDevConfWizResult.Success;
		} //End of UploadBottomButtonSettings

		/// <summary>
		/// Uploads the wireless settings
		/// </summary>
		private enDevConfWizResult UploadWirelessSettings()
		{
			LEn("UploadWirelessSettings");
			SpeechMikeDeviceConfiguration DeviceConfiguration = SpeechMikeManager.I.GetDeviceConfiguration(m_iDeviceID);

            if (DeviceConfiguration == null)
            {
                return enDevConfWizResult.Error;
            }

            // A new configuration object is fetched, so the upload in
            // UploadDeviceConfigurationSettings has already been sent before these fields are set.
            DeviceConfiguration.DynamicTrackball = this.chEnableDynamicCursor.Checked;

            // Drag lock is stored as a PickAndDrop value of 50 when enabled and 0 when disabled,
            // and the read side treats any value above 0 as enabled.
            DeviceConfiguration.PickAndDrop = this.chEnableDragLock.Checked ? 50 : 0;

            DeviceConfiguration.Haptical = this.chEnableHapticalWarning.Checked;
            // For SpeechOne the voice prompt checkbox stands in for the acoustical warning
            // checkbox, which is hidden on that device.
            DeviceConfiguration.AcousticalWarning = IsSpeechOneDevice ? this.chkEnableVoicePrompt.Checked : this.chEnableAcousticalWarning.Checked;

            if (IsSpeechOneDevice)
            {
                // The index is cast straight to the enum, so index 0 becomes the enum value 0.
                // This only works while the combo order matches the enum values.
                DeviceConfiguration.VoicePromptLanguage = (SpeechMikeVoicePromptLanguage)this.cmbVoicePromptLanguage.SelectedIndex;
            }

			// If the selection differs from the recorded original index, the selected item's
			// integer value is sent. Otherwise DiscreetValue is sent, which keeps the value that
			// was set when the combo was read.
			if (this.cmbSleepModeMinutes.SelectedIndex != this.m_originalSleepModeComboIndex)
			{
				DomainCombo.DomainComboItemBase dciValue = cmbSleepModeMinutes.SelectedItem as DomainCombo.DomainComboItemBase;
				DeviceConfiguration.SleepModeTime = (int)dciValue.Value;
			}
			else
			{
				// The cast to int requires DiscreetValue to hold a boxed int, as the constants and
				// the device's SleepModeTime values set through SetDomainComboDiscreetValue do.
				DeviceConfiguration.SleepModeTime = (int)cmbSleepModeMinutes.DiscreetValue;
			}

			if (this.cmbPowerOffMinutes.SelectedIndex != this.m_originalPowerOffModeComboIndex)
			{
				DomainCombo.DomainComboItemBase dciValue = cmbPowerOffMinutes.SelectedItem as DomainCombo.DomainComboItemBase;
				DeviceConfiguration.SwitchOffTime = (int)dciValue.Value;
			}
			else
			{
				DeviceConfiguration.SwitchOffTime = (int)cmbPowerOffMinutes.DiscreetValue;
			}

			DeviceConfiguration.UploadConfiguration();

			return enDevConfWizResult.Success;
		} //End of UploadWirelessSettings

        /// <summary>
        /// Uploads the SpeechMike 3 settings
        /// </summary>
        private enDevConfWizResult UploadSpeechMike3Settings()
        {
            LEn("UploadSpeechMike3Settings");
            // This method runs for SpeechMike3 and every Premium family after the wireless upload.
            // For Premium Air it sends the same PickAndDrop value a second time.
            SpeechMikeDeviceConfiguration DeviceConfiguration = SpeechMikeManager.I.GetDeviceConfiguration(m_iDeviceID);

            if (DeviceConfiguration == null)
            {
                return enDevConfWizResult.Error;
            }

            // The drag-lock encoding is the same as in UploadWirelessSettings, 50 when enabled and
            // 0 when disabled.
            DeviceConfiguration.PickAndDrop = this.chEnableDragLock.Checked ? 50 : 0;

            DeviceConfiguration.UploadConfiguration();

            return enDevConfWizResult.Success;
        } //End of UploadSpeechMike3Settings
        #endregion

        #region Device Types

        /// <summary>
        /// Inits the device names as displayed in the wizard
        /// </summary>
        private void InitDeviceNames()
        {
            LEn("InitDeviceNames");
            // Zentevik SpeechMike Devices
            m_htSpeechMikeDevices.Add(5260, "SpeechMike Classic Zentevik");
            m_htSpeechMikeDevices.Add(5262, "SpeechMike Classic International");
            m_htSpeechMikeDevices.Add(5270, "SpeechMike Classic Plus Zentevik");
            m_htSpeechMikeDevices.Add(5272, "SpeechMike Classic Plus International");
            m_htSpeechMikeDevices.Add(5274, "SpeechMike Pro");
            m_htSpeechMikeDevices.Add(5276, "SpeechMike Pro Plus");
            // The indexer reuses names added above, so these lines must follow the Add calls for
            // 5270, 5272 and 5274. For example, 5280 becomes the 5270 name plus " BC". Unlike Add,
            // the indexer overwrites an existing key instead of throwing on a duplicate.
            m_htSpeechMikeDevices[5280] = m_htSpeechMikeDevices[5270]?.ToString() + " BC"; // Barcode support
            m_htSpeechMikeDevices[5282] = m_htSpeechMikeDevices[5272]?.ToString() + " BC"; // Barcode support
            m_htSpeechMikeDevices[5284] = m_htSpeechMikeDevices[5274]?.ToString() + " BC"; // Barcode support

            m_htSpeechMikeDevices.Add(3000, "SpeechMike Air Pro 3000");
            m_htSpeechMikeDevices.Add(3010, "SpeechMike Air Classic 3010");
			m_htSpeechMikeDevices.Add(3020, "SpeechMike Air Classic 3020");

            m_htSpeechMikeDevices.Add(3200, "SpeechMike3 Pro 3200");
			m_htSpeechMikeDevices.Add(3210, "SpeechMike3 Classic 3210");
			m_htSpeechMikeDevices.Add(3220, "SpeechMike3 Classic 3220");
			m_htSpeechMikeDevices.Add(3300, "SpeechMike3 Barcode 3300"); // Barcode support
			m_htSpeechMikeDevices.Add(3310, "SpeechMike3 Barcode 3310"); // Barcode support

			m_htSpeechMikeDevices.Add(3500, "SpeechMike Premium 3500");
			m_htSpeechMikeDevices.Add(3510, "SpeechMike Premium 3510");
			m_htSpeechMikeDevices.Add(3520, "SpeechMike Premium 3520");
			m_htSpeechMikeDevices.Add(3600, "SpeechMike Premium Barcode 3600"); // Barcode support
			m_htSpeechMikeDevices.Add(3610, "SpeechMike Premium Barcode 3610"); // Barcode support

			m_htSpeechMikeDevices.Add(3700, "SpeechMike Premium Touch 3700");
			m_htSpeechMikeDevices.Add(3710, "SpeechMike Premium Touch 3710");
			m_htSpeechMikeDevices.Add(3720, "SpeechMike Premium Touch 3720");
			m_htSpeechMikeDevices.Add(3800, "SpeechMike Premium Touch Barcode 3800"); // Barcode support
			m_htSpeechMikeDevices.Add(3810, "SpeechMike Premium Touch Barcode 3810"); // Barcode support
			m_htSpeechMikeDevices.Add(3820, "SpeechMike Premium Touch Barcode 3820"); // Barcode support

			m_htSpeechMikeDevices.Add(4000, "SpeechMike Premium Air 4000");
			m_htSpeechMikeDevices.Add(4010, "SpeechMike Premium Air 4010");
			m_htSpeechMikeDevices.Add(4020, "SpeechMike Premium Air 4020");

            // This is the only SpeechOne entry, and its key must match the number in
            // InitSpeechOneDeviceLFHs or the device would be detected but never treated as
            // SpeechOne.
            m_htSpeechMikeDevices.Add(6001, "SpeechOne 6000");
        } //End of InitDeviceNames

        /// <summary>
        /// Inits the barcode device lfhs
        /// </summary>
        private void InitBarcodeDeviceLFHs()
        {
            // Every number here also appears in m_htSpeechMikeDevices. A barcode LFH missing from
            // that table would never be detected, because GetDeviceInfo only accepts numbers that
            // are in it.
            LEn("InitBarcodeDeviceLFHs");
            // Zentevik Device Models
            m_arrBarcodeDeviceLFHs.Add(5280);
            m_arrBarcodeDeviceLFHs.Add(5282);
            m_arrBarcodeDeviceLFHs.Add(5284);

			// Barcode
			m_arrBarcodeDeviceLFHs.Add(3300);
			m_arrBarcodeDeviceLFHs.Add(3310);

			// Barcode
			m_arrBarcodeDeviceLFHs.Add(3600);
			m_arrBarcodeDeviceLFHs.Add(3610);

			// Barcode
			m_arrBarcodeDeviceLFHs.Add(3800);
			m_arrBarcodeDeviceLFHs.Add(3810);
			m_arrBarcodeDeviceLFHs.Add(3820);
        } //End of InitBarcodeDeviceLFHs

        /// <summary>
        /// Inits the speech air device lfhs
        /// </summary>
        private void InitSpeechAirDeviceLFHs()
        {
            // These three numbers alone make IsSpeechMikeAirDevice true, and they also set the
            // wireless flag in GetDeviceInfo.
            LEn("InitSpeechAirDeviceLFHs");
            // Air Device Models
            m_arrSpeechAirDeviceLFHs.Add(3000);
            m_arrSpeechAirDeviceLFHs.Add(3010);
			m_arrSpeechAirDeviceLFHs.Add(3020);
        } //End of InitSpeechAirDeviceLFHs

		/// <summary>
		/// Inits the SpeechMike 3 device lfhs
		/// </summary>
		private void InitSpeechMike3DeviceLFHs()
		{
			LEn("InitSpeechMike3DeviceLFHs");
			// SpeechMike 3 Models
            m_arrSpeechMike3DeviceLFHs.Add(3200);
			m_arrSpeechMike3DeviceLFHs.Add(3210);
			m_arrSpeechMike3DeviceLFHs.Add(3220);
			// The two barcode models also belong to this list, so they get SpeechMike3 behaviour
			// as well as the barcode page.
			m_arrSpeechMike3DeviceLFHs.Add(3300);
			m_arrSpeechMike3DeviceLFHs.Add(3310);
		} //End of InitSpeechMike3DeviceLFHs

		/// <summary>
		/// Inits the SpeechMike Premium device lfhs
		/// </summary>
		private void InitSpeechMikePremiumDeviceLFHs()
		{
			// The numbers in this list, together with those of the Premium Touch and Premium Air
			// lists, make IsSpeechMikePremiumDevice true.
			LEn("InitSpeechMikePremiumDeviceLFHs");
			// SpeechMike Premium Models
			m_arrSpeechMikePremiumDeviceLFHs.Add(3500);
			m_arrSpeechMikePremiumDeviceLFHs.Add(3510);
			m_arrSpeechMikePremiumDeviceLFHs.Add(3520);
			m_arrSpeechMikePremiumDeviceLFHs.Add(3600);
			m_arrSpeechMikePremiumDeviceLFHs.Add(3610);
		} //End of InitSpeechMikePremiumDeviceLFHs

        /// <summary>
        /// Inits the SpeechMike Premium Touch device lfhs
        /// </summary>
        private void InitSpeechMikePremium2DeviceLFHs()
        {
            // This list feeds IsSpeechMikePremium2Device and, through it,
            // IsSpeechMikePremiumDevice. Its barcode models also appear in the barcode list.
            LEn("InitSpeechMikePremium2DeviceLFHs");
            // SpeechMike Premium Touch Models
            m_arrSpeechMikePremium2DeviceLFHs.Add(3700);
            m_arrSpeechMikePremium2DeviceLFHs.Add(3710);
            m_arrSpeechMikePremium2DeviceLFHs.Add(3720);
            m_arrSpeechMikePremium2DeviceLFHs.Add(3800);
            m_arrSpeechMikePremium2DeviceLFHs.Add(3810);
            m_arrSpeechMikePremium2DeviceLFHs.Add(3820);
        } //End of InitSpeechMikePremium2DeviceLFHs

        /// <summary>
        /// Inits the SpeechMike Premium Air device lfhs
        /// </summary>
        private void InitSpeechMikePremiumAirDeviceLFHs()
        {
            // These numbers count both as Premium, through IsSpeechMikePremiumDevice, and as
            // wireless in GetDeviceInfo.
            LEn("InitSpeechMikePremiumAirDeviceLFHs");
            // SpeechMike Premium Air Models
            m_arrSpeechMikePremiumAirDeviceLFHs.Add(4000);
            m_arrSpeechMikePremiumAirDeviceLFHs.Add(4010);
            m_arrSpeechMikePremiumAirDeviceLFHs.Add(4020);
        } //End of InitSpeechMikePremiumAirDeviceLFHs

        /// <summary>
        /// Inits the SpeechOne device lfhs
        /// </summary>
        private void InitSpeechOneDeviceLFHs()
        {
            // This list is also checked by IsSpeechOneDeviceLFH, which callers can use without a
            // connected device.
            LEn("InitSpeechOneDeviceLFHs");
            // SpeechOne Models
            m_arrSpeechOneDeviceLFHs.Add(6001);
        } //End of InitSpeechOneDeviceLFHs

        /// <summary>
        /// The check is by key only and does not depend on which device is currently connected.
        /// </summary>
        internal bool IsSpeechMikeDevice(int lfhNumber)
        {
            LEn("IsSpeechMikeDevice", "{0}", lfhNumber);
            return m_htSpeechMikeDevices.ContainsKey(lfhNumber);
        }

        internal string GetSpeechMikeDeviceName(int lfhNumber)
        {
            LEn("GetSpeechMikeDeviceName", "{0}", lfhNumber);
            // Hashtable returns null for a missing key, so an unknown number yields an empty
            // string instead of an exception.
            return m_htSpeechMikeDevices[lfhNumber] as string ?? string.Empty;
        }
        #endregion

        #region Private Events
        private void btnConfigure_Click(object sender, EventArgs e)
        {
            LEn("btnConfigure_Click");
            // The tool is expected next to the running executable, and the path is built by plain
            // concatenation with a backslash.
            string configurationToolPathFromWizardFolder = Application.StartupPath + "\\BarcodeConfig.exe";

            // If the file is missing, a stop-icon message box shows the expected path and nothing
            // is launched.
            if (DirectoryHelper.CommonFastFileExists(configurationToolPathFromWizardFolder))
            {
                System.Diagnostics.Process.Start(configurationToolPathFromWizardFolder);
            }
            else
            {
                MessageBox.Show(DevConfWizResources.ERR_MESSAGE_TEXT_BARCODE_CONFIG_NOT_FOUND 
                    + "\n" + DevConfWizResources.ERR_BARCODE_CONFIG_NOT_FOUND_EXPECTED_PATH + ":\n" + configurationToolPathFromWizardFolder, DevConfWizResources.ERR_MESSAGE_TITLE_BARCODE_CONFIG_NOT_FOUND, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void SetDomainComboDiscreetValue(DomainCombo.DomainCombo combo, object value, ref int originalComboIndex)
        {
            LEn("SetDomainComboDiscreetValue");
            // The recorded index is whatever the combo selects after the value is applied.
            // UploadWirelessSettings uses it to decide between DiscreetValue and the selected
            // item.
            combo.DiscreetValue = value;
            originalComboIndex = combo.SelectedIndex;
        }

        #endregion
        /// <summary>
        /// The helper and the components container are disposed only on explicit disposal, and the
        /// base class then disposes the remaining controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null check guards against disposal of a control whose constructor did not
                // get as far as creating the helper.
                if (null != _controlAccessHelper)
                {
                    _controlAccessHelper.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
