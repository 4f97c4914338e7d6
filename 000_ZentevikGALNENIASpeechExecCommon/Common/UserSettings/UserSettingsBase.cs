using System.Collections.Generic;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.IDs;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings.SettingItems;

namespace Zentevik.GALNENIA.SpeechExec.Common.UserSettings
{
    /// <summary>
    /// The setting items of one user, by ID. A setting that is not stored is read as its
    /// SettingID's default, so the file holds only what was written. May be used from any thread.
    /// </summary>
    public abstract partial class UserSettingsBase
    {
        protected readonly Dictionary<string, SettingItemBase> m_Items = new Dictionary<string, SettingItemBase>();

        /// <summary>
        /// The stored item, or a new one holding the default; null when neither exists. A user's
        /// file holds the settings of the user's own role, so the role picks nothing more here.
        /// </summary>
        public SettingItemBase getItem(SettingID id, int role)
        {
            lock (m_Items)
            {
                if (m_Items.TryGetValue(id.Name, out SettingItemBase item))
                    return item;
            }
            return id.DefaultValue == null ? null : SettingItemBase.Create(id, id.DefaultValue);
        }

        /// <summary>Stores the value (bool, int or string), keeping the item's lock.</summary>
        public void setItem(SettingID id, object value)
        {
            lock (m_Items)
            {
                SettingItemBase item = SettingItemBase.Create(id, value);
                if (m_Items.TryGetValue(id.Name, out SettingItemBase old))
                    item.Locked = old.Locked;
                m_Items[id.Name] = item;
            }
        }

        /// <summary>Adds the item, or replaces the one with its ID.</summary>
        public void setItem(SettingItemBase item)
        {
            lock (m_Items)
                m_Items[item.ID] = item;
        }

        /// <summary>All stored items of the given kind, in the order they were stored.</summary>
        public T[] getItems<T>() where T : SettingItemBase
        {
            lock (m_Items)
                return m_Items.Values.OfType<T>().ToArray();
        }
    }
}
