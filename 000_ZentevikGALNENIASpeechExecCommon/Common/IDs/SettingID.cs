namespace Zentevik.GALNENIA.SpeechExec.Common.IDs
{
    /// <summary>
    /// Names one user setting and gives the value it has while the user's settings file holds
    /// none (a bool, an int or a string; null for a setting that is absent until it is written).
    /// </summary>
    public partial class SettingID
    {
        public SettingID(string name, object defaultValue)
        {
            Name = name;
            DefaultValue = defaultValue;
        }

        public string Name { get; }

        public object DefaultValue { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
