using Zentevik.GALNENIA.SpeechExec.Recognition.Helpers;

namespace Zentevik.GALNENIA.SpeechExec.Containers
{
    /// <summary>
    /// The program's single instances of its environment information.
    /// </summary>
    public static partial class SingletonManager
    {
        public static DragonEnvironment DragonEnvironment { get; } = new DragonEnvironment();
    }
}
