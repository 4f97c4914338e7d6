using System;

namespace Zentevik.GALNENIA.SpeechExec.Shared.Exceptions
{
    /// <summary>An error in the program's own logic (a state it should never reach).</summary>
    public partial class ExInternalError : ExecBaseException
    {
        public ExInternalError(string sMessage) : base(sMessage) { }
    }

    /// <summary>A file the program needs does not exist.</summary>
    public partial class ExFileNotFound : ExecBaseException
    {
        public ExFileNotFound(string sMessage, string sFileSpec) : base(sMessage) { }
    }

    /// <summary>The operation is not supported (e.g. for this file format).</summary>
    public partial class ExNotSupported : ExecBaseException
    {
        public ExNotSupported(string sMessage) : base(sMessage) { }
    }
}
