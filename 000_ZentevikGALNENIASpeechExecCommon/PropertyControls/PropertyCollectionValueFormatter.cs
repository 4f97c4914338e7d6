using Zentevik.GALNENIA.SpeechExec.DictController;

namespace Zentevik.GALNENIA.SpeechExec.PropertyControls
{
    /// <summary>
    /// The one formatter of property values the program uses, set at start with the texts for
    /// yes and no (English until then).
    /// </summary>
    public partial class PropertyCollectionValueFormatter
    {
        private static readonly PropertyCollectionValueFormatter s_instance = new PropertyCollectionValueFormatter();
        private PropertyValueFormatter m_formatter = new PropertyValueFormatter("Yes", "No");

        public static PropertyCollectionValueFormatter I
        {
            get { return s_instance; }
        }

        public void Initialize(PropertyValueFormatter formatter)
        {
            m_formatter = formatter;
        }

        public string Format(IDictationPropertyInformation info, object value)
        {
            return m_formatter.Format(info, value);
        }
    }
}
