/*
 * Holds the command-line switch strings as constants. Most are padded with a space on both sides,
 * so they match as whole tokens. Those ending in '=' or ':' take a value appended directly after
 * them.
 */
namespace Zentevik.GALNENIA.SpeechExec.Worklist.Constants
{
	internal sealed class CommandLineConsts
	{
		internal const string SYSADMIN=		" /systemadmin ";
		internal const string USERADMIN=	" /useradmin ";
		internal const string HIDDENMODE=		    " /h ";
		internal const string DPM_PROTECTED=		" /p ";
		internal const string VIEW_PROTECTED=		" /v ";
		/// <summary>
		/// Unlike most switches here, this one has only a leading space, so it also matches when it
		/// is the last token on the line.
		/// </summary>
		internal const string WAIT_AT_STARTUP=		" /w";
		internal const string UPDATE_REGKEYS=		" /update_regkeys=";
		internal const string ACTIVATESELIVE_ACTIVATIONID=" /activateselive:";
		internal const string ACTIVATESELIVE_SUBSCRIPTIONID=" /subscription:";
		internal const string ACTIVATESELIVE_USERINFO=" /extra1:";
		internal const string FORCED_HIDDEN_MODE=  " /forcedhidden ";

	}
}
