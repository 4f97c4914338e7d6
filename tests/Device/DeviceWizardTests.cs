// Tests of the device configuration wizard (004) on the simulated devices of stubs/SpeechMike:
// the wizard is opened as the worklist opens it and driven through its pages like a user does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Stubs.SpeechMike;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Exceptions;
using Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard;
using Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard.Resources;

namespace Tests.Device
{
    /// <summary>
    /// Drives DCWizard against simulated devices held in the static list
    /// SimulatedSpeechMikes.Connected. Tests that show dialogs run through DialogDriver; the other
    /// tests call the wizard's methods directly. Results are checked in the device's Configuration,
    /// ButtonEvents and BarcodeTriggers.
    /// </summary>
    public class DeviceWizardTests
    {
        /// <summary>
        /// The device is seen by the wizard as soon as it is in the static list; devices are wired
        /// unless stated otherwise.
        /// </summary>
        private static SimulatedDevice Connect(SimulatedDeviceKind kind, int lfhNumber, bool wireless = false)
        {
            SimulatedDevice device = new SimulatedDevice(kind, lfhNumber, wireless);
            SimulatedSpeechMikes.Connected.Add(device);
            return device;
        }

        public DeviceWizardTests()
        {
            // The list is static and outlives a test instance, so every test starts with no device
            // connected.
            SimulatedSpeechMikes.Connected.Clear();
        }

        [Fact]
        public void ShowWizard_FinishWritesTheSettingsOfThePagesToTheSpeechMike()
        {
            SimulatedDevice device = Connect(SimulatedDeviceKind.SpeechMike, 3500);
            var driver = new DialogDriver
            {
                OnWizard = wizard =>
                {
                    // A wired SpeechMike shows four pages; the wireless test below shows an extra
                    // tpAirConnection page.
                    Assert.Equal(new[] { "tpWelcome", "tpScrollwheelTrackball", "tpMouseDevice", "tpComplete" }, TabPageNames(wizard));
                    DialogDriver.Click(wizard, "btnNext");
                    DialogDriver.Find<CheckBox>(wizard, "chEnableTrackball").Checked = true;
                    // Trackbar value 3 is written to the device as
                    // SpeechMikeTrackballSpeed.VeryFast (checked below).
                    DialogDriver.Find<TrackBar>(wizard, "tbTrackballSpeed").Value = 3;
                    DialogDriver.Find<CheckBox>(wizard, "chButtonClickSuppression").Checked = true;
                    DialogDriver.Click(wizard, "btnNext");
                    // With left-handed chosen, the checks below expect Button16 to carry the right
                    // mouse button and Button17 the left.
                    DialogDriver.Find<RadioButton>(wizard, "rbLeftHanded").Checked = true;
                    DialogDriver.Find<RadioButton>(wizard, "rbMotionControlMuteMic").Checked = true;
                    // Drag lock shows up as PickAndDrop 50 on the device.
                    DialogDriver.Find<CheckBox>(wizard, "chEnableDragLock").Checked = true;
                    DialogDriver.Click(wizard, "btnNext");
                    // On the last page the Next button reads as Finish, and the click after this
                    // check finishes the wizard.
                    Assert.Equal(DevConfWizResources.NEXT_BUTTON_TEXT_FINISH, DialogDriver.Find<Button>(wizard, "btnNext").Text);
                    DialogDriver.Click(wizard, "btnNext");
                }
            };

            enDevConfWizResult result = driver.Run(() => new DCWizard().ShowWizard(null, SpeechMikeDeviceType.SpeechMike));

            Assert.Equal(enDevConfWizResult.Success, result);
            // Finishing shows exactly one message box, with the device transfer title, which the
            // driver answers with OK by default.
            Assert.Equal(new[] { DevConfWizResources.TITLE_DEVICE_TRANSFER }, driver.MessageTitles);
            Assert.Equal(1, device.Configuration["Trackball"]);
            Assert.Equal((int)SpeechMikeTrackballSpeed.VeryFast, device.Configuration["TrackballSpeed"]);
            Assert.Equal(1, device.Configuration["SwitchClicks"]);
            Assert.Equal((int)SpeechMikeMotionControl.MuteMic, device.Configuration["MotionControl"]);
            Assert.Equal(50, device.Configuration["PickAndDrop"]);
            Assert.Equal((int)SpeechMikeConfigurationEvent.ActivateRightMouseButton, device.ButtonEvents[(int)SpeechMikeButton.Button16]);
            Assert.Equal((int)SpeechMikeConfigurationEvent.ActivateLeftMouseButton, device.ButtonEvents[(int)SpeechMikeButton.Button17]);
        }

        [Fact]
        public void ShowWizard_WirelessOutOfRangeOnFinishKeepsTheWizardOpenUntilTheUploadSucceeds()
        {
            SimulatedDevice device = Connect(SimulatedDeviceKind.SpeechMike, 4000, wireless: true);
            // The preset values show what the wizard reads from the device and what it leaves
            // alone.
            device.Configuration["SleepModeTime"] = 240;
            device.Configuration["SwitchOffTime"] = 120;
            var driver = new DialogDriver
            {
                OnWizard = wizard =>
                {
                    Assert.Equal(new[] { "tpWelcome", "tpScrollwheelTrackball", "tpMouseDevice", "tpAirConnection", "tpComplete" }, TabPageNames(wizard));
                    // Three clicks lead from the welcome page past the trackball and mouse pages
                    // to the air connection page.
                    for (int page = 0; page < 3; page++)
                    {
                        DialogDriver.Click(wizard, "btnNext");
                    }
                    ComboBox sleepMode = DialogDriver.Find<ComboBox>(wizard, "cmbSleepModeMinutes");
                    // SleepModeTime 240 is shown as "4 minutes".
                    Assert.Equal("4 minutes", sleepMode.Text);
                    // The last entry of the list is expected to be stored as SleepModeTime 0 after
                    // the upload.
                    sleepMode.SelectedIndex = sleepMode.Items.Count - 1;
                    DialogDriver.Find<CheckBox>(wizard, "chEnableHapticalWarning").Checked = true;
                    DialogDriver.Click(wizard, "btnNext");

                    // The device is made unreachable just before the finishing click.
                    device.OutOfRange = true;
                    DialogDriver.Click(wizard, "btnNext");
                    // The failed upload leaves the wizard open and the device unchanged (still
                    // 240), and the driver records an error message box.
                    Assert.True(wizard.Visible);
                    Assert.Equal(240, device.Configuration["SleepModeTime"]);

                    device.OutOfRange = false;
                    // Back in range, the same Finish button is clicked again and the upload
                    // succeeds, which adds the second message title.
                    DialogDriver.Click(wizard, "btnNext");
                }
            };

            enDevConfWizResult result = driver.Run(() => new DCWizard().ShowWizard(null, SpeechMikeDeviceType.SpeechMikeWireless));

            Assert.Equal(enDevConfWizResult.Success, result);
            Assert.Equal(new[] { DevConfWizResources.ERROR_OCCURED, DevConfWizResources.TITLE_DEVICE_TRANSFER }, driver.MessageTitles);
            Assert.Equal(0, device.Configuration["SleepModeTime"]);
            // SwitchOffTime is not written, so it keeps the preset 120.
            Assert.Equal(120, device.Configuration["SwitchOffTime"]);
            Assert.Equal(1, device.Configuration["Haptical"]);
        }

        [Fact]
        public void ShowWizard_FootControlNeedsAPedalStyleAndFinishAssignsThePedals()
        {
            SimulatedDevice device = Connect(SimulatedDeviceKind.FootControl, 2330);
            bool handsFreeModeSet = false;
            int audioControlReinitialisations = 0;
            DCWizard dcWizard = new DCWizard();
            // The handlers are attached before ShowWizard; the wizard reads hands-free mode as off
            // to begin with.
            dcWizard.GetHandsFreeMode += () => false;
            dcWizard.SetHandsFreeMode += handsFreeMode => handsFreeModeSet = handsFreeMode;
            dcWizard.ReInitializeAudioControl += () => audioControlReinitialisations++;
            var driver = new DialogDriver
            {
                OnWizard = wizard =>
                {
                    Button next = DialogDriver.Find<Button>(wizard, "btnNext");
                    DialogDriver.Click(wizard, "btnNext");
                    // On the pedal page Next stays disabled until a pedal style is chosen.
                    Assert.False(next.Enabled);
                    DialogDriver.Find<RadioButton>(wizard, "rbRewindFastForwardPlay").Checked = true;
                    Assert.True(next.Enabled);
                    DialogDriver.Find<CheckBox>(wizard, "chHandsFreeMode").Checked = true;
                    DialogDriver.Click(wizard, "btnNext");
                    DialogDriver.Click(wizard, "btnNext");
                }
            };

            enDevConfWizResult result = driver.Run(() => dcWizard.ShowWizard(null, SpeechMikeDeviceType.FootControl));

            Assert.Equal(enDevConfWizResult.Success, result);
            // Pedals 1, 2 and 3 get Rewind, FastForward and Play in that order, matching the
            // chosen style.
            Assert.Equal(new[] { (int)SpeechMikeControlDeviceEvent.Rewind, (int)SpeechMikeControlDeviceEvent.FastForward, (int)SpeechMikeControlDeviceEvent.Play },
                new[] { 1, 2, 3 }.Select(pedal => device.ButtonEvents[pedal]));
            Assert.True(handsFreeModeSet);
            // Finishing raises ReInitializeAudioControl exactly once.
            Assert.Equal(1, audioControlReinitialisations);
            Assert.Equal(enFootControlPedalStyle.RewindFastForwardPlay, dcWizard.GetFootControlPedalStyle());
        }

        [Fact]
        public void ResetDevice_LeavesTheDeviceWithTheFactoryConfiguration()
        {
            SimulatedDevice device = Connect(SimulatedDeviceKind.SpeechMike, 3200);
            // Non-factory values are set first so that the reset visibly overwrites each one.
            device.Configuration["Trackball"] = 0;
            device.Configuration["LowPowerMode"] = 1;
            device.Configuration["PickAndDrop"] = 50;
            device.ButtonEvents[(int)SpeechMikeButton.Button16] = (int)SpeechMikeConfigurationEvent.ActivateRightMouseButton;
            device.BarcodeTriggers[(int)SpeechMikeButton.Button16] = true;

            // ResetDevice works without any dialog, so no driver is needed.
            enDevConfWizResult result = new DCWizard().ResetDevice(SpeechMikeDeviceType.SpeechMike);

            Assert.Equal(enDevConfWizResult.Success, result);
            Assert.Equal(1, device.Configuration["Trackball"]);
            Assert.Equal(1, device.Configuration["ScrollWheel"]);
            Assert.Equal(0, device.Configuration["LowPowerMode"]);
            Assert.Equal(0, device.Configuration["PickAndDrop"]);
            Assert.Equal(1, device.Configuration["TrackballSpeed"]);
            // The reset does not add SleepModeTime for this wired device.
            Assert.False(device.Configuration.ContainsKey("SleepModeTime"));
            Assert.Equal((int)SpeechMikeConfigurationEvent.ActivateLeftMouseButton, device.ButtonEvents[(int)SpeechMikeButton.Button16]);
            // After the reset Button16 holds the left mouse button and Button06 the right one.
            Assert.Equal((int)SpeechMikeConfigurationEvent.ActivateRightMouseButton, device.ButtonEvents[(int)SpeechMikeButton.Button06]);
            Assert.False(device.BarcodeTriggers[(int)SpeechMikeButton.Button16]);
        }

        [Fact]
        public void GetDeviceInfo_ReadsNameFirmwareAndSerialNumberFromTheDevice()
        {
            SimulatedDevice device = Connect(SimulatedDeviceKind.SpeechMike, 3500);
            device.FirmwareVersionMajor = 2;
            device.FirmwareVersionMinor = 10;

            DeviceInfo deviceInfo;
            Assert.Equal(enDevConfWizResult.Success, new DCWizard().GetDeviceInfo(out deviceInfo));

            // The name is built from model number 3500, and the firmware from major 2 and minor 10
            // shown as "2.10".
            Assert.Equal("SpeechMike Premium 3500 (LFH3500)", deviceInfo.DeviceName);
            Assert.Equal("2.10", deviceInfo.FirmwareVersion);
            Assert.Equal(device.SerialNumber, deviceInfo.SerialNumber);

            // An encrypted serial number is reported as the ENCRYPTED resource text rather than
            // the device's value.
            device.SerialNumberEncrypted = true;
            new DCWizard().GetDeviceInfo(out deviceInfo);
            Assert.Equal(DevConfWizResources.ENCRYPTED, deviceInfo.SerialNumber);
        }

        [Fact]
        public void IsDevice_TellsTheModelsApart()
        {
            DCWizard dcWizard = new DCWizard();

            Assert.True(dcWizard.IsSpeechMikeDevice(3500));
            Assert.False(dcWizard.IsSpeechMikeDevice(2330));
            Assert.True(dcWizard.IsFootControlDevice(2330));
            Assert.False(dcWizard.IsFootControlDevice(3500));
            Assert.True(dcWizard.IsSpeechOneDevice(6001));
            Assert.False(dcWizard.IsSpeechOneDevice(3500));
        }

        [Fact]
        public void ShowWizard_WithNoDeviceAsksToRetryAndCancelEndsIt()
        {
            // With no device, the retry box is answered Cancel, the wizard never opens and the
            // result is Cancelled.
            var driver = new DialogDriver { AnswerMessage = box => DialogResult.Cancel };

            enDevConfWizResult result = driver.Run(() => new DCWizard().ShowWizard(null, SpeechMikeDeviceType.SpeechMike));

            Assert.Equal(enDevConfWizResult.Cancelled, result);
            Assert.Equal(new[] { DevConfWizResources.ERR_MESSAGE_TITLE_NO_DEVICE }, driver.MessageTitles);
            Assert.Equal(enDevConfWizResult.NoDeviceConnected, DCWizard.CheckNumberOfDevices(false, SpeechMikeDeviceType.SpeechMike));
        }

        [Fact]
        public void ShowWizard_WithTooManyDevicesOpensAfterOneIsUnpluggedAndRetried()
        {
            Connect(SimulatedDeviceKind.SpeechMike, 3500);
            SimulatedDevice second = Connect(SimulatedDeviceKind.SpeechMike, 3700);
            // Two SpeechMikes connected are counted as too many before any dialog is shown.
            Assert.Equal(enDevConfWizResult.TooManyDevicesConnected, DCWizard.CheckNumberOfDevices(false, SpeechMikeDeviceType.SpeechMike));
            var driver = new DialogDriver
            {
                AnswerMessage = box =>
                {
                    // Unplugging the second device before answering Retry lets the next check find
                    // exactly one device.
                    SimulatedSpeechMikes.Connected.Remove(second);
                    return DialogResult.Retry;
                },
                OnWizard = wizard => DialogDriver.Click(wizard, "btnCancel")
            };

            enDevConfWizResult result = driver.Run(() => new DCWizard().ShowWizard(null, SpeechMikeDeviceType.SpeechMike));

            Assert.Equal(enDevConfWizResult.Cancelled, result);
            Assert.Equal(new[] { DevConfWizResources.ERR_MESSAGE_TITLE_TOO_MUCH_DEVICES }, driver.MessageTitles);
            Assert.Equal(1, driver.WizardsShown);
        }

        [Fact]
        public void GetFootControlPedalStyle_RefusesAFootControlWithoutPedalSettings()
        {
            // With no device connected any exception is accepted; with a foot control connected
            // the specific pedal exception is required.
            Assert.ThrowsAny<Exception>(() => new DCWizard().GetFootControlPedalStyle());

            Connect(SimulatedDeviceKind.FootControl, 2310);

            Assert.Throws<PedalSettingsNotAvailableException>(() => new DCWizard().GetFootControlPedalStyle());
        }

        private static string[] TabPageNames(Form wizard)
        {
            // Returns the page names of tcWizardPages in tab order.
            return DialogDriver.Find<TabControl>(wizard, "tcWizardPages").TabPages.Cast<TabPage>().Select(page => page.Name).ToArray();
        }

        /// <summary>
        /// Runs code that shows modal dialogs on a UI thread of its own and acts on each dialog
        /// as it appears: the wizard dialog is handed to OnWizard, message boxes are answered by
        /// AnswerMessage and their titles kept.
        /// </summary>
        private sealed class DialogDriver
        {
            /// <summary>
            /// The timer ticks every 50 ms while a form stays open, so each form is recorded here
            /// and acted on only once.
            /// </summary>
            private readonly HashSet<Form> m_handledForms = new HashSet<Form>();
            /// <summary>
            /// Only the first exception is kept; later ones are dropped by the ?? assignments.
            /// </summary>
            private Exception m_error;

            /// <summary>
            /// By default the wizard is cancelled and message boxes are answered OK.
            /// </summary>
            public Action<Form> OnWizard { get; set; } = wizard => Click(wizard, "btnCancel");
            public Func<Form, DialogResult> AnswerMessage { get; set; } = box => DialogResult.OK;
            public List<string> MessageTitles { get; } = new List<string>();
            public int WizardsShown { get; private set; }

            public T Run<T>(Func<T> showDialogs)
            {
                T result = default(T);
                Thread uiThread = new Thread(() =>
                {
                    // A WinForms timer ticks through the message loop of the thread that created
                    // it, and a modal ShowDialog runs such a loop, so ticks arrive while
                    // showDialogs is blocked.
                    using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
                    {
                        timer.Tick += (sender, e) => HandleNewForms();
                        timer.Start();
                        try
                        {
                            // result is written on the UI thread and read only after Join has
                            // returned.
                            result = showDialogs();
                        }
                        catch (Exception exception)
                        {
                            m_error = m_error ?? exception;
                        }
                    }
                });
                // WinForms dialogs need a single-threaded apartment thread.
                uiThread.SetApartmentState(ApartmentState.STA);
                uiThread.Start();
                // Join gives up after one minute; a false result means a dialog never closed, and
                // the assert fails the test.
                Assert.True(uiThread.Join(TimeSpan.FromMinutes(1)), "The dialogs did not close.");
                if (m_error != null)
                {
                    // Rethrows the stored exception on the test thread and keeps its original
                    // stack trace.
                    ExceptionDispatchInfo.Capture(m_error).Throw();
                }
                return result;
            }

            public static T Find<T>(Control parent, string name) where T : Control
            {
                // Searches nested controls too; Single throws if the name matches no control or
                // more than one.
                return (T)parent.Controls.Find(name, true).Single();
            }

            public static void Click(Form wizard, string buttonName)
            {
                Find<Button>(wizard, buttonName).PerformClick();
            }

            private void HandleNewForms()
            {
                // Only forms of this thread: other tests may show their own.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f.Visible && m_handledForms.Add(f)).ToList())
                {
                    if (form is FrmDialogWizard)
                    {
                        WizardsShown++;
                        // BeginInvoke lets this tick handler return before OnWizard runs, so
                        // message boxes opened by its clicks are handled by later ticks.
                        form.BeginInvoke((MethodInvoker)(() => ActOnWizard(form)));
                    }
                    else
                    {
                        MessageTitles.Add(form.Text);
                        // Setting DialogResult on a modal form closes it and hands that result
                        // back to whatever showed it.
                        form.DialogResult = AnswerMessage(form);
                    }
                }
            }

            private void ActOnWizard(Form wizard)
            {
                try
                {
                    OnWizard(wizard);
                }
                catch (Exception exception)
                {
                    m_error = m_error ?? exception;
                    // Closing the wizard makes ShowWizard return, so Run can rethrow the error
                    // instead of waiting for the Join timeout.
                    wizard.Close();
                }
            }
        }
    }
}
