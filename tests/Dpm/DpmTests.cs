using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using PIA.DpmCtrlLib;
using Stubs.Dpm;
using Xunit;
using Zentevik.GALNENIA.SpeechExec.DPM;
using Zentevik.GALNENIA.SpeechExec.DPM.Enums;

namespace Tests.Dpm
{
    /// <summary>
    /// The pocket device handler over the device control, with a simulated device whose drive is
    /// a temporary folder.
    /// </summary>
    public class DpmTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "DpmTests_" + Guid.NewGuid().ToString("N"));
        private readonly DpmHandler m_dpm = new DpmHandler();

        public DpmTests()
        {
            Directory.CreateDirectory(m_folder);
            // As DPMController does: the ready device is taken into use through OnDeviceReady.
            m_dpm.DPMEventDeviceReady += m_dpm.OnDeviceReady;
            m_dpm.RequestNumberOfDpms += () => SimulatedDpmDevice.Plugged.Length;
            m_dpm.Initialize("Author", "JOHN");
        }

        public void Dispose()
        {
            foreach (SimulatedDpmDevice device in SimulatedDpmDevice.Plugged) device.Unplug();
            m_dpm.Deinitialize();
            Directory.Delete(m_folder, true);
        }

        private SimulatedDpmDevice plugDeviceWithDictations(dpmDeviceType deviceType, params string[] fileNames)
        {
            string drive = Path.Combine(m_folder, "drive" + SimulatedDpmDevice.Plugged.Length);
            Directory.CreateDirectory(drive);
            foreach (string fileName in fileNames)
                File.WriteAllBytes(Path.Combine(drive, fileName), Enumerable.Range(0, 20000).Select(i => (byte)(i + fileName.Length)).ToArray());
            return SimulatedDpmDevice.Plug(drive, deviceType);
        }

        /// <summary>
        /// A device plugged in while the control reports the devices found at its start is
        /// reported on the control's thread.
        /// </summary>
        private static void waitUntilReady(DpmHandler dpm)
        {
            Assert.True(SpinWait.SpinUntil(() => dpm.IsReady, 5000));
        }

        /// <summary>Runs the action on each progress report of a copy that the device control sends to the handler.</summary>
        internal static void onCopyProgress(DpmHandler dpm, Action action)
        {
            var events = (_DDPMControlEvents_Event)typeof(DpmHandler).GetField("m_events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dpm);
            events.add_DPMEventFileOperationCopyProgress((operationId, progress) => action());
        }

        [Fact]
        public void WithTwoDevicesPluggedInNeitherIsTakenIntoUse()
        {
            plugDeviceWithDictations(dpmDeviceType.DPM3_9370);
            waitUntilReady(m_dpm);
            m_dpm.Deinitialize();

            plugDeviceWithDictations(dpmDeviceType.DPM4_8000);
            DpmHandler dpm = new DpmHandler();
            ManualResetEvent readyHandled = new ManualResetEvent(false);
            dpm.DPMEventDeviceReady += deviceId => { dpm.OnDeviceReady(deviceId); readyHandled.Set(); };
            dpm.RequestNumberOfDpms += () => SimulatedDpmDevice.Plugged.Length;
            // The devices already plugged in are reported after Initialize, on the control's thread.
            dpm.Initialize("Author", "JOHN");
            try
            {
                Assert.True(readyHandled.WaitOne(10000));
                Assert.True(dpm.IsConnected);
                Assert.False(dpm.IsReady);
            }
            finally
            {
                dpm.Deinitialize();
            }
        }

        [Fact]
        public void ADeviceOfATypeTheProgramDoesNotKnowIsAThirdPartyDevice()
        {
            plugDeviceWithDictations((dpmDeviceType)99);
            waitUntilReady(m_dpm);

            Assert.True(m_dpm.IsThirdPartyDeviceConnected);
            Assert.Equal(enDpmDeviceType.DPM_UNKNOWN, m_dpm.DpmDeviceType);
            Assert.False(m_dpm.IsDpm4Connected);
        }

        [Fact]
        public void SettingsExportedToAnIniFileComeBackOnImportAndGoToTheDevice()
        {
            string iniFile = Path.Combine(m_folder, "dpm_default.ini");
            m_dpm.SetRecordingFormatToQP();
            m_dpm.ExportSettings(iniFile, false);
            m_dpm.Deinitialize();

            DpmHandler dpm = new DpmHandler();
            dpm.DPMEventDeviceReady += dpm.OnDeviceReady;
            dpm.Initialize("Author", "MARY");
            try
            {
                Assert.False(dpm.IsRecordingFormatQP);
                dpm.ImportSettings(iniFile, false);
                Assert.True(dpm.IsRecordingFormatQP);

                SimulatedDpmDevice device = plugDeviceWithDictations(dpmDeviceType.DPM_9350_00);
                waitUntilReady(dpm);
                Assert.False(dpm.IsRecordingFormatQP);
                dpm.ImportSettings(iniFile, true);
                Assert.Equal(dpmCompressionMode.dpmQualityPlayNoSilenceComp, device.Settings.RecordingMode);
                // Both authors are on the device's author list, the importing one is preset.
                Assert.Equal("MARY", device.Settings.Keyword1String);
                Assert.Equal(new[] { "JOHN", "MARY" }, Enumerable.Range(0, 2).Select(i => device.Settings.get_KeywordContentString(0, i)));
            }
            finally
            {
                dpm.Deinitialize();
            }
        }
    }
}
