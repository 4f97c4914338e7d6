/*
 * Writes the user-editable property values of a dictation to an XML file, one Property element
 * each, with the identifier in an id attribute and the value as text, but only while the store
 * setting is on. Each save replaces the whole file, so the file only ever holds one dictation's
 * values.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers.DictPropHelpers
{
    /// <summary>
    /// Keeps the values of the properties the user edits (author, worktype, comment...) of the
    /// last finished dictation, when the setting Dict_StoreEditableProperties is on, in
    /// StoredDictationProperties.xml in the user's local application data.
    /// </summary>
    internal partial class StorePropertyController
    {
        internal static StorePropertyController I { get; } = new StorePropertyController();

        /// <summary>
        /// Settable, so the file can be placed elsewhere; the save creates the folder of whatever
        /// path is set here.
        /// </summary>
        internal string StoreFileSpec { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zentevik", "SpeechExec", "StoredDictationProperties.xml");

        internal bool Enabled
        {
            get
            {
                BoolSettingItem item = UserSettController.I.getBoolItem(SettingIDs.Dict_StoreEditableProperties);
                // A missing setting item counts as off, so nothing is stored then.
                return item != null && item.BoolValue;
            }
        }

        internal void SaveEditablePropertiesIfEnabled(IDictationProperty dict)
        {
            Trace.LogEnter("StorePropertyController", "SaveEditablePropertiesIfEnabled");
            if (dict == null || !Enabled)
                return;
            XElement root = new XElement("StoredDictationProperties",
                DictContWrapper.AllDictPropInfos.Where(i => i.EditableByUser).Select(i =>
                {
                    object value = null;
                    dict.GetCustomProperty(i.PropertyIdentifier, true, ref value);
                    // A property without a value yields null, which LINQ to XML ignores as
                    // content, so it gets no element; values are written in invariant culture, the
                    // same whatever the user's regional settings.
                    return value == null ? null : new XElement("Property", new XAttribute("id", i.PropertyIdentifier),
                        Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                }));
            // CreateDirectory does nothing when the folder exists; without it the first save would
            // fail on a missing folder.
            Directory.CreateDirectory(Path.GetDirectoryName(StoreFileSpec));
            // Overwrites any file saved earlier.
            root.Save(StoreFileSpec);
        }
    }
}
