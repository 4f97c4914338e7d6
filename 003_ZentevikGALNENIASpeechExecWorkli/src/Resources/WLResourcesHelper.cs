using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Resources
{
    /// <summary>Texts of the worklist that depend on the program's state.</summary>
    internal static partial class WLResourcesHelper
    {
        /// <summary>The title of the worklist's windows and messages, by the user's role.</summary>
        internal static string FORM_TITLE_APP_ROLE_SPECIFIC
        {
            get { return RoleInfo.IsAuthor ? WLStrings.FORM_TITLE_AUTHOR : WLStrings.FORM_TITLE_TRANSCRIPTIONIST; }
        }
    }
}
