using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Zentevik.GALNENIA.SpeechExec.Common.UserSettings
{
    /// <summary>
    /// The values a user typed into a dictation property's list box that the list did not offer,
    /// per property ID, so that the list offers them next time. Kept in CustomStrings.xml in the
    /// user's application data.
    /// </summary>
    public partial class UserCustomStringsController
    {
        public static UserCustomStringsController I { get; } = new UserCustomStringsController(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zentevik", "SpeechExec", "CustomStrings.xml"));

        public UserCustomStringsController(string file)
        {
            CustomStringProperties = new CustomStringPropertyCollection(file);
        }

        /// <summary>Whether typed values are remembered.</summary>
        public bool Enabled { get; set; } = true;

        public CustomStringPropertyCollection CustomStringProperties { get; }

        public IEnumerable<string> GetCustomStringsByPropertyID(string propertyID)
        {
            return CustomStringProperties.Get(propertyID);
        }
    }

    /// <summary>The remembered values by property ID; each Add is written to the file at once.</summary>
    public partial class CustomStringPropertyCollection
    {
        private readonly string m_File;
        private XElement m_Root;

        public CustomStringPropertyCollection(string file)
        {
            m_File = file;
        }

        public void Add(string propertyID, string value)
        {
            lock (this)
            {
                Root.Add(new XElement("Value", new XAttribute("PropertyID", propertyID), value));
                Directory.CreateDirectory(Path.GetDirectoryName(m_File));
                Root.Save(m_File);
            }
        }

        public string[] Get(string propertyID)
        {
            lock (this)
                return Root.Elements("Value").Where(e => (string)e.Attribute("PropertyID") == propertyID).Select(e => e.Value).ToArray();
        }

        private XElement Root
        {
            get { return m_Root ?? (m_Root = File.Exists(m_File) ? XElement.Load(m_File) : new XElement("CustomStrings")); }
        }
    }
}
