// Example of the device configuration wizard (004): opens it for the connected SpeechMike as the
// worklist does, then prints the wizard's result and what the simulated device holds.
using System;
using System.Linq;
using System.Windows.Forms;
using Stubs.SpeechMike;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;
using Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard;

namespace DeviceWizardExample
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();

            enDevConfWizResult result = new DCWizard().ShowWizard(null, SpeechMikeDeviceType.SpeechMike);

            Console.WriteLine("Wizard result: " + result);
            foreach (SimulatedDevice device in SimulatedSpeechMikes.Connected)
            {
                Console.WriteLine("LFH {0}: {1}; buttons {2}", device.LFHNumber,
                    string.Join(", ", device.Configuration.Select(value => value.Key + "=" + value.Value)),
                    string.Join(", ", device.ButtonEvents.Select(button => (SpeechMikeButton)button.Key + "=" + (SpeechMikeConfigurationEvent)button.Value)));
            }
        }
    }
}
