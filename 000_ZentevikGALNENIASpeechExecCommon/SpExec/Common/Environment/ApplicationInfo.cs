namespace SpExec.Common.Environment
{
    /// <summary>
    /// The edition and role the program runs as; the host sets them at start (the worklist from its App.config).
    /// </summary>
    public partial class ApplicationInfo
    {
        public static ApplicationInfo I { get; } = new ApplicationInfo();

        public ApplicationLevel Level { get; set; }

        public Role Role { get; set; }

        public bool IsStandard => Level == ApplicationLevel.Standard;
    }

    /// <summary>
    /// Product edition. Transcriber is the name some callers use for the Transcribe edition.
    /// </summary>
    public enum ApplicationLevel
    {
        Standard,
        Pro,
        Enterprise,
        LW,
        Author,
        Transcribe,
        Transcriber = Transcribe
    }

    /// <summary>
    /// Role of the user. Editor is the dictating role (also called Dictation), Transcriptionist
    /// the typing one (also called Typist).
    /// </summary>
    public enum Role
    {
        Dictation,
        Typist,
        Radiologist,
        Editor = Dictation,
        Transcriptionist = Typist
    }
}
