namespace Zentevik.GALNENIA.SpeechExec.Common.Enums
{
    /// <summary>The user's role in the worklist; Undefined until it is chosen.</summary>
    public enum enWorklistUserRoleEnum
    {
        Undefined = 0,
        Author = 1,
        Typist = 2
    }
}
