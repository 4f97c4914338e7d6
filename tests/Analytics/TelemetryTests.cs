using System.IO;
using System.Linq;
using Stubs.Telemetry;
using Zentevik.GALNENIA.SpeechExec.Analytics;
using Xunit;

namespace Tests.Analytics
{
    public class TelemetryTests
    {
        [Fact]
        public void ArgumentsOfAPlainRecordingReachTheTelemetryService()
        {
            SEProTelemetryArguments args = SEProTelemetryHelper.GetTelemetryArguments(@"C:\Dict\Letter.WAV", 1001, true, true);
            Assert.Equal("wav", args.FileExtension);
            Assert.Equal("2", args.DictationLength);
            Assert.Equal("yes", args.IsEncrypted);
            Assert.Null(args.DragonNaturallySpeakingEdition);

            SEProTelemetry.TrackEvent(SEProTelemetryHelper.SEProTelemetryEvent_TranscriptionFinished,
                ("fileExtension", args.FileExtension), ("DragonNaturallySpeakingEdition", args.DragonNaturallySpeakingEdition));

            string sent = File.ReadAllLines(TelemetryServiceStandIn.EventLogPath).Last();
            Assert.EndsWith(" Transcription finished fileExtension=wav", sent);
        }
    }
}
