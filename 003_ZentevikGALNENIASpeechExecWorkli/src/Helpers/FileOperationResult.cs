/*
 * Holds the outcome of a single file operation: the destination file, flags for whether the
 * operation happened, was aborted or failed, and the last exception. The parameterless constructor
 * chains to the bool constructor with false. Both "always" answers start at NO and are kept on the
 * result object, per result.
 */
using System;
using System.IO;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    using Zentevik.GALNENIA.SpeechExec.Worklist.Forms;
    using Zentevik.GALNENIA.SpeechExec.Worklist.Forms.FileOpDialogs;

    internal class FileOperationResult
	{
		internal FileInfo DestinationFileInfo;
		internal bool OperationHappened;
		internal bool UserAborted;
		internal bool ErrorHappened;
        protected Exception m_LastException;

		internal FileOperationResult() : this(false)
		{
		}

		internal enFileOpDialogResult AlwaysOverwriteExistingDestination = enFileOpDialogResult.NO;
		internal enFileOpDialogResult AlwaysDeleteReadOnlySource = enFileOpDialogResult.NO;            

		internal FileOperationResult(bool operationHappened)
		{
			OperationHappened = operationHappened;			
		}

        internal Exception LastException
        {
            get
            {
                return m_LastException;
            }
           
            set
            {
                m_LastException = value;
            }
        }
	}
}
