using System;
using System.Collections.Generic;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec.DictController;
using Zentevik.GALNENIA.SpeechExec.DictionaryProperties;

namespace SpExec.Controls.Wpf.Common.ViewModels
{
    /// <summary>
    /// View model of the dictation properties a WPF view shows and edits: one item per property,
    /// each with its value and whether it may be edited.
    /// </summary>
    public partial class DictationPropertiesVM
    {
        public List<DictationPropertyItemVM> Properties { get; } =
            DictationPropertyDictionary.All.Select(info => new DictationPropertyItemVM(info)).ToList();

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
        }
    }

    /// <summary>One property shown by DictationPropertiesVM.</summary>
    public partial class DictationPropertyItemVM
    {
        public DictationPropertyItemVM(IDictationPropertyInformation info)
        {
            Information = info;
            Value = info.DefaultValue;
        }

        public IDictationPropertyInformation Information { get; }

        public bool IsEnabled => Information.EditableByUser;

        public object Value { get; set; }
    }
}
