using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Zentevik.GALNENIA.SpeechExec.Core
{
    /// <summary>Fills placeholders into texts.</summary>
    public partial class StringFormatHelper
    {
        /// <summary>
        /// Replaces every occurrence of each placeholder (the key, as written, e.g. "%AUTHOR%") by
        /// its value; with bIgnoreCase the placeholders match in any case.
        /// </summary>
        public string Format(string sText, IDictionary<string, string> placeHolders, bool bIgnoreCase)
        {
            if (string.IsNullOrEmpty(sText) || placeHolders == null)
                return sText;
            foreach (KeyValuePair<string, string> kv in placeHolders)
            {
                if (string.IsNullOrEmpty(kv.Key))
                    continue;
                string sValue = kv.Value ?? "";
                sText = Regex.Replace(sText, Regex.Escape(kv.Key), m => sValue, bIgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
            }
            return sText;
        }
    }
}
