using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;

namespace Zentevik.GALNENIA.SpeechExec.Common.SystemSettings
{
    /// <summary>
    /// The licensing values, kept in the user's settings folder in the plain file
    /// LicensingSettings.txt, one "name=value" line each: the licensing mode, the day the trial
    /// began, the latest day it was counted on and whether it has run out. Every read goes to the file and every write saves it.
    /// </summary>
    public partial class LicensingSettings
    {
        private static readonly object s_lock = new object();

        /// <summary>The settings file; in the user's application data unless set otherwise.</summary>
        public static string SettingsFilePath { get; internal set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zentevik", "SpeechExec", "LicensingSettings.txt");

        /// <summary>The licensing mode in force; Trial while no licence has been stored.</summary>
        public static SpeechExecLicenseType StoredLicensingMode
        {
            get
            {
                SpeechExecLicenseType mode;
                return Enum.TryParse(Read("LicensingMode"), out mode) ? mode : SpeechExecLicenseType.Trial;
            }
            set { Write("LicensingMode", value.ToString()); }
        }

        /// <summary>The day the trial period began; null before the first start.</summary>
        public static DateTime? TrialStartDate
        {
            get { return ReadDate("TrialStartDate"); }
            set { WriteDate("TrialStartDate", value); }
        }

        /// <summary>The latest day the trial was counted on; null before the first start.</summary>
        public static DateTime? TrialLastSeenDate
        {
            get { return ReadDate("TrialLastSeenDate"); }
            set { WriteDate("TrialLastSeenDate", value); }
        }

        /// <summary>Set once the trial has run out, and kept whatever the clock says later.</summary>
        public static bool IsTrialExpired
        {
            get { return Read("TrialExpired") == bool.TrueString; }
            set { Write("TrialExpired", value.ToString()); }
        }

        private static DateTime? ReadDate(string name)
        {
            DateTime date;
            return DateTime.TryParseExact(Read(name), "yyyy-MM-dd", CultureInfo.InvariantCulture,
                DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }

        private static void WriteDate(string name, DateTime? value)
        {
            Write(name, value.HasValue ? value.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : null);
        }

        private static string Read(string name)
        {
            string value;
            lock (s_lock)
                return Load().TryGetValue(name, out value) ? value : null;
        }

        private static void Write(string name, string value)
        {
            lock (s_lock)
            {
                Dictionary<string, string> values = Load();
                values[name] = value;
                Directory.CreateDirectory(Path.GetDirectoryName(SettingsFilePath));
                File.WriteAllLines(SettingsFilePath, values.Where(v => v.Value != null).Select(v => v.Key + "=" + v.Value));
            }
        }

        private static Dictionary<string, string> Load()
        {
            var values = new Dictionary<string, string>();
            if (File.Exists(SettingsFilePath))
            {
                foreach (string line in File.ReadAllLines(SettingsFilePath))
                {
                    int pos = line.IndexOf('=');
                    if (pos > 0)
                        values[line.Substring(0, pos)] = line.Substring(pos + 1);
                }
            }
            return values;
        }
    }
}
