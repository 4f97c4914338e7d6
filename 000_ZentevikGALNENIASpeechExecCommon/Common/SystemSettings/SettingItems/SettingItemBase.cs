using System;
using System.Xml.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;

namespace Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems
{
    /// <summary>
    /// One stored setting: its ID, whether the administrator locked it, and its value as it is
    /// kept in the settings file (one element per item, named after the item's class).
    /// </summary>
    public abstract partial class SettingItemBase
    {
        protected SettingItemBase(string id)
        {
            ID = id;
        }

        public string ID { get; }

        /// <summary>
        /// Set by the administrator in the settings file; the user interface then keeps the
        /// user from changing the setting.
        /// </summary>
        public bool Locked { get; set; }

        /// <summary>The value as text, as it is written in the settings file.</summary>
        public abstract string ValueText { get; set; }

        public virtual XElement ToXml()
        {
            return new XElement(GetType().Name, new XAttribute("ID", ID), new XAttribute("Locked", Locked), ValueText);
        }

        /// <summary>A new item holding the value (bool, int or string) under the setting's name.</summary>
        public static SettingItemBase Create(SettingID id, object value)
        {
            if (value is bool b) return new BoolSettingItem(id.Name, b);
            if (value is int i) return new IntSettingItem(id.Name, i);
            if (value is string s) return new StringSettingItem(id.Name, s);
            throw new ArgumentException("No setting item holds a " + value?.GetType().Name, nameof(value));
        }

        /// <summary>The item that ToXml wrote; null for an element of another kind.</summary>
        public static SettingItemBase FromXml(XElement element)
        {
            string id = (string)element.Attribute("ID");
            SettingItemBase item;
            switch (element.Name.LocalName)
            {
                case nameof(BoolSettingItem): item = new BoolSettingItem(id, false); break;
                case nameof(IntSettingItem): item = new IntSettingItem(id, 0); break;
                case nameof(StringSettingItem): item = new StringSettingItem(id, ""); break;
                case nameof(HotkeySettingItem): item = new HotkeySettingItem(id, 0); break;
                case nameof(FolderItem): item = FolderItem.FromXml(id, element); break;
                default: return null;
            }
            item.ValueText = element.Value;
            item.Locked = (bool?)element.Attribute("Locked") ?? false;
            return item;
        }
    }
}
