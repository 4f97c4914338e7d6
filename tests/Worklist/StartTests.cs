// The worklist program's start: its command line.
using Xunit;
using Zentevik.GALNENIA.SpeechExec.Worklist;

namespace Tests.Worklist
{
    public class StartTests
    {
        [Fact]
        public void TheSwitchesOfTheCommandLineAreReadWhateverTheirCaseAndPlace()
        {
            CommandLineInfo info = new CommandLineInfo(new[] { "/V", "/forcedhidden", "/p" });

            Assert.True(info.ViewProtected);
            Assert.True(info.ForcedHiddenMode);
            Assert.True(info.DPMProtected);
            // "/h" is not read out of "/forcedhidden".
            Assert.False(info.Hidden);
        }
    }
}
