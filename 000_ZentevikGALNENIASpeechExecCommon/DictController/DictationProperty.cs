/*
 * Loads, holds and saves the properties of one dictation as values in a map keyed by property ID.
 * Load reads the Property elements of the XML file through
 * DictationPropertyDictionary.ConvertValue or, when only the sound file exists, takes the creation
 * time, last write time and length from the sound. SetCustomProperty changes memory only, until
 * SaveDictationProperties writes every value back. The typed members read through
 * GetCustomProperty, so a value that is not stored falls back to the dictionary's default. Clone
 * copies the map for the controller's cache.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Zentevik.GALNENIA.SpeechExec.DictionaryProperties;

namespace Zentevik.GALNENIA.SpeechExec.DictController
{
    /// <summary>
    /// The properties of one dictation, kept in "&lt;sound file&gt;.xml" beside the sound file:
    /// &lt;DictationProperties&gt;&lt;Property id="Author"&gt;...&lt;/Property&gt;...&lt;/DictationProperties&gt;,
    /// values written invariantly. A sound file without a properties file gets its creation time
    /// and length from the sound file; a properties file without its sound (a dictation whose sound
    /// is not downloaded yet) has an empty DictationFileName.
    /// </summary>
    public partial class DictationProperty : IDictationProperty
    {
        /// <summary>
        /// Always the sound path, never the ".xml" path: Load passes it through GetSoundFileName
        /// and Clone copies it. XMLFileName and the special instruction name are derived from it.
        /// </summary>
        private readonly string m_sSoundFile;
        /// <summary>
        /// Case-insensitive, so "author" and "Author" share one entry; if the XML has two ids
        /// differing only in case, the later element wins in Load.
        /// </summary>
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private DictationProperty(string sSoundFile)
        {
            m_sSoundFile = sSoundFile;
        }

        /// <summary>The sound file of a dictation path given as the sound file or its properties file.</summary>
        public static string GetSoundFileName(string sDictFileSpec)
        {
            // "c:\d\memo.dss.xml" gives "c:\d\memo.dss" (4 is the length of ".xml", matched in any
            // case); any other path, a sound file included, comes back unchanged.
            return sDictFileSpec.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? sDictFileSpec.Substring(0, sDictFileSpec.Length - 4) : sDictFileSpec;
        }

        /// <summary>
        /// The properties of the dictation, or null when neither its sound nor its properties file exists.
        /// </summary>
        public static DictationProperty Load(string sDictFileSpec)
        {
            DictationProperty dp = new DictationProperty(GetSoundFileName(sDictFileSpec));
            // Taken before the XML check, but it only matters when there is no properties file.
            bool bSound = File.Exists(dp.m_sSoundFile);
            if (File.Exists(dp.XMLFileName))
            {
                XmlDocument doc = new XmlDocument();
                // FileShare.ReadWrite lets loading succeed while another process has the file open
                // for writing.
                using (FileStream fs = new FileStream(dp.XMLFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    doc.Load(fs);
                // Only Property children of the root are read; a Property without an id attribute
                // is stored under the empty ID, and a repeated id keeps the last value.
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("Property"))
                {
                    string sID = e.GetAttribute("id");
                    dp.m_values[sID] = DictationPropertyDictionary.ConvertValue(sID, e.InnerText);
                }
            }
            else if (bSound)
            {
                // These values exist only in memory; the properties file is created only if
                // SaveDictationProperties is called later.
                dp.m_values["CreationDateTime"] = File.GetCreationTime(dp.m_sSoundFile);
                dp.m_values["LastModified"] = File.GetLastWriteTime(dp.m_sSoundFile);
                dp.m_values["DictationLength"] = DictationFileAudioInformation.Read(dp.m_sSoundFile).LengthMilliseconds;
            }
            else
                return null;
            return dp;
        }

        public string DictationFileName
        {
            // The empty string, not null, marks a dictation whose properties file exists without
            // its sound.
            get { return File.Exists(m_sSoundFile) ? m_sSoundFile : ""; }
        }

        public string XMLFileName
        {
            get { return m_sSoundFile + ".xml"; }
        }

        public void GetCustomProperty(string sPropertyID, ref object oValue)
        {
            GetCustomProperty(sPropertyID, false, ref oValue);
        }

        public void GetCustomProperty(string sPropertyID, bool bStoredValueOnly, ref object oValue)
        {
            object value;
            // A stored value always wins, even when it equals the default, and it is returned
            // exactly as stored.
            if (m_values.TryGetValue(sPropertyID, out value))
                oValue = value;
            else if (bStoredValueOnly)
                oValue = null;
            else
            {
                // An ID with neither a stored value nor an entry in the dictionary yields null.
                IDictationPropertyInformation info = DictationPropertyDictionary.Get(sPropertyID);
                oValue = info == null ? null : info.DefaultValue;
            }
        }

        public void SetCustomProperty(string sPropertyID, object oValue)
        {
            // Null removes the entry, so later reads give the default again and Save writes no
            // element for that ID.
            if (oValue == null)
                m_values.Remove(sPropertyID);
            else
                m_values[sPropertyID] = DictationPropertyDictionary.ConvertValue(sPropertyID, oValue);
        }

        /// <summary>
        /// Writes the properties file through a temporary file, so that a failed write leaves the
        /// old file whole. A read-only properties file is not overwritten (UnauthorizedAccessException).
        /// </summary>
        public void SaveDictationProperties()
        {
            // Checked before anything is written, so a read-only file leaves no temporary file
            // behind and nothing changed.
            if (File.Exists(XMLFileName) && (File.GetAttributes(XMLFileName) & FileAttributes.ReadOnly) != 0)
                throw new UnauthorizedAccessException("The dictation properties file is read-only: " + XMLFileName);
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("DictationProperties");
            doc.AppendChild(root);
            foreach (KeyValuePair<string, object> kv in m_values)
            {
                XmlElement e = doc.CreateElement("Property");
                e.SetAttribute("id", kv.Key);
                // DateTime uses the round-trip "o" format, which keeps the kind and fractional
                // seconds; other values use the invariant culture, so decimals do not depend on
                // the user's locale.
                e.InnerText = kv.Value is DateTime ? ((DateTime)kv.Value).ToString("o", CultureInfo.InvariantCulture) :
                    Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                root.AppendChild(e);
            }
            // If doc.Save fails, the old file is untouched; File.Move does not overwrite, which is
            // why the old file is deleted first.
            string sTmp = XMLFileName + ".tmp";
            doc.Save(sTmp);
            if (File.Exists(XMLFileName))
                File.Delete(XMLFileName);
            File.Move(sTmp, XMLFileName);
        }

        /// <summary>
        /// The cast unboxes, so the stored or default value must already be exactly of type T (an
        /// int property must hold an int, not a long).
        /// </summary>
        private T get<T>(string sID)
        {
            object o = null;
            GetCustomProperty(sID, ref o);
            return (T)o;
        }

        public enDictationState State
        {
            // Stored as an int; a number that matches no enDictationState member is passed through
            // as that number.
            get { return (enDictationState)get<int>("Status"); }
            set { SetCustomProperty("Status", (int)value); }
        }

        public string Author { get { return get<string>("Author"); } set { SetCustomProperty("Author", value); } }
        public string LastUserName { get { return get<string>("LastUserName"); } set { SetCustomProperty("LastUserName", value); } }
        public string DictationId { get { return get<string>("DictationId"); } set { SetCustomProperty("DictationId", value); } }
        public int Priority { get { return get<int>("Priority"); } set { SetCustomProperty("Priority", value); } }
        public DictationType DictationType { get { return (DictationType)get<int>("DictationType"); } set { SetCustomProperty("DictationType", (int)value); } }
        public DateTime CreationDateTime { get { return get<DateTime>("CreationDateTime"); } }
        public DateTime LastModificationDateTime { get { return get<DateTime>("LastModified"); } }
        public int DictationLength { get { return get<int>("DictationLength"); } }
        public int DictationPosition { get { return get<int>("DictationPosition"); } set { SetCustomProperty("DictationPosition", value); } }
        public int TranscriptionPosition { get { return get<int>("TranscriptionPosition"); } set { SetCustomProperty("TranscriptionPosition", value); } }
        public int RecognitionPosition { get { return get<int>("RecognitionPosition"); } set { SetCustomProperty("RecognitionPosition", value); } }
        public int CorrectionPosition { get { return get<int>("CorrectionPosition"); } set { SetCustomProperty("CorrectionPosition", value); } }
        public bool Encrypted { get { return get<bool>("Encrypted"); } }
        public bool Locked { get { return get<bool>("Locked"); } }
        public bool IsSrDictation { get { return get<bool>("IsSrDictation"); } }
        public string MainDocumentFileName { get { return get<string>("MainDocumentFileName"); } set { SetCustomProperty("MainDocumentFileName", value); } }
        public int SELiveLastDictationErrorCode { get { return get<int>("SELiveLastDictationErrorCode"); } set { SetCustomProperty("SELiveLastDictationErrorCode", value); } }
        public string SELiveLastDictationErrorText { get { return get<string>("SELiveLastDictationErrorText"); } set { SetCustomProperty("SELiveLastDictationErrorText", value); } }

        /// <summary>Kept as one string, the names separated by '|' (a character no file name has).</summary>
        public string[] AttachedDocuments
        {
            // "a.doc|b.pdf||" gives two names; empty entries from doubled or trailing separators
            // are dropped.
            get { return get<string>("AttachedDocuments").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries); }
        }

        public string SpecialInstructionFileName
        {
            get
            {
                // For "c:\d\memo.dss" this checks "c:\d\memoi.dss" and, like DictationFileName,
                // returns "" when that file is absent.
                string s = DictationFileManager.GetSpecialInstructionFileName(m_sSoundFile);
                return File.Exists(s) ? s : "";
            }
        }

        /// <summary>A copy with the same values, for the property cache.</summary>
        internal DictationProperty Clone()
        {
            // The map is new, so setting a value on the copy or the original affects only that
            // one; the value objects themselves are shared.
            DictationProperty dp = new DictationProperty(m_sSoundFile);
            foreach (KeyValuePair<string, object> kv in m_values)
                dp.m_values[kv.Key] = kv.Value;
            return dp;
        }
    }
}
