/*
 * Pairs a control-device event key with a display name; both are set only by the constructor, and
 * ToString returns the name, so formatting an item as text shows it.
 */
namespace Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard
{
    public class FootControlPedalItem
    {
        public FootControlPedalItem(SpeechExec.AudioManager.Enums.SpeechMikeControlDeviceEvent key, string displayedName)
        {
            Key = key;
            DisplayedName = displayedName;
        }

        public Zentevik.GALNENIA.SpeechExec.AudioManager.Enums.SpeechMikeControlDeviceEvent Key
        {
            get;
            private set;
        }

        public string DisplayedName
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns DisplayedName unchanged, so a null name passed to the constructor comes back as
        /// null here.
        /// </summary>
        public override string ToString()
        {
            return DisplayedName;
        }
    }
}
