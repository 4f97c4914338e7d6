/*
 * Turns a voice prompt language into a display name by finding the neutral culture whose English
 * name equals the enum member name.
 */
using System.Globalization;
using System.Linq;
using Zentevik.GALNENIA.SpeechExec.AudioManager.Enums;

namespace Zentevik.GALNENIA.SpeechExec.AudioManager.ExtensionMethods
{
    public static partial class VoicePromptLanguageExtensions
    {
        /// <summary>
        /// The language's name in the language of the user interface.
        /// </summary>
        public static string GetLocalizedName(this SpeechMikeVoicePromptLanguage language)
        {
            CultureInfo culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                .FirstOrDefault(c => c.EnglishName == language.ToString());
            // Without a matching culture the enum member name itself is returned.
            return culture != null ? culture.DisplayName : language.ToString();
        }
    }
}
