using System.IO;
using System.Xml.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;

namespace Zentevik.GALNENIA.SpeechExec.Common.UserSettings
{
    /// <summary>
    /// A user's settings, kept in a plain XML file: &lt;UserSettings&gt; with one element per
    /// item, e.g. &lt;BoolSettingItem ID="WL_AutoLogon" Locked="false"&gt;True&lt;/BoolSettingItem&gt;.
    /// An administrator locks an item by setting its Locked attribute.
    /// </summary>
    public partial class UserSettings : UserSettingsBase
    {
        /// <summary>Reads the file's items over the ones held; a missing file adds nothing.</summary>
        public void load(string file)
        {
            if (!File.Exists(file))
                return;

            foreach (XElement element in XDocument.Load(file).Root.Elements())
            {
                SettingItemBase item = SettingItemBase.FromXml(element);
                if (item != null)
                    setItem(item);
            }
        }

        public void save(string file)
        {
            XElement root = new XElement("UserSettings");
            lock (m_Items)
            {
                foreach (SettingItemBase item in m_Items.Values)
                    root.Add(item.ToXml());
            }

            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            root.Save(file);
        }
    }
}
