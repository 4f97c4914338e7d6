namespace Zentevik.GALNENIA.SpeechExec.UICommon.Resources
{
    /// <summary>
    /// The texts of UICommonStrings.resx that the worklist's forms and the password check use.
    /// </summary>
    public partial class UICommonStrings
    {
        public static string WARNING_YOU_NEED_ADMIN_PRIVS { get { return ResourceManager.GetString("WARNING_YOU_NEED_ADMIN_PRIVS", Culture); } }
        public static string TEXT_SHOW_DETAILS { get { return ResourceManager.GetString("TEXT_SHOW_DETAILS", Culture); } }
        public static string TEXT_HIDE_DETAILS { get { return ResourceManager.GetString("TEXT_HIDE_DETAILS", Culture); } }
        public static string MESSAGE_ERROR_PASSWORD_EMPTY { get { return ResourceManager.GetString("MESSAGE_ERROR_PASSWORD_EMPTY", Culture); } }
        public static string MESSAGE_ERROR_PASSWORDS_DO_NOT_MATCH { get { return ResourceManager.GetString("MESSAGE_ERROR_PASSWORDS_DO_NOT_MATCH", Culture); } }
    }
}
