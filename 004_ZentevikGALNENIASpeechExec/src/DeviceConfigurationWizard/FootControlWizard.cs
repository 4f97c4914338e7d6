/*
 * Configures a foot control through a three-page wizard (welcome, pedals, complete) that is built
 * in code. The Pedals page has one radio button per pedal style, taken from a static table that
 * maps each style to the events of the left, middle and right pedal. LoadWizard finds the single
 * connected foot control, reads its three pedal events and checks the matching style. It also
 * records that style and the hands-free mode as a snapshot. UploadDeviceSettings compares the
 * current choices with that snapshot and writes only what changed: pedal events go through
 * SpeechMikeManager, then ReInitializeAudioControl is raised, and hands-free mode goes to the
 * SetHandsFreeMode handler. Page moves keep m_iCurrTabIndex and the selected tab in step.
 */
namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinTabControl;
    using Zentevik.GALNENIA.SpeechExec.AudioManager;
    using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;
    using Zentevik.GALNENIA.SpeechExec.Common.EventHandling;
    using Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard.Resources;
    using Zentevik.GALNENIA.SpeechExec.UICommon.Controls;

    /// <summary>
    /// Lets user setup a foot control: on the Pedals page the pedal style (what each pedal does)
    /// and the hands-free mode, which the program keeps and reaches through the events below.
    /// </summary>
    public class FootControlWizard : DevConfWizardControlBase, IWizardControl
    {
        /// <summary>
        /// The left, middle and right pedal: a foot control's buttons 1 to 3.
        /// </summary>
        private static readonly SpeechMikeButton[] s_pedals = { SpeechMikeButton.Button01, SpeechMikeButton.Button02, SpeechMikeButton.Button03 };

        /// <summary>
        /// What the left, middle and right pedal do in each style.
        /// </summary>
        private static readonly Dictionary<enFootControlPedalStyle, SpeechMikeControlDeviceEvent[]> s_pedalStyles =
            new Dictionary<enFootControlPedalStyle, SpeechMikeControlDeviceEvent[]>
            {
                { enFootControlPedalStyle.RewindPlayFastForward, new[] { SpeechMikeControlDeviceEvent.Rewind, SpeechMikeControlDeviceEvent.Play, SpeechMikeControlDeviceEvent.FastForward } },
                { enFootControlPedalStyle.RewindFastForwardPlay, new[] { SpeechMikeControlDeviceEvent.Rewind, SpeechMikeControlDeviceEvent.FastForward, SpeechMikeControlDeviceEvent.Play } }
            };

        // Foot control models whose pedals can be assigned
        private readonly ArrayList m_arrFootControlLFHs = new ArrayList { 2330, 6212, 6220 };

        /// <summary>
        /// This stays null until GetDeviceInfo finds a foot control, and this class never clears it
        /// afterwards.
        /// </summary>
        private SpeechMikeDeviceInfo m_connectedDeviceInfo;
        /// <summary>
        /// UploadDeviceSettings compares the chosen style with this value and skips rewriting an
        /// assignment that has not changed.
        /// </summary>
        private enFootControlPedalStyle m_pedalStyleAtLoad;
        /// <summary>
        /// A change in hands-free mode is detected by comparing the check box with this value.
        /// </summary>
        private bool m_handsFreeModeAtLoad;

        private readonly UltraTabControl tcWizardPages = new UltraTabControl();
        private readonly UltraTabPageControl tpPedals = new UltraTabPageControl();
        /// <summary>
        /// Filled by InitializeComponent with one radio button per entry of s_pedalStyles.
        /// </summary>
        private readonly Dictionary<enFootControlPedalStyle, ExecRadioButtonCommonStyle> m_pedalStyleButtons = new Dictionary<enFootControlPedalStyle, ExecRadioButtonCommonStyle>();
        private readonly ExecCheckBoxCommonStyle chHandsFreeMode = new ExecCheckBoxCommonStyle();

        /// <summary>
        /// When no handler is attached, LoadWizard treats hands-free mode as off.
        /// </summary>
        public event TemplatedEmptyDelegate<bool> GetHandsFreeMode;
        /// <summary>
        /// The handler returns whether the new mode was applied. If no handler is attached, a
        /// changed mode makes the upload fail.
        /// </summary>
        public event TemplatedDelegate<bool, bool> SetHandsFreeMode;

        /// <summary>
        /// Raised after new pedal assignments were written, so that the audio control reads them.
        /// </summary>
        public event VoidDelegate ReInitializeAudioControl;

        /// <summary>
        /// Raised when a pedal style is chosen.
        /// </summary>
        public event EventHandler RadioButtonCheckedChanged;

        public FootControlWizard()
        {
            m_ClassNameForLogging = "FootControlWizard";
            LEn("ctor");

            // The pages and radio buttons exist from construction on, before LoadWizard reads the
            // device.
            InitializeComponent();
        }

        /// <summary>
        /// The pedal style chosen on the Pedals page, which GetDeviceSettings sets from the device.
        /// </summary>
        public enFootControlPedalStyle PedalStyle
        {
            get
            {
                LEn("PedalStyle.get");
                // This returns the key of the first checked button. When no button is checked, the
                // result is default(enFootControlPedalStyle), the member with value 0.
                return m_pedalStyleButtons.Where(button => button.Value.Checked).Select(button => button.Key).FirstOrDefault();
            }
        }

        public bool IsFootControlDevice(int lfhNumber)
        {
            LEn("IsFootControlDevice", "{0}", lfhNumber);
            // The list holds boxed ints, and Contains compares them by value, so only these three
            // LFH numbers count as foot controls.
            return m_arrFootControlLFHs.Contains(lfhNumber);
        }

        /// <summary>
        /// Reads the pedal assignment of the connected foot control and shows its style. It finds
        /// the foot control first if that was not done yet.
        /// </summary>
        public enDevConfWizResult GetDeviceSettings()
        {
            LEn("GetDeviceSettings");
            // The device is searched for only when no earlier call has found it.
            enDevConfWizResult result = m_connectedDeviceInfo == null ? GetDeviceInfo() : enDevConfWizResult.Success;
            if (result != enDevConfWizResult.Success)
            {
                return result;
            }

            // Pedals 1, 2 and 3 are read in order, so the array lines up with the left, middle and
            // right entries of each style.
            SpeechMikeControlDeviceEvent[] pedalEvents = s_pedals
                .Select(pedal => SpeechMikeManager.I.GetControlDeviceEvent(m_connectedDeviceInfo.InstanceID, pedal)).ToArray();
            foreach (KeyValuePair<enFootControlPedalStyle, SpeechMikeControlDeviceEvent[]> pedalStyle in s_pedalStyles)
            {
                // Each style's button is checked only if all three events match in order. For
                // example, a reading of Rewind, FastForward, Play checks RewindFastForwardPlay and
                // unchecks RewindPlayFastForward. Any other reading leaves every button unchecked.
                m_pedalStyleButtons[pedalStyle.Key].Checked = pedalStyle.Value.SequenceEqual(pedalEvents);
            }
            // The snapshot is taken after the buttons are set, so it equals the style shown.
            m_pedalStyleAtLoad = PedalStyle;

            return enDevConfWizResult.Success;
        }

        /// <summary>
        /// Finds the one connected foot control.
        /// </summary>
        public override enDevConfWizResult GetDeviceInfo()
        {
            LEn("GetDeviceInfo");
            // The foot-control count is checked first: 0 gives NoDeviceConnected and more than 1
            // gives TooManyDevicesConnected.
            int iNumOfFootControls = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.FootControl);
            if (iNumOfFootControls == 0)
            {
                return enDevConfWizResult.NoDeviceConnected;
            }
            else if (iNumOfFootControls > 1)
            {
                return enDevConfWizResult.TooManyDevicesConnected;
            }

            // This scans all devices by index and keeps the first whose LFH is in
            // m_arrFootControlLFHs, skipping indexes that return no info.
            int iNumOfDevices = SpeechMikeManager.I.GetNumberOfDevices(SpeechMikeDeviceType.Any);
            for (int i = 0; i < iNumOfDevices; i++)
            {
                SpeechMikeDeviceInfo deviceInfo = SpeechMikeManager.I.GetDeviceInfo(i);
                if (deviceInfo != null && IsFootControlDevice(deviceInfo.LFHNumber))
                {
                    m_connectedDeviceInfo = deviceInfo;
                    return enDevConfWizResult.Success;
                }
            }

            // The foot control is none of ours
            return enDevConfWizResult.VECDeviceConnected;
        }

        /// <summary>
        /// Supplies the foot-control wording for the no-device error.
        /// </summary>
        protected override string GetNoDeviceConnectedErrorMessage()
        {
            LEn("GetNoDeviceConnectedErrorMessage");
            return DevConfWizResources.ERR_MESSAGE_TEXT_NO_FOOTCONTROL_DEVICE;
        }

        #region IWizardControl Members

        public bool LoadWizard()
        {
            LEn("LoadWizard");
            // The || short-circuits, so the device settings are read only after a foot control is
            // found. A false result means the wizard is not shown.
            if (GetDeviceInfoShowErrors() != enDevConfWizResult.Success || GetDeviceSettings() != enDevConfWizResult.Success)
            {
                return false;
            }

            // The chained assignment gives the check box and the snapshot the same value, which is
            // false when no handler is attached.
            m_handsFreeModeAtLoad = chHandsFreeMode.Checked = GetHandsFreeMode != null && GetHandsFreeMode();
            return true;
        }

        /// <summary>
        /// Writes the chosen pedal style to the foot control and passes a changed hands-free mode
        /// to the program.
        /// </summary>
        public enDevConfWizResult UploadDeviceSettings()
        {
            LEn("UploadDeviceSettings");
            // As in the SpeechMike wizard, a foot control that is gone ends the upload as Cancelled.
            if (GetDeviceInfoShowErrors() != enDevConfWizResult.Success)
            {
                // Returning here leaves both the pedals and the hands-free mode unchanged.
                return enDevConfWizResult.Cancelled;
            }

            enFootControlPedalStyle pedalStyle = PedalStyle;
            // Pedals are written only for a listed style that differs from the load snapshot. For
            // example, going from RewindPlayFastForward to RewindFastForwardPlay writes Rewind,
            // FastForward and Play to pedals 1 to 3.
            if (pedalStyle != enFootControlPedalStyle.Custom && pedalStyle != m_pedalStyleAtLoad)
            {
                for (int i = 0; i < s_pedals.Length; i++)
                {
                    SpeechMikeManager.I.SetControlDeviceEvent(m_connectedDeviceInfo.InstanceID, s_pedals[i], s_pedalStyles[pedalStyle][i]);
                }
                // Raised once, after all three pedals are written.
                ReInitializeAudioControl?.Invoke();
            }

            // Hands-free mode is passed on only when it changed. If no handler is attached or the
            // handler returns false, the result is Error, and any pedal writes already made stay
            // in place.
            if (chHandsFreeMode.Checked != m_handsFreeModeAtLoad
                && !(SetHandsFreeMode != null && SetHandsFreeMode(chHandsFreeMode.Checked)))
            {
                return enDevConfWizResult.Error;
            }

            return enDevConfWizResult.Success;
        }

        public string FirstPage
        {
            // This is the title of tab 0, the Welcome page.
            get { LEn("FirstPage.get"); return tcWizardPages.Tabs[0].Text; }
        }

        public bool IsLastPage
        {
            // With three tabs, this is true once the index reaches 2.
            get { LEn("IsLastPage.get"); return m_iCurrTabIndex >= tcWizardPages.Tabs.Count - 1; }
        }

        /// <summary>
        /// The Pedals page needs a pedal style when the foot control's assignment is none of them.
        /// </summary>
        public bool IsMandatorySelectionPage
        {
            get
            {
                LEn("IsMandatorySelectionPage.get");
                // This is true only while the Pedals page is shown and PedalStyle equals Custom.
                return tcWizardPages.SelectedTab.TabPage == tpPedals && PedalStyle == enFootControlPedalStyle.Custom;
            }
        }

        public string ShowNextPage()
        {
            LEn("ShowNextPage");
            if (!IsLastPage)
            {
                // The pre-increment moves the index before it is used, so the index and the
                // selected tab stay in step. On the last page nothing moves, and the current title
                // is returned.
                tcWizardPages.SelectedTab = tcWizardPages.Tabs[++m_iCurrTabIndex];
            }
            return tcWizardPages.SelectedTab.Text;
        }

        public string ShowPreviousPage()
        {
            LEn("ShowPreviousPage");
            if (!IsFirstPage)
            {
                // This mirrors ShowNextPage: the index drops first, and on the first page the
                // selection stays.
                tcWizardPages.SelectedTab = tcWizardPages.Tabs[--m_iCurrTabIndex];
            }
            return tcWizardPages.SelectedTab.Text;
        }

        /// <summary>
        /// Gives the base class the tab control that these pages live in.
        /// </summary>
        protected override UltraTabControl TabCtrl
        {
            get { LEn("TabCtrl.get"); return tcWizardPages; }
        }

        #endregion

        private void pedalStyleButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button being unchecked as well, so only the newly
            // checked button is forwarded, once per choice.
            if (((RadioButton)sender).Checked)
            {
                RadioButtonCheckedChanged?.Invoke(sender, e);
            }
        }

        private static string GetPedalEventName(SpeechMikeControlDeviceEvent pedalEvent)
        {
            switch (pedalEvent)
            {
                case SpeechMikeControlDeviceEvent.Rewind:
                    return DevConfWizResources.FOOTCONTROL_PEDAL_REWIND;
                case SpeechMikeControlDeviceEvent.Play:
                    return DevConfWizResources.FOOTCONTROL_PEDAL_PLAY;
                // Any event other than Rewind and Play shows the fast-forward text, which covers
                // the third event the style table uses.
                default:
                    return DevConfWizResources.FOOTCONTROL_PEDAL_FAST_FORWARD;
            }
        }

        /// <summary>
        /// Builds the pages Welcome, Pedals and Complete.
        /// </summary>
        private void InitializeComponent()
        {
            ExecUltraGroupBoxCommonStyle gbPedalStyle = new ExecUltraGroupBoxCommonStyle { Text = DevConfWizResources.FOOTCONTROL_GROUP_PEDAL_STYLE, Bounds = new Rectangle(8, 6, 428, 30 + 26 * s_pedalStyles.Count) };
            foreach (KeyValuePair<enFootControlPedalStyle, SpeechMikeControlDeviceEvent[]> pedalStyle in s_pedalStyles)
            {
                ExecRadioButtonCommonStyle rbPedalStyle = new ExecRadioButtonCommonStyle
                {
                    Name = "rb" + pedalStyle.Key,
                    Text = string.Format(DevConfWizResources.FOOTCONTROL_PEDAL_STYLE_FORMAT,
                        pedalStyle.Value.Select(pedalEvent => new FootControlPedalItem(pedalEvent, GetPedalEventName(pedalEvent))).ToArray<object>()),
                    Bounds = new Rectangle(10, 22 + 26 * m_pedalStyleButtons.Count, 408, 22)
                };
                rbPedalStyle.CheckedChanged += pedalStyleButton_CheckedChanged;
                m_pedalStyleButtons.Add(pedalStyle.Key, rbPedalStyle);
                gbPedalStyle.Controls.Add(rbPedalStyle);
            }

            ExecUltraGroupBoxCommonStyle gbHandsFreeMode = new ExecUltraGroupBoxCommonStyle { Text = DevConfWizResources.FOOTCONTROL_GROUP_HANDS_FREE, Bounds = new Rectangle(8, gbPedalStyle.Bottom + 8, 428, 56) };
            chHandsFreeMode.Name = "chHandsFreeMode";
            chHandsFreeMode.Text = DevConfWizResources.FOOTCONTROL_HANDS_FREE_MODE;
            chHandsFreeMode.Bounds = new Rectangle(10, 22, 408, 22);
            gbHandsFreeMode.Controls.Add(chHandsFreeMode);

            tpPedals.Name = "tpPedals";
            tpPedals.Controls.AddRange(new Control[] { gbPedalStyle, gbHandsFreeMode });

            tcWizardPages.Dock = DockStyle.Fill;
            tcWizardPages.Style = UltraTabControlStyle.Wizard;
            tcWizardPages.Tabs.AddRange(new[]
            {
                CreateTab("tpWelcome", DevConfWizResources.FOOTCONTROL_TITLE_WELCOME, DevConfWizResources.FOOTCONTROL_MESSAGE_WELCOME),
                new UltraTab { Key = tpPedals.Name, TabPage = tpPedals, Text = DevConfWizResources.FOOTCONTROL_TITLE_PEDALS },
                CreateTab("tpComplete", DevConfWizResources.FOOTCONTROL_TITLE_COMPLETE, DevConfWizResources.FOOTCONTROL_MESSAGE_COMPLETE)
            });

            Controls.Add(tcWizardPages);
            tcWizardPages.BringToFront();
        }

        /// <summary>
        /// A tab whose page shows one text.
        /// </summary>
        private static UltraTab CreateTab(string name, string title, string text)
        {
            UltraTabPageControl tabPage = new UltraTabPageControl { Name = name };
            // Each text-only page holds one label with fixed bounds.
            tabPage.Controls.Add(new ExecUltraLabelCommonStyle { Text = text, Bounds = new Rectangle(10, 10, 420, 120) });
            // The tab's Key equals the page's name, matching how the Pedals tab is keyed.
            return new UltraTab { Key = name, TabPage = tabPage, Text = title };
        }
    }
}
