using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SpExec.WebDrive.Client.Activation.ClientSettings
{
    /// <summary>
    /// Typed access to the APPSETTINGS values, which are stored as invariant text ("True", "42").
    /// </summary>
    public static class AppSettingsExtensions
    {
        /// <summary>The setting's value, or defaultValue when it is missing or not of type T.</summary>
        public static T GetSettingValue<T>(this DSAPPSETTINGS.APPSETTINGSDataTable table, string id, T defaultValue)
        {
            string text = table.FindByID(id)?.Value;
            if (text == null)
                return defaultValue;

            try
            {
                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
        }

        /// <summary>Writes the value, giving the row a new SettingVersion when it changes.</summary>
        public static void SetSettingValue<T>(this DSAPPSETTINGS.APPSETTINGSDataTable table, string id, T value)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            DSAPPSETTINGS.APPSETTINGSRow row = table.FindByID(id);
            if (row == null)
            {
                table.AddAPPSETTINGSRow(Guid.NewGuid().ToString("N"), id, text);
            }
            else if (row.Value != text)
            {
                row.Value = text;
                row.SettingVersion = Guid.NewGuid().ToString("N");
            }
        }

        /// <summary>
        /// A setting holding account id and folder id pairs ("12:guid;13:guid"), or null when it
        /// is not set.
        /// </summary>
        public static IDictionary<int, Guid> GetSettingDictionary(this DSAPPSETTINGS.APPSETTINGSDataTable table, string id)
        {
            string text = table.GetSettingValue(id, string.Empty);
            if (text.Length == 0)
                return null;

            return text.Split(';').Select(pair => pair.Split(':'))
                .ToDictionary(pair => int.Parse(pair[0], CultureInfo.InvariantCulture), pair => Guid.Parse(pair[1]));
        }

        /// <summary>Sets the setting to the one pair of account id and folder id.</summary>
        public static void SetSettingDictionary(this DSAPPSETTINGS.APPSETTINGSDataTable table, string id, int subscriptionId, Guid folderId)
        {
            table.SetSettingValue(id, subscriptionId.ToString(CultureInfo.InvariantCulture) + ":" + folderId);
        }
    }
}
