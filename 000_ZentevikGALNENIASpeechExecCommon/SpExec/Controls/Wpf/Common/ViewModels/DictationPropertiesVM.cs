using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DictionaryProperties;

namespace SpExec.Controls.Wpf.Common.ViewModels
{
    /// <summary>
    /// View model of the dictation properties a WPF view shows and edits: one item per property,
    /// each with its value and whether it may be edited.
    /// </summary>
    public partial class DictationPropertiesVM : INotifyPropertyChanged
    {
        public DictationPropertiesVM()
        {
            Properties = new ObservableCollection<DictationPropertyItemVM>(
                DictationPropertyDictionary.All.Select(info => new DictationPropertyItemVM(info)));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<DictationPropertyItemVM> Properties { get; private set; }

        /// <summary>The values of the displayed properties that are enabled for editing, by property ID.</summary>
        public Dictionary<string, object> GetEnabledPropertyValues(string[] displayedProperties)
        {
            return Properties.Where(p => p.IsEnabled && displayedProperties.Contains(p.Information.PropertyIdentifier, StringComparer.OrdinalIgnoreCase))
                .ToDictionary(p => p.Information.PropertyIdentifier, p => p.Value);
        }

        /// <summary>Shows the given values (by property ID).</summary>
        public void UpdateProperties(Dictionary<string, object> propValues)
        {
            foreach (DictationPropertyItemVM item in Properties)
            {
                object value;
                if (propValues.TryGetValue(item.Information.PropertyIdentifier, out value))
                    item.Value = value;
            }
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("Properties"));
        }
    }

    /// <summary>One property shown by DictationPropertiesVM.</summary>
    public partial class DictationPropertyItemVM : INotifyPropertyChanged
    {
        private object m_value;

        public DictationPropertyItemVM(IDictationPropertyInformation info)
        {
            Information = info;
            IsEnabled = info.EditableByUser;
            m_value = info.DefaultValue;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IDictationPropertyInformation Information { get; private set; }

        public string DisplayName
        {
            get { return Information.DisplayName; }
        }

        public bool IsEnabled { get; set; }

        public object Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
            }
        }
    }
}
