using Zentevik.GALNENIA.SpeechExec.Containers;

namespace Zentevik.GALNENIA.SpeechExec.SR
{
    /// <summary>
    /// Speech recognition: tells whether a recognition engine can be used. The engines are outside
    /// this program (see stubs/SpeechRecognition).
    /// </summary>
    public partial class SRController
    {
        private static readonly SRController s_instance = new SRController();

        public static SRController I
        {
            get { return s_instance; }
        }

        /// <summary>True when a speech recognition engine is installed.</summary>
        public bool IsAnySREnabled
        {
            get { return SingletonManager.DragonEnvironment.IsDragonInstalled; }
        }
    }
}
