// Stand-in for the installed speech recognition engine's environment: no recognition engine is
// installed on this machine, so it reports none.
namespace Zentevik.GALNENIA.SpeechExec.Recognition.Helpers
{
    public partial class DragonEnvironment
    {
        public bool IsDragonInstalled { get; set; }
        public DragonProductInfo DragonProductInfo { get; set; } = new DragonProductInfo();
        public int DragonMajorVersion { get; set; }
        public int DragonMinorVersion { get; set; }
    }

    public partial class DragonProductInfo
    {
        public string DragonProduct { get; set; }
    }
}
