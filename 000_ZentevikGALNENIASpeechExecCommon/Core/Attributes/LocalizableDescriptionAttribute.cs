/*
 * Reads the description text by key from the ResourceManager of a string resource class on every
 * read, so the text follows the current UI language.
 */
using System;
using System.ComponentModel;
using System.Resources;

namespace Zentevik.GALNENIA.SpeechExec.Core.Attributes
{
    /// <summary>
    /// A description read, in the current UI language, from the ResourceManager of a string class.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public partial class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        private readonly string _resourceKey;
        private readonly Type _resourceType;

        public LocalizableDescriptionAttribute(string resourceKey, Type resourceType)
        {
            _resourceKey = resourceKey;
            _resourceType = resourceType;
        }

        public override string Description
        {
            get
            {
                // The resource class must have a static ResourceManager property, public or not,
                // which is found by reflection.
                var resourceManager = (ResourceManager)_resourceType.GetProperty("ResourceManager", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(null, null);
                // A key that the resources lack shows as the key itself rather than as null.
                return resourceManager.GetString(_resourceKey) ?? _resourceKey;
            }
        }
    }
}
