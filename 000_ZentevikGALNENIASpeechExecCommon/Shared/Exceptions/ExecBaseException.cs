using System;
using System.Text;

namespace Zentevik.GALNENIA.SpeechExec.Shared.Exceptions
{
    /// <summary>
    /// Base of the program's own exceptions.
    /// </summary>
    public partial class ExecBaseException : Exception
    {
        public ExecBaseException(string sMessage) : base(sMessage) { }

        public ExecBaseException(string sMessage, Exception inner) : base(sMessage, inner) { }

        /// <summary>
        /// The innermost exception of the chain (ex included) that is of the given type, or null.
        /// </summary>
        public static Exception GetDeepestInnerException(Exception ex, Type type)
        {
            Exception found = null;
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (type.IsInstanceOfType(e))
                    found = e;
            }
            return found;
        }

        /// <summary>
        /// The messages of the exception chain, outermost first, one a line.
        /// </summary>
        public static string GetExceptionMessages(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (sb.Length > 0)
                    sb.Append(Environment.NewLine);
                sb.Append(e.Message);
            }
            return sb.ToString();
        }
    }
}
