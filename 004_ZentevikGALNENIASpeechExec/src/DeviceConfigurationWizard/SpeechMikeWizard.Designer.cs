namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    partial class SpeechMikeWizard
    {
        int m_iDeviceID = -1;
        int m_iCurrLFHNumber = -1;
        int m_iFirmwareVersion = -1;

        Hashtable m_htSpeechMikeDevices = new Hashtable();
        ArrayList m_arrBarcodeDeviceLFHs = new ArrayList();
        ArrayList m_arrSpeechAirDeviceLFHs = new ArrayList();
        ArrayList m_arrSpeechMike3DeviceLFHs = new ArrayList();
        ArrayList m_arrSpeechMikePremiumDeviceLFHs = new ArrayList();
        ArrayList m_arrSpeechMikePremium2DeviceLFHs = new ArrayList();
        ArrayList m_arrSpeechMikePremiumAirDeviceLFHs = new ArrayList();
        ArrayList m_arrSpeechOneDeviceLFHs = new ArrayList();

        bool m_CurrDeviceBarcoded = false;
        bool m_bCurrDeviceWireless = false;

        const int DEFAULT_SLEEP_MODE_PERIOD = 240;
        const int DEFAULT_POWER_OFF_PERIOD = 120;

        private int m_originalPowerOffModeComboIndex;
        private int m_originalSleepModeComboIndex;

        private AudioManager.SpeechMikeDeviceInfo m_connectedDeviceInfo; 
        private Dictionary<AudioManager.Enums.SpeechMikeVoicePromptLanguage, string> m_supportedVoicePromptLanguages; 

        #region NET generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Infragistics.Win.Misc.UltraGroupBox gbFrame;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tcWizardPages;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpWelcome;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbWelcome;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpScrollwheelTrackball;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbTrackball;
        private UICommon.Controls.ExecCheckBoxCommonStyle chEnableTrackball;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbTrackballSpeed;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbFast;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbSlow;
        private System.Windows.Forms.TrackBar tbTrackballSpeed;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbButtonClickSuppression;
        private UICommon.Controls.ExecCheckBoxCommonStyle chButtonClickSuppression;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbScrollWheel;
        private UICommon.Controls.ExecCheckBoxCommonStyle chEnableScrollWheelVolume;
        private UICommon.Controls.ExecCheckBoxCommonStyle chEnableScrollWheel;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpMouseDevice;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbBottomButton;
        private UICommon.Controls.ExecRadioButtonCommonStyle rbRightMouseButton;
        private UICommon.Controls.ExecRadioButtonCommonStyle rbLeftMouseButton;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbMouse;
        private UICommon.Controls.ExecRadioButtonCommonStyle rbLeftHanded;
        private UICommon.Controls.ExecRadioButtonCommonStyle rbRightHanded;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpComplete;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbComplete;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpBarcodeSettings;
        private Infragistics.Win.Misc.UltraButton btnConfigure;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbConfigureDescription;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbScanMode;
        private UICommon.Controls.ExecRadioButtonCommonStyle rbEventTriggerMode;
        private UICommon.Controls.ExecRadioButtonCommonStyle rbKeyboardMode;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbBarcodePageDescription3;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbBarcodePageDescription2;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbBarcodePageDescription1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpAirConnection;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbWarnings;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbInactivityTimers;
        private UICommon.Controls.ExecCheckBoxCommonStyle chEnableAcousticalWarning;
        private UICommon.Controls.ExecCheckBoxCommonStyle chEnableHapticalWarning;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbPowerOffAfter;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbSleepModeAfter;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbDynamicCursor;
        private UICommon.Controls.ExecCheckBoxCommonStyle chEnableDynamicCursor;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbDragLock;
        private UICommon.Controls.ExecCheckBoxCommonStyle chEnableDragLock;
        private UICommon.Controls.ExecCheckBoxCommonStyle chEnableTrackballVolume;
        private UICommon.Controls.DomainCombo.DomainCombo cmbPowerOffMinutes;
        private UICommon.Controls.DomainCombo.DomainCombo cmbSleepModeMinutes;
        private UICommon.Controls.ExecUltraPanelAsFrame panTrackballSpeed;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbMotionControl;
        private UICommon.Controls.ExecRadioButtonCommonStyle rbMotionControlReduceMicSensitivity;
        private UICommon.Controls.ExecRadioButtonCommonStyle rbMotionControlNothing;
        private UICommon.Controls.ExecRadioButtonCommonStyle rbMotionControlMuteMic;
        private UICommon.Controls.ExecUltraLabelCommonStyle lblMotionControlExplanation;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbScrollWithFKeys;
        private UICommon.Controls.ExecCheckBoxCommonStyle chScrollWithFKeys;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbWelcomeTitle;
        private PictureBox picScrollWithFKeysInfo;
        private UICommon.Controls.ExecToolTipManager toolTipManager;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbSpeechOneRemoteControlWarning;
        private UICommon.Controls.ExecUltraGroupBoxCommonStyle gbVoicePromptWarning;
        private UICommon.Controls.DomainCombo.DomainCombo cmbVoicePromptLanguage;
        private UICommon.Controls.ExecUltraLabelCommonStyle lbVoicePromptLanguage;
        private UICommon.Controls.ExecCheckBoxCommonStyle chkEnableVoicePrompt;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeechMikeWizard));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tpWelcome = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lbSpeechOneRemoteControlWarning = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lbWelcomeTitle = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lbWelcome = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpScrollwheelTrackball = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gbTrackball = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.chEnableTrackballVolume = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.chEnableTrackball = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.gbScrollWheel = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.chEnableScrollWheelVolume = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.chEnableScrollWheel = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.gbDynamicCursor = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.chEnableDynamicCursor = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.gbTrackballSpeed = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.panTrackballSpeed = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame();
            this.tbTrackballSpeed = new System.Windows.Forms.TrackBar();
            this.lbFast = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lbSlow = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.gbButtonClickSuppression = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.chButtonClickSuppression = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.gbScrollWithFKeys = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.chScrollWithFKeys = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.picScrollWithFKeysInfo = new System.Windows.Forms.PictureBox();
            this.tpMouseDevice = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gbMotionControl = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.rbMotionControlMuteMic = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.lblMotionControlExplanation = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.rbMotionControlReduceMicSensitivity = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.rbMotionControlNothing = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.gbDragLock = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.chEnableDragLock = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.gbBottomButton = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.rbRightMouseButton = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.rbLeftMouseButton = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.gbMouse = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.rbLeftHanded = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.rbRightHanded = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.tpBarcodeSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnConfigure = new Infragistics.Win.Misc.UltraButton();
            this.lbConfigureDescription = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.gbScanMode = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.rbEventTriggerMode = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.rbKeyboardMode = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecRadioButtonCommonStyle();
            this.lbBarcodePageDescription3 = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lbBarcodePageDescription2 = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lbBarcodePageDescription1 = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.tpAirConnection = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gbVoicePromptWarning = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.cmbVoicePromptLanguage = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.DomainCombo.DomainCombo();
            this.lbVoicePromptLanguage = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.chkEnableVoicePrompt = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.gbInactivityTimers = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.cmbSleepModeMinutes = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.DomainCombo.DomainCombo();
            this.cmbPowerOffMinutes = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.DomainCombo.DomainCombo();
            this.lbPowerOffAfter = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lbSleepModeAfter = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.gbWarnings = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.chEnableAcousticalWarning = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.chEnableHapticalWarning = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
            this.tpComplete = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lbComplete = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.gbFrame = new Infragistics.Win.Misc.UltraGroupBox();
            this.tcWizardPages = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.toolTipManager = new Zentevik.GALNENIA.SpeechExec.UICommon.Controls.ExecToolTipManager(this.components);
            this.panAll.SuspendLayout();
            this.tpWelcome.SuspendLayout();
            this.tpScrollwheelTrackball.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbTrackball)).BeginInit();
            this.gbTrackball.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbScrollWheel)).BeginInit();
            this.gbScrollWheel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDynamicCursor)).BeginInit();
            this.gbDynamicCursor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbTrackballSpeed)).BeginInit();
            this.gbTrackballSpeed.SuspendLayout();
            this.panTrackballSpeed.ClientArea.SuspendLayout();
            this.panTrackballSpeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTrackballSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbButtonClickSuppression)).BeginInit();
            this.gbButtonClickSuppression.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbScrollWithFKeys)).BeginInit();
            this.gbScrollWithFKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picScrollWithFKeysInfo)).BeginInit();
            this.tpMouseDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbMotionControl)).BeginInit();
            this.gbMotionControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbDragLock)).BeginInit();
            this.gbDragLock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbBottomButton)).BeginInit();
            this.gbBottomButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbMouse)).BeginInit();
            this.gbMouse.SuspendLayout();
            this.tpBarcodeSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbScanMode)).BeginInit();
            this.gbScanMode.SuspendLayout();
            this.tpAirConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbVoicePromptWarning)).BeginInit();
            this.gbVoicePromptWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInactivityTimers)).BeginInit();
            this.gbInactivityTimers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbWarnings)).BeginInit();
            this.gbWarnings.SuspendLayout();
            this.tpComplete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbFrame)).BeginInit();
            this.gbFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcWizardPages)).BeginInit();
            this.tcWizardPages.SuspendLayout();
            this.SuspendLayout();
            // 
            // panAll
            // 
            resources.ApplyResources(this.panAll, "panAll");
            // 
            // tpWelcome
            // 
            this.tpWelcome.Controls.Add(this.lbSpeechOneRemoteControlWarning);
            this.tpWelcome.Controls.Add(this.lbWelcomeTitle);
            this.tpWelcome.Controls.Add(this.lbWelcome);
            resources.ApplyResources(this.tpWelcome, "tpWelcome");
            this.tpWelcome.Name = "tpWelcome";
            // 
            // lbSpeechOneRemoteControlWarning
            // 
            resources.ApplyResources(this.lbSpeechOneRemoteControlWarning, "lbSpeechOneRemoteControlWarning");
            this.lbSpeechOneRemoteControlWarning.Name = "lbSpeechOneRemoteControlWarning";
            this.lbSpeechOneRemoteControlWarning.StyleLibraryName = "NEWSTYLESET";
            this.lbSpeechOneRemoteControlWarning.StyleSetName = "ULTRALABEL";
            // 
            // lbWelcomeTitle
            // 
            resources.ApplyResources(this.lbWelcomeTitle, "lbWelcomeTitle");
            this.lbWelcomeTitle.Name = "lbWelcomeTitle";
            this.lbWelcomeTitle.StyleLibraryName = "NEWSTYLESET";
            this.lbWelcomeTitle.StyleSetName = "ULTRALABEL";
            // 
            // lbWelcome
            // 
            resources.ApplyResources(this.lbWelcome, "lbWelcome");
            this.lbWelcome.Name = "lbWelcome";
            this.lbWelcome.StyleLibraryName = "NEWSTYLESET";
            this.lbWelcome.StyleSetName = "ULTRALABEL";
            // 
            // tpScrollwheelTrackball
            // 
            this.tpScrollwheelTrackball.Controls.Add(this.gbTrackball);
            this.tpScrollwheelTrackball.Controls.Add(this.gbScrollWheel);
            this.tpScrollwheelTrackball.Controls.Add(this.gbDynamicCursor);
            this.tpScrollwheelTrackball.Controls.Add(this.gbTrackballSpeed);
            this.tpScrollwheelTrackball.Controls.Add(this.gbButtonClickSuppression);
            this.tpScrollwheelTrackball.Controls.Add(this.gbScrollWithFKeys);
            resources.ApplyResources(this.tpScrollwheelTrackball, "tpScrollwheelTrackball");
            this.tpScrollwheelTrackball.Name = "tpScrollwheelTrackball";
            // 
            // gbTrackball
            // 
            this.gbTrackball.Controls.Add(this.chEnableTrackballVolume);
            this.gbTrackball.Controls.Add(this.chEnableTrackball);
            resources.ApplyResources(this.gbTrackball, "gbTrackball");
            this.gbTrackball.Name = "gbTrackball";
            this.gbTrackball.StyleLibraryName = "NEWSTYLESET";
            this.gbTrackball.StyleSetName = "ULTRAGRPBOX";
            // 
            // chEnableTrackballVolume
            // 
            this.chEnableTrackballVolume.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.chEnableTrackballVolume, "chEnableTrackballVolume");
            this.chEnableTrackballVolume.Name = "chEnableTrackballVolume";
            // 
            // chEnableTrackball
            // 
            this.chEnableTrackball.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.chEnableTrackball, "chEnableTrackball");
            this.chEnableTrackball.Name = "chEnableTrackball";
            // 
            // gbScrollWheel
            // 
            this.gbScrollWheel.Controls.Add(this.chEnableScrollWheelVolume);
            this.gbScrollWheel.Controls.Add(this.chEnableScrollWheel);
            resources.ApplyResources(this.gbScrollWheel, "gbScrollWheel");
            this.gbScrollWheel.Name = "gbScrollWheel";
            this.gbScrollWheel.StyleLibraryName = "NEWSTYLESET";
            this.gbScrollWheel.StyleSetName = "ULTRAGRPBOX";
            // 
            // chEnableScrollWheelVolume
            // 
            this.chEnableScrollWheelVolume.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.chEnableScrollWheelVolume, "chEnableScrollWheelVolume");
            this.chEnableScrollWheelVolume.Name = "chEnableScrollWheelVolume";
            // 
            // chEnableScrollWheel
            // 
            this.chEnableScrollWheel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.chEnableScrollWheel, "chEnableScrollWheel");
            this.chEnableScrollWheel.Name = "chEnableScrollWheel";
            // 
            // gbDynamicCursor
            // 
            this.gbDynamicCursor.Controls.Add(this.chEnableDynamicCursor);
            resources.ApplyResources(this.gbDynamicCursor, "gbDynamicCursor");
            this.gbDynamicCursor.Name = "gbDynamicCursor";
            this.gbDynamicCursor.StyleLibraryName = "NEWSTYLESET";
            this.gbDynamicCursor.StyleSetName = "ULTRAGRPBOX";
            // 
            // chEnableDynamicCursor
            // 
            this.chEnableDynamicCursor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.chEnableDynamicCursor, "chEnableDynamicCursor");
            this.chEnableDynamicCursor.Name = "chEnableDynamicCursor";
            // 
            // gbTrackballSpeed
            // 
            this.gbTrackballSpeed.Controls.Add(this.panTrackballSpeed);
            this.gbTrackballSpeed.Controls.Add(this.lbFast);
            this.gbTrackballSpeed.Controls.Add(this.lbSlow);
            resources.ApplyResources(this.gbTrackballSpeed, "gbTrackballSpeed");
            this.gbTrackballSpeed.Name = "gbTrackballSpeed";
            this.gbTrackballSpeed.StyleLibraryName = "NEWSTYLESET";
            this.gbTrackballSpeed.StyleSetName = "ULTRAGRPBOX";
            // 
            // panTrackballSpeed
            // 
            this.panTrackballSpeed.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // panTrackballSpeed.ClientArea
            // 
            this.panTrackballSpeed.ClientArea.Controls.Add(this.tbTrackballSpeed);
            resources.ApplyResources(this.panTrackballSpeed, "panTrackballSpeed");
            this.panTrackballSpeed.Name = "panTrackballSpeed";
            this.panTrackballSpeed.StyleLibraryName = "NEWSTYLESET";
            this.panTrackballSpeed.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // tbTrackballSpeed
            // 
            resources.ApplyResources(this.tbTrackballSpeed, "tbTrackballSpeed");
            this.tbTrackballSpeed.BackColor = System.Drawing.Color.White;
            this.tbTrackballSpeed.LargeChange = 1;
            this.tbTrackballSpeed.Maximum = 3;
            this.tbTrackballSpeed.Name = "tbTrackballSpeed";
            // 
            // lbFast
            // 
            resources.ApplyResources(this.lbFast, "lbFast");
            this.lbFast.Name = "lbFast";
            this.lbFast.StyleLibraryName = "NEWSTYLESET";
            this.lbFast.StyleSetName = "ULTRALABEL";
            // 
            // lbSlow
            // 
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "FontData|";
            this.lbSlow.Appearance = appearance1;
            resources.ApplyResources(this.lbSlow, "lbSlow");
            this.lbSlow.Name = "lbSlow";
            this.lbSlow.StyleLibraryName = "NEWSTYLESET";
            this.lbSlow.StyleSetName = "ULTRALABEL";
            // 
            // gbButtonClickSuppression
            // 
            this.gbButtonClickSuppression.Controls.Add(this.chButtonClickSuppression);
            resources.ApplyResources(this.gbButtonClickSuppression, "gbButtonClickSuppression");
            this.gbButtonClickSuppression.Name = "gbButtonClickSuppression";
            this.gbButtonClickSuppression.StyleLibraryName = "NEWSTYLESET";
            this.gbButtonClickSuppression.StyleSetName = "ULTRAGRPBOX";
            // 
            // chButtonClickSuppression
            // 
            this.chButtonClickSuppression.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.chButtonClickSuppression, "chButtonClickSuppression");
            this.chButtonClickSuppression.Name = "chButtonClickSuppression";
            // 
            // gbScrollWithFKeys
            // 
            this.gbScrollWithFKeys.Controls.Add(this.chScrollWithFKeys);
            this.gbScrollWithFKeys.Controls.Add(this.picScrollWithFKeysInfo);
            resources.ApplyResources(this.gbScrollWithFKeys, "gbScrollWithFKeys");
            this.gbScrollWithFKeys.Name = "gbScrollWithFKeys";
            this.gbScrollWithFKeys.StyleLibraryName = "NEWSTYLESET";
            this.gbScrollWithFKeys.StyleSetName = "ULTRAGRPBOX";
            // 
            // chScrollWithFKeys
            // 
            this.chScrollWithFKeys.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.chScrollWithFKeys, "chScrollWithFKeys");
            this.chScrollWithFKeys.Name = "chScrollWithFKeys";
            // 
            // picScrollWithFKeysInfo
            // 
            resources.ApplyResources(this.picScrollWithFKeysInfo, "picScrollWithFKeysInfo");
            this.picScrollWithFKeysInfo.Name = "picScrollWithFKeysInfo";
            this.picScrollWithFKeysInfo.TabStop = false;
            // 
            // tpMouseDevice
            // 
            this.tpMouseDevice.Controls.Add(this.gbMotionControl);
            this.tpMouseDevice.Controls.Add(this.gbDragLock);
            this.tpMouseDevice.Controls.Add(this.gbBottomButton);
            this.tpMouseDevice.Controls.Add(this.gbMouse);
            resources.ApplyResources(this.tpMouseDevice, "tpMouseDevice");
            this.tpMouseDevice.Name = "tpMouseDevice";
            // 
            // gbMotionControl
            // 
            this.gbMotionControl.Controls.Add(this.rbMotionControlMuteMic);
            this.gbMotionControl.Controls.Add(this.lblMotionControlExplanation);
            this.gbMotionControl.Controls.Add(this.rbMotionControlReduceMicSensitivity);
            this.gbMotionControl.Controls.Add(this.rbMotionControlNothing);
            resources.ApplyResources(this.gbMotionControl, "gbMotionControl");
            this.gbMotionControl.Name = "gbMotionControl";
            this.gbMotionControl.StyleLibraryName = "NEWSTYLESET";
            this.gbMotionControl.StyleSetName = "ULTRAGRPBOX";
            // 
            // rbMotionControlMuteMic
            // 
            this.rbMotionControlMuteMic.BackColor = System.Drawing.Color.Transparent;
            this.rbMotionControlMuteMic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.rbMotionControlMuteMic, "rbMotionControlMuteMic");
            this.rbMotionControlMuteMic.Name = "rbMotionControlMuteMic";
            this.rbMotionControlMuteMic.TabStop = true;
            this.rbMotionControlMuteMic.UseVisualStyleBackColor = false;
            // 
            // lblMotionControlExplanation
            // 
            resources.ApplyResources(this.lblMotionControlExplanation, "lblMotionControlExplanation");
            this.lblMotionControlExplanation.Name = "lblMotionControlExplanation";
            this.lblMotionControlExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblMotionControlExplanation.StyleSetName = "ULTRALABEL";
            // 
            // rbMotionControlReduceMicSensitivity
            // 
            this.rbMotionControlReduceMicSensitivity.BackColor = System.Drawing.Color.Transparent;
            this.rbMotionControlReduceMicSensitivity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.rbMotionControlReduceMicSensitivity, "rbMotionControlReduceMicSensitivity");
            this.rbMotionControlReduceMicSensitivity.Name = "rbMotionControlReduceMicSensitivity";
            this.rbMotionControlReduceMicSensitivity.TabStop = true;
            this.rbMotionControlReduceMicSensitivity.UseVisualStyleBackColor = false;
            // 
            // rbMotionControlNothing
            // 
            this.rbMotionControlNothing.BackColor = System.Drawing.Color.Transparent;
            this.rbMotionControlNothing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.rbMotionControlNothing, "rbMotionControlNothing");
            this.rbMotionControlNothing.Name = "rbMotionControlNothing";
            this.rbMotionControlNothing.TabStop = true;
            this.rbMotionControlNothing.UseVisualStyleBackColor = false;
            // 
            // gbDragLock
            // 
            this.gbDragLock.Controls.Add(this.chEnableDragLock);
            resources.ApplyResources(this.gbDragLock, "gbDragLock");
            this.gbDragLock.Name = "gbDragLock";
            this.gbDragLock.StyleLibraryName = "NEWSTYLESET";
            this.gbDragLock.StyleSetName = "ULTRAGRPBOX";
            // 
            // chEnableDragLock
            // 
            this.chEnableDragLock.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.chEnableDragLock, "chEnableDragLock");
            this.chEnableDragLock.Name = "chEnableDragLock";
            // 
            // gbBottomButton
            // 
            this.gbBottomButton.Controls.Add(this.rbRightMouseButton);
            this.gbBottomButton.Controls.Add(this.rbLeftMouseButton);
            resources.ApplyResources(this.gbBottomButton, "gbBottomButton");
            this.gbBottomButton.Name = "gbBottomButton";
            this.gbBottomButton.StyleLibraryName = "NEWSTYLESET";
            this.gbBottomButton.StyleSetName = "ULTRAGRPBOX";
            // 
            // rbRightMouseButton
            // 
            this.rbRightMouseButton.BackColor = System.Drawing.Color.Transparent;
            this.rbRightMouseButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.rbRightMouseButton, "rbRightMouseButton");
            this.rbRightMouseButton.Name = "rbRightMouseButton";
            this.rbRightMouseButton.TabStop = true;
            this.rbRightMouseButton.UseVisualStyleBackColor = false;
            // 
            // rbLeftMouseButton
            // 
            this.rbLeftMouseButton.BackColor = System.Drawing.Color.Transparent;
            this.rbLeftMouseButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.rbLeftMouseButton, "rbLeftMouseButton");
            this.rbLeftMouseButton.Name = "rbLeftMouseButton";
            this.rbLeftMouseButton.TabStop = true;
            this.rbLeftMouseButton.UseVisualStyleBackColor = false;
            // 
            // gbMouse
            // 
            this.gbMouse.Controls.Add(this.rbLeftHanded);
            this.gbMouse.Controls.Add(this.rbRightHanded);
            resources.ApplyResources(this.gbMouse, "gbMouse");
            this.gbMouse.Name = "gbMouse";
            this.gbMouse.StyleLibraryName = "NEWSTYLESET";
            this.gbMouse.StyleSetName = "ULTRAGRPBOX";
            // 
            // rbLeftHanded
            // 
            this.rbLeftHanded.BackColor = System.Drawing.Color.Transparent;
            this.rbLeftHanded.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.rbLeftHanded, "rbLeftHanded");
            this.rbLeftHanded.Name = "rbLeftHanded";
            this.rbLeftHanded.TabStop = true;
            this.rbLeftHanded.UseVisualStyleBackColor = false;
            // 
            // rbRightHanded
            // 
            this.rbRightHanded.BackColor = System.Drawing.Color.Transparent;
            this.rbRightHanded.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.rbRightHanded, "rbRightHanded");
            this.rbRightHanded.Name = "rbRightHanded";
            this.rbRightHanded.TabStop = true;
            this.rbRightHanded.UseVisualStyleBackColor = false;
            // 
            // tpBarcodeSettings
            // 
            this.tpBarcodeSettings.Controls.Add(this.btnConfigure);
            this.tpBarcodeSettings.Controls.Add(this.lbConfigureDescription);
            this.tpBarcodeSettings.Controls.Add(this.gbScanMode);
            this.tpBarcodeSettings.Controls.Add(this.lbBarcodePageDescription3);
            this.tpBarcodeSettings.Controls.Add(this.lbBarcodePageDescription2);
            this.tpBarcodeSettings.Controls.Add(this.lbBarcodePageDescription1);
            resources.ApplyResources(this.tpBarcodeSettings, "tpBarcodeSettings");
            this.tpBarcodeSettings.Name = "tpBarcodeSettings";
            // 
            // btnConfigure
            // 
            resources.ApplyResources(this.btnConfigure, "btnConfigure");
            this.btnConfigure.Name = "btnConfigure";
            this.btnConfigure.Click += new System.EventHandler(this.btnConfigure_Click);
            // 
            // lbConfigureDescription
            // 
            resources.ApplyResources(this.lbConfigureDescription, "lbConfigureDescription");
            this.lbConfigureDescription.Name = "lbConfigureDescription";
            this.lbConfigureDescription.StyleLibraryName = "NEWSTYLESET";
            this.lbConfigureDescription.StyleSetName = "ULTRALABEL";
            // 
            // gbScanMode
            // 
            this.gbScanMode.Controls.Add(this.rbEventTriggerMode);
            this.gbScanMode.Controls.Add(this.rbKeyboardMode);
            resources.ApplyResources(this.gbScanMode, "gbScanMode");
            this.gbScanMode.Name = "gbScanMode";
            this.gbScanMode.StyleLibraryName = "NEWSTYLESET";
            this.gbScanMode.StyleSetName = "ULTRAGRPBOX";
            // 
            // rbEventTriggerMode
            // 
            this.rbEventTriggerMode.BackColor = System.Drawing.Color.Transparent;
            this.rbEventTriggerMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.rbEventTriggerMode, "rbEventTriggerMode");
            this.rbEventTriggerMode.Name = "rbEventTriggerMode";
            this.rbEventTriggerMode.UseVisualStyleBackColor = false;
            // 
            // rbKeyboardMode
            // 
            this.rbKeyboardMode.BackColor = System.Drawing.Color.Transparent;
            this.rbKeyboardMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            resources.ApplyResources(this.rbKeyboardMode, "rbKeyboardMode");
            this.rbKeyboardMode.Name = "rbKeyboardMode";
            this.rbKeyboardMode.UseVisualStyleBackColor = false;
            // 
            // lbBarcodePageDescription3
            // 
            resources.ApplyResources(this.lbBarcodePageDescription3, "lbBarcodePageDescription3");
            this.lbBarcodePageDescription3.Name = "lbBarcodePageDescription3";
            this.lbBarcodePageDescription3.StyleLibraryName = "NEWSTYLESET";
            this.lbBarcodePageDescription3.StyleSetName = "ULTRALABEL";
            // 
            // lbBarcodePageDescription2
            // 
            resources.ApplyResources(this.lbBarcodePageDescription2, "lbBarcodePageDescription2");
            this.lbBarcodePageDescription2.Name = "lbBarcodePageDescription2";
            this.lbBarcodePageDescription2.StyleLibraryName = "NEWSTYLESET";
            this.lbBarcodePageDescription2.StyleSetName = "ULTRALABEL";
            // 
            // lbBarcodePageDescription1
            // 
            resources.ApplyResources(this.lbBarcodePageDescription1, "lbBarcodePageDescription1");
            this.lbBarcodePageDescription1.Name = "lbBarcodePageDescription1";
            this.lbBarcodePageDescription1.StyleLibraryName = "NEWSTYLESET";
            this.lbBarcodePageDescription1.StyleSetName = "ULTRALABEL";
            // 
            // tpAirConnection
            // 
            this.tpAirConnection.Controls.Add(this.gbVoicePromptWarning);
            this.tpAirConnection.Controls.Add(this.gbInactivityTimers);
            this.tpAirConnection.Controls.Add(this.gbWarnings);
            resources.ApplyResources(this.tpAirConnection, "tpAirConnection");
            this.tpAirConnection.Name = "tpAirConnection";
            // 
            // gbVoicePromptWarning
            // 
            this.gbVoicePromptWarning.Controls.Add(this.cmbVoicePromptLanguage);
            this.gbVoicePromptWarning.Controls.Add(this.lbVoicePromptLanguage);
            this.gbVoicePromptWarning.Controls.Add(this.chkEnableVoicePrompt);
            resources.ApplyResources(this.gbVoicePromptWarning, "gbVoicePromptWarning");
            this.gbVoicePromptWarning.Name = "gbVoicePromptWarning";
            this.gbVoicePromptWarning.StyleLibraryName = "NEWSTYLESET";
            this.gbVoicePromptWarning.StyleSetName = "ULTRAGRPBOX";
            // 
            // cmbVoicePromptLanguage
            // 
            // 
            // cmbVoicePromptLanguage.WrappedComboBox
            // 
            this.cmbVoicePromptLanguage.DiscreetValue = null;
            this.cmbVoicePromptLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVoicePromptLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.cmbVoicePromptLanguage, "cmbVoicePromptLanguage");
            this.cmbVoicePromptLanguage.Name = "cmbVoicePromptLanguage";
            // 
            // lbVoicePromptLanguage
            // 
            resources.ApplyResources(this.lbVoicePromptLanguage, "lbVoicePromptLanguage");
            this.lbVoicePromptLanguage.Name = "lbVoicePromptLanguage";
            this.lbVoicePromptLanguage.StyleLibraryName = "NEWSTYLESET";
            this.lbVoicePromptLanguage.StyleSetName = "ULTRALABEL";
            // 
            // chkEnableVoicePrompt
            // 
            resources.ApplyResources(this.chkEnableVoicePrompt, "chkEnableVoicePrompt");
            this.chkEnableVoicePrompt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chkEnableVoicePrompt.Name = "chkEnableVoicePrompt";
            this.chkEnableVoicePrompt.UseVisualStyleBackColor = true;
            // 
            // gbInactivityTimers
            // 
            this.gbInactivityTimers.Controls.Add(this.cmbSleepModeMinutes);
            this.gbInactivityTimers.Controls.Add(this.cmbPowerOffMinutes);
            this.gbInactivityTimers.Controls.Add(this.lbPowerOffAfter);
            this.gbInactivityTimers.Controls.Add(this.lbSleepModeAfter);
            resources.ApplyResources(this.gbInactivityTimers, "gbInactivityTimers");
            this.gbInactivityTimers.Name = "gbInactivityTimers";
            this.gbInactivityTimers.StyleLibraryName = "NEWSTYLESET";
            this.gbInactivityTimers.StyleSetName = "ULTRAGRPBOX";
            // 
            // cmbSleepModeMinutes
            // 
            // 
            // cmbSleepModeMinutes.WrappedComboBox
            // 
            this.cmbSleepModeMinutes.DiscreetValue = null;
            this.cmbSleepModeMinutes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSleepModeMinutes.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSleepModeMinutes, "cmbSleepModeMinutes");
            this.cmbSleepModeMinutes.Name = "cmbSleepModeMinutes";
            // 
            // cmbPowerOffMinutes
            // 
            // 
            // cmbPowerOffMinutes.WrappedComboBox
            // 
            this.cmbPowerOffMinutes.DiscreetValue = null;
            this.cmbPowerOffMinutes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPowerOffMinutes.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPowerOffMinutes, "cmbPowerOffMinutes");
            this.cmbPowerOffMinutes.Name = "cmbPowerOffMinutes";
            // 
            // lbPowerOffAfter
            // 
            resources.ApplyResources(this.lbPowerOffAfter, "lbPowerOffAfter");
            this.lbPowerOffAfter.Name = "lbPowerOffAfter";
            this.lbPowerOffAfter.StyleLibraryName = "NEWSTYLESET";
            this.lbPowerOffAfter.StyleSetName = "ULTRALABEL";
            // 
            // lbSleepModeAfter
            // 
            resources.ApplyResources(this.lbSleepModeAfter, "lbSleepModeAfter");
            this.lbSleepModeAfter.Name = "lbSleepModeAfter";
            this.lbSleepModeAfter.StyleLibraryName = "NEWSTYLESET";
            this.lbSleepModeAfter.StyleSetName = "ULTRALABEL";
            // 
            // gbWarnings
            // 
            this.gbWarnings.Controls.Add(this.chEnableAcousticalWarning);
            this.gbWarnings.Controls.Add(this.chEnableHapticalWarning);
            resources.ApplyResources(this.gbWarnings, "gbWarnings");
            this.gbWarnings.Name = "gbWarnings";
            this.gbWarnings.StyleLibraryName = "NEWSTYLESET";
            this.gbWarnings.StyleSetName = "ULTRAGRPBOX";
            // 
            // chEnableAcousticalWarning
            // 
            resources.ApplyResources(this.chEnableAcousticalWarning, "chEnableAcousticalWarning");
            this.chEnableAcousticalWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chEnableAcousticalWarning.Name = "chEnableAcousticalWarning";
            this.chEnableAcousticalWarning.UseVisualStyleBackColor = true;
            // 
            // chEnableHapticalWarning
            // 
            resources.ApplyResources(this.chEnableHapticalWarning, "chEnableHapticalWarning");
            this.chEnableHapticalWarning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
            this.chEnableHapticalWarning.Name = "chEnableHapticalWarning";
            this.chEnableHapticalWarning.UseVisualStyleBackColor = true;
            // 
            // tpComplete
            // 
            this.tpComplete.Controls.Add(this.lbComplete);
            resources.ApplyResources(this.tpComplete, "tpComplete");
            this.tpComplete.Name = "tpComplete";
            // 
            // lbComplete
            // 
            resources.ApplyResources(this.lbComplete, "lbComplete");
            this.lbComplete.Name = "lbComplete";
            this.lbComplete.StyleLibraryName = "NEWSTYLESET";
            this.lbComplete.StyleSetName = "ULTRALABEL";
            // 
            // gbFrame
            // 
            resources.ApplyResources(this.gbFrame, "gbFrame");
            this.gbFrame.Controls.Add(this.tcWizardPages);
            this.gbFrame.Name = "gbFrame";
            this.gbFrame.StyleLibraryName = "NEWSTYLESET";
            this.gbFrame.StyleSetName = "ULTRAGRPBOX_SQUARE";
            // 
            // tcWizardPages
            // 
            resources.ApplyResources(this.tcWizardPages, "tcWizardPages");
            this.tcWizardPages.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tcWizardPages.Controls.Add(this.ultraTabSharedControlsPage2);
            this.tcWizardPages.Controls.Add(this.tpWelcome);
            this.tcWizardPages.Controls.Add(this.tpScrollwheelTrackball);
            this.tcWizardPages.Controls.Add(this.tpMouseDevice);
            this.tcWizardPages.Controls.Add(this.tpComplete);
            this.tcWizardPages.Controls.Add(this.tpBarcodeSettings);
            this.tcWizardPages.Controls.Add(this.tpAirConnection);
            this.tcWizardPages.Name = "tcWizardPages";
            this.tcWizardPages.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tcWizardPages.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            ultraTab1.Key = "tpWelcome";
            ultraTab1.TabPage = this.tpWelcome;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "tpScrollwheelTrackball";
            ultraTab2.TabPage = this.tpScrollwheelTrackball;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab3.Key = "tpMouseDevice";
            ultraTab3.TabPage = this.tpMouseDevice;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab4.Key = "tpBarcodeSettings";
            ultraTab4.TabPage = this.tpBarcodeSettings;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab6.Key = "tpAirConnection";
            ultraTab6.TabPage = this.tpAirConnection;
            resources.ApplyResources(ultraTab6, "ultraTab6");
            ultraTab6.ForceApplyResources = "";
            ultraTab5.Key = "tpComplete";
            ultraTab5.TabPage = this.tpComplete;
            resources.ApplyResources(ultraTab5, "ultraTab5");
            ultraTab5.ForceApplyResources = "";
            this.tcWizardPages.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab6,
            ultraTab5});
            this.tcWizardPages.TabStop = false;
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // ultraTabSharedControlsPage2
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage2, "ultraTabSharedControlsPage2");
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            // 
            // toolTipManager
            // 
            this.toolTipManager.AutoPopDelay = 15000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Office2007;
            this.toolTipManager.MaxLength = 100;
            // 
            // SpeechMikeWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbFrame);
            this.Name = "SpeechMikeWizard";
            this.Controls.SetChildIndex(this.panAll, 0);
            this.Controls.SetChildIndex(this.gbFrame, 0);
            this.panAll.ResumeLayout(false);
            this.tpWelcome.ResumeLayout(false);
            this.tpWelcome.PerformLayout();
            this.tpScrollwheelTrackball.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbTrackball)).EndInit();
            this.gbTrackball.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbScrollWheel)).EndInit();
            this.gbScrollWheel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbDynamicCursor)).EndInit();
            this.gbDynamicCursor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbTrackballSpeed)).EndInit();
            this.gbTrackballSpeed.ResumeLayout(false);
            this.panTrackballSpeed.ClientArea.ResumeLayout(false);
            this.panTrackballSpeed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbTrackballSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbButtonClickSuppression)).EndInit();
            this.gbButtonClickSuppression.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbScrollWithFKeys)).EndInit();
            this.gbScrollWithFKeys.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picScrollWithFKeysInfo)).EndInit();
            this.tpMouseDevice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbMotionControl)).EndInit();
            this.gbMotionControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbDragLock)).EndInit();
            this.gbDragLock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbBottomButton)).EndInit();
            this.gbBottomButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbMouse)).EndInit();
            this.gbMouse.ResumeLayout(false);
            this.tpBarcodeSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbScanMode)).EndInit();
            this.gbScanMode.ResumeLayout(false);
            this.tpAirConnection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbVoicePromptWarning)).EndInit();
            this.gbVoicePromptWarning.ResumeLayout(false);
            this.gbVoicePromptWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbInactivityTimers)).EndInit();
            this.gbInactivityTimers.ResumeLayout(false);
            this.gbInactivityTimers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbWarnings)).EndInit();
            this.gbWarnings.ResumeLayout(false);
            this.gbWarnings.PerformLayout();
            this.tpComplete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFrame)).EndInit();
            this.gbFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcWizardPages)).EndInit();
            this.tcWizardPages.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
