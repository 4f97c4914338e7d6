using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.SystemSettings;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// The user's role in the worklist, from the kind of program that was started: the author's
    /// (dictating) one or the transcriptionist's.
    /// </summary>
    internal static partial class RoleInfo
    {
        internal static enWorklistUserRoleEnum UserRole
        {
            get { return AppType.I.IsAuthor ? enWorklistUserRoleEnum.Author : enWorklistUserRoleEnum.Typist; }
        }

        internal static int UserRoleAsInt
        {
            get { return (int)UserRole; }
        }

        internal static bool IsAuthor
        {
            get { return UserRole == enWorklistUserRoleEnum.Author; }
        }

        internal static bool IsTranscriptionist
        {
            get { return UserRole == enWorklistUserRoleEnum.Typist; }
        }
    }
}
