/*
 * Parameter objects that carry the inputs, options and result collections of background worklist
 * operations, one class per kind of operation. The base class holds the error callback and the
 * progress and begin/end callbacks, and each subclass adds the fields its operation reads or
 * fills, such as file specs, flags and error message dictionaries. The callbacks can be set one at
 * a time or all at once through CallbackObject; setting ProgressCallback after CallbackObject
 * replaces only the progress callback.
 */
using System;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms
{
    using Zentevik.GALNENIA.SpeechExec.Core;
    using Zentevik.GALNENIA.SpeechExec.Shared;
    using Zentevik.GALNENIA.SpeechExec.Common;
    using System.Collections.Specialized;
    using Zentevik.GALNENIA.SpeechExec.Common.Audio;
    using Zentevik.GALNENIA.SpeechExec.Common.Interfaces;
    using Zentevik.GALNENIA.SpeechExec.Common.Utility;
    using Zentevik.GALNENIA.SpeechExec.Common.EventHandling;
    using Zentevik.GALNENIA.SpeechExec.DictController;
    using Zentevik.GALNENIA.SpeechExec.Worklist.Helpers;
    using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;
    using System.Collections.Generic;

    internal abstract class ThreadParamBase
	{		
		internal bool RunInNewThread = true;
		internal TemplatedVoidDelegate<Exception> ErrorCallback
        {
            get;
            set;
        }

		/// <summary>
		/// Write-only. Each interface is taken with an `as` cast, so an object that does not
		/// implement an interface sets that callback to null and overwrites any callback set
		/// earlier.
		/// </summary>
		internal object CallbackObject
		{
			set
			{
				m_ProgressCallback = value as IProgressCallback;
				m_BeginEndCallback = value as IBeginEndCallback;
			}
		}
		
		private IProgressCallback m_ProgressCallback = null;
		internal IProgressCallback ProgressCallback
		{
			get
			{
				return m_ProgressCallback;
			}
			set
			{
				m_ProgressCallback = value;
			}
		}

		private IBeginEndCallback m_BeginEndCallback = null;
		/// <summary>
		/// Has no setter, so CallbackObject is the only way to assign this callback.
		/// </summary>
		internal IBeginEndCallback BeginEndCallback
		{
			get
			{
				return m_BeginEndCallback;
			}
		}
	}

    internal abstract class ProgressOpThreadParamBase : ThreadParamBase
    {
        /// <summary>
        /// Also used as the base for operations that return result files, delete files, purge
        /// folders or change dictation state.
        /// </summary>
        internal string[] FileSpecs;
        internal enWebDriveSynchronizationMode WebDriveSynchronizationMode;
        internal Func<string, string, bool> ActionToPerformBeforeAddingToUploadQueue;
    }

    internal class ProgressOpThreadParamWithResultFiles : ProgressOpThreadParamBase
    {
        /// <summary>
        /// Declared here but never created, so it is null until a caller assigns a collection.
        /// </summary>
        internal NameValueCollection FilesInOperation;
    }

    internal class BlankProgressThreaParam : ThreadParamBase
    { }

    internal class FileListOperationThreadParam : ProgressOpThreadParamBase
    {
        public FileListOperationThreadParam()
        {
            this.ErrorMessageList = new Dictionary<string, string>();
        }

        /// <summary>
        /// Created in the constructor, so it is never null, and the private setter means callers
        /// add entries rather than replace the dictionary.
        /// </summary>
        internal Dictionary<string, string> ErrorMessageList { get; private set; }
    }

    internal class ChangeDictationStateThreadParam : ProgressOpThreadParamBase
    {
        /// <summary>
        /// Starts at the enum value -1 rather than the enum's default of zero, so an unassigned
        /// state differs from the first declared member.
        /// </summary>
        internal enDictationState NewState = (enDictationState)(-1);
        internal bool ResetDictationPosition = true;
        internal bool ExitAtFirstSpeechDriveError = true;
    }

	internal class FileOpThreadParam : ProgressOpThreadParamWithResultFiles
	{
		internal bool ConvertDS2ToDSS = true;
		internal bool ShowErrorMessages = true;
		internal bool ShowOverwriteConfirmation = true;
		internal bool UseFileSpecificDestFolders;
		internal string[] FileSpecificDestFolders;	
		internal bool AutoDismiss;
		internal bool UserAborted;	
		internal enCopyDictationsCreateTargetFolders CreateDestinationFolders;		
		internal enDictationState NewDictationState = (enDictationState)(-1);
		internal bool DeleteSourceFiles;	
		internal bool AbortIfErrorHappened = true;
		
		internal bool isDPMDownload;
		internal enDictationRefreshMode DictationRefreshMode;
        /// <summary>
        /// Not initialized, unlike ErrorMessageList, so it stays null until a caller assigns it.
        /// </summary>
        internal Dictionary<string, string> SourceFilesWasNotDelete;
		internal bool ChangeStateOfDraFiles;
        internal Dictionary<string, string> ErrorMessageList{get; private set;}

        internal FileOpThreadParam()
        {
            this.ErrorMessageList = new Dictionary<string,string>();
        }

		/// <summary>
		/// Both the label and the step use the same percentage; for "a.dss" and 40 the label
		/// becomes "a.dss 40%" before StepTo(40). If no progress callback is set, the call does
		/// nothing.
		/// </summary>
		internal void OnProgress(string fileName, int progressPercentage)
		{
			if (this.ProgressCallback != null)
			{
				this.ProgressCallback.SetProgressLabel(fileName + String.Format(" {0}%", progressPercentage));
				this.ProgressCallback.StepTo(progressPercentage);
			}			
		}
    }

    internal class ConvertFileOpThreadParam : FileOpThreadParam
    {
        /// <summary>
        /// Turns on source deletion by default, whereas FileOpThreadParam leaves DeleteSourceFiles
        /// false.
        /// </summary>
        public ConvertFileOpThreadParam()
        {
            this.DeleteSourceFiles = true;
        }
        
        private WAVEFORMATEX m_ActualTargetWaveFormat = WAVEFORMATEX.Empty;
        internal WAVEFORMATEX ActualTargetWaveFormat
        {
            // While the backing field equals WAVEFORMATEX.Empty, the getter returns the GSM 6.10,
            // 11025 Hz mono format. Assigning Empty therefore restores that fallback rather than
            // storing an empty format.
            get
            {
                if (this.m_ActualTargetWaveFormat == WAVEFORMATEX.Empty)
                {
                    return SupportedFormats.SupportedAudioFormats.GSM610_11025HzMono.WaveFormatEx;
                }
                else
                {
                    return this.m_ActualTargetWaveFormat;
                }
            }
            set
            {
                this.m_ActualTargetWaveFormat = value;
            }
        }

        internal string Password { get; set; }

    }

	internal class DeleteFilesThreadParam : ProgressOpThreadParamBase
	{
        internal FilesByFolderCollection DeletedFiles;
        internal bool DeleteToRecycleBin;
	}
	
	internal class SuccessfullyQueuedThreadParamBase : FileOpThreadParam
	{
        /// <summary>
        /// Initialized here, so subclasses such as DeliveryThreadParam can add queued files without
        /// a null check.
        /// </summary>
        internal StringCollection SuccessfullyQueuedFiles = new StringCollection();
	}


    // asynchr. progress handling dialogs ------------------------------------------ 
	internal class DeliveryThreadParam : SuccessfullyQueuedThreadParamBase
	{   
        internal bool DoEMail;
        internal bool DoFTP;
        internal string EmailPluginID = "";        
        internal bool AlwaysDispEmailDialog;
        internal string PreConfEmailContents = "";  // like a conf file to be used if not empty   	
    }

    internal class PurgeThreadParam : ProgressOpThreadParamBase
    {
        internal bool PurgeStarted;
        internal bool PurgeFinished;
        /// <summary>
        /// Starts empty; each entry gives a folder's type, path, day count and whether documents
        /// are kept.
        /// </summary>
        internal List<PurgeFolderData> Folders = new List<PurgeFolderData>();

        internal class PurgeFolderData
        {
            public FolderType FolderType { get; set; }
            public string FolderPath { get; set; }
            public int Days { get; set; }
            public bool KeepDocs { get; set; }
        }

        internal enum FolderType
        {
            Archive,
            Backup
        }
    }

    internal class LoginThreadParam : ThreadParamBase
    {

    }

    internal class DeviceDownloadThreadParam : FileOpThreadParam
    {
        internal bool EnforceTranPendingStateForDPMDownloadedFiles;
    }
}
