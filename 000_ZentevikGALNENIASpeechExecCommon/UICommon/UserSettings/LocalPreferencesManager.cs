using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.Internal.Logging;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.UserSettings
{
    /// <summary>
    /// What this computer remembers for the user beyond the settings: which panels and bars were
    /// shown (per role), window states, the count of starts, the file being worked on (for the
    /// recovery after a crash) and the hidden dictation properties. Kept as key/value pairs in
    /// LocalPreferences.xml in the user's local application data; each store writes the file.
    /// </summary>
    public partial class LocalPreferencesManager
    {
        private static readonly Lazy<LocalPreferencesManager> s_Instance = new Lazy<LocalPreferencesManager>(() => new LocalPreferencesManager(
            Path.Combine(DirectoryHelper.LOCAL_USER_PREF_FOLDER, "LocalPreferences.xml")));

        private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>();

        public static LocalPreferencesManager I
        {
            get { return s_Instance.Value; }
        }

        public LocalPreferencesManager(string file)
        {
            LocalPreferencesFilePath = file;
            if (File.Exists(file))
            {
                foreach (XElement e in XElement.Load(file).Elements("Value"))
                    m_Values[(string)e.Attribute("Key")] = e.Value;
            }
        }

        public string LocalPreferencesFilePath { get; }

        /// <summary>Writes the preferences; a failure is logged and not passed on.</summary>
        public static void safeUpdatePreferences()
        {
            try
            {
                I.save();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>The stored state of a bar, panel or view item; null when none is stored.</summary>
        public UIItemInfo loadUIItemInfo(int role, string uiItemID)
        {
            string value = getValue("UIItem/" + role + "/" + uiItemID);
            return value == null ? null : new UIItemInfo(uiItemID, bool.Parse(value));
        }

        public void storeUIItemInfo(int role, UIItemInfo info)
        {
            setValue("UIItem/" + role + "/" + info.ID, info.Visible.ToString());
        }

        /// <summary>The window state stored for the form (by its name); Normal when none is stored.</summary>
        public FormWindowState getStoredFormState(Form form)
        {
            string value = getValue("FormState/" + form.Name);
            return value == null ? FormWindowState.Normal : (FormWindowState)Enum.Parse(typeof(FormWindowState), value);
        }

        public void StoreIncrementedNumberOfStartups()
        {
            setValue("NumberOfStartups", (LoadNumberOfStartups() + 1).ToString(CultureInfo.InvariantCulture));
        }

        public int LoadNumberOfStartups()
        {
            return int.Parse(getValue("NumberOfStartups") ?? "0", CultureInfo.InvariantCulture);
        }

        public bool LoadDoNotShowTeasers()
        {
            return bool.Parse(getValue("DoNotShowTeasers") ?? "False");
        }

        /// <summary>The role's hidden dictation property IDs; none when none are stored.</summary>
        public HiddenDictPropertiesInfo loadHiddenDictationPropertiesInfo(int role)
        {
            string value = getValue("HiddenDictProperties/" + role) ?? "";
            return new HiddenDictPropertiesInfo(value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>The dictation the role last had open and not closed properly; null when none.</summary>
        public LastFileInfo loadLastFile(int role)
        {
            string work = getValue("LastFile/" + role + "/Work");
            return work == null ? null : new LastFileInfo(work, getValue("LastFile/" + role + "/Orig") ?? "");
        }

        public void storeLastFile(int role, string workFileSpec, string origFileSpec)
        {
            lock (m_Values)
            {
                m_Values["LastFile/" + role + "/Work"] = workFileSpec;
                m_Values["LastFile/" + role + "/Orig"] = origFileSpec;
            }
            save();
        }

        public void clearLastFile(int role)
        {
            lock (m_Values)
            {
                m_Values.Remove("LastFile/" + role + "/Work");
                m_Values.Remove("LastFile/" + role + "/Orig");
            }
            save();
        }

        private string getValue(string key)
        {
            lock (m_Values)
                return m_Values.TryGetValue(key, out string value) ? value : null;
        }

        private void setValue(string key, string value)
        {
            lock (m_Values)
                m_Values[key] = value;
            save();
        }

        private void save()
        {
            XElement root;
            lock (m_Values)
                root = new XElement("LocalPreferences", m_Values.Select(kv => new XElement("Value", new XAttribute("Key", kv.Key), kv.Value)));
            Directory.CreateDirectory(Path.GetDirectoryName(LocalPreferencesFilePath));
            lock (this)
                root.Save(LocalPreferencesFilePath);
        }

        // A window's place and state, and the folder selected in the folder tree.
        /// <summary>Stores the form's state and its normal (not maximized) bounds, by the form's name.</summary>
        public void storeFormPlacement(Form form)
        {
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            lock (m_Values)
            {
                m_Values["FormState/" + form.Name] = form.WindowState.ToString();
                m_Values["FormBounds/" + form.Name] = string.Join(",", new[] { bounds.X, bounds.Y, bounds.Width, bounds.Height }
                    .Select(i => i.ToString(CultureInfo.InvariantCulture)));
            }
            save();
        }

        /// <summary>The normal bounds stored for the form; null when none are stored.</summary>
        public Rectangle? getStoredFormBounds(Form form)
        {
            string value = getValue("FormBounds/" + form.Name);
            if (value == null)
                return null;
            int[] v = value.Split(',').Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new Rectangle(v[0], v[1], v[2], v[3]);
        }

        public void storeSelectedFolderKey(string key)
        {
            setValue("SelectedFolder", key ?? "");
        }

        /// <summary>The key of the folder selected last; null when none is stored.</summary>
        public string loadSelectedFolderKey()
        {
            string value = getValue("SelectedFolder");
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
