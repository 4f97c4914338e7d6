using System;
using System.Collections.Generic;
using System.IO;

using PIA.DpmCtrlLib;

using Zentevik.GALNENIA.SpeechExec.Common.EventHandling;
using Zentevik.GALNENIA.SpeechExec.Common.Utility;
using Zentevik.GALNENIA.SpeechExec.DPM;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;
using Zentevik.GALNENIA.SpeechExec.Worklist.FolderManagement;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Downloads the dictations of a pocket device into the inbox as soon as the device is ready,
    /// when the program's device settings ask for it (DpmHandler.IsAutoDownloadEnabled); picks the
    /// folder for a file to go to.
    /// </summary>
    internal static class DPMAutoDownloadHelper
    {
        internal static void initialize()
        {
            Trace.LogEnter();
            DPMController.I.DpmConnectionStatusChanged += new DpmConnectionStatusChangedEventHandler(onDpmConnectionStatusChanged);
        }

        internal static void deinitialize()
        {
            Trace.LogEnter();
            if (DPMController.I != null) DPMController.I.DpmConnectionStatusChanged -= new DpmConnectionStatusChangedEventHandler(onDpmConnectionStatusChanged);
        }

        /// <summary>
        /// Runs on the thread that took the device into use. A failed download, e.g. because the
        /// device was pulled out, is shown; the dictations downloaded until then stay in the inbox.
        /// </summary>
        private static void onDpmConnectionStatusChanged(object sender, DpmConnectionStatusChangedEventArgs e)
        {
            Trace.LogEnter();

            DpmHandler dpm = ((DPMController)sender).DPM;
            if (!e.IsConnected || !dpm.IsAutoDownloadEnabled) return;

            try
            {
                DPMController.showTransferSymbolSafe();
                foreach (string downloadedFile in downloadDictations(dpm, UserSettController.QuickAccess.USER_INBOX_PATH))
                {
                    if (FolderDSManager.I != null) FolderDSManager.I.refreshDictationEntry(downloadedFile);
                }
                DPMController.showSuccessSymbolDelayedSafe();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Copies the files of the ready device into targetFolder and returns the files written. A
        /// file found there with the same name and size was downloaded before and is skipped; under
        /// a name taken by another file a counter is added (DICT0001_0002.DS2). A DpmException
        /// ends the download.
        /// </summary>
        internal static string[] downloadDictations(DpmHandler dpm, string targetFolder)
        {
            Trace.LogEnter();

            Directory.CreateDirectory(targetFolder);
            List<string> downloadedFiles = new List<string>();
            foreach (IDPMDeviceFileInfo fileInfo in dpm.GetFileList())
            {
                string targetFile = getTargetFile(targetFolder, fileInfo);
                if (targetFile == null) continue;

                dpm.CopyFileFromDevice(fileInfo.FileName, targetFile);
                downloadedFiles.Add(targetFile);
            }
            return downloadedFiles.ToArray();
        }

        /// <summary>
        /// The free file name for a file of the device, or null when it is there already.
        /// </summary>
        private static string getTargetFile(string targetFolder, IDPMDeviceFileInfo fileInfo)
        {
            string targetFile = Path.Combine(targetFolder, fileInfo.FileName);
            for (int counter = 2; File.Exists(targetFile); counter++)
            {
                if ((ulong)new FileInfo(targetFile).Length == fileInfo.FileSize) return null;
                targetFile = Path.Combine(targetFolder, Path.GetFileNameWithoutExtension(fileInfo.FileName) + "_" + counter.ToString("D4") + Path.GetExtension(fileInfo.FileName));
            }
            return targetFile;
        }

        /// <summary>
        /// firstTryFolder when it can be written to, otherwise sFallbackFolder (also for an empty
        /// firstTryFolder). A firstTryFolder that did not exist before is removed again if empty.
        /// </summary>
        internal static string determineFolder(string firstTryFolder, string sFallbackFolder)
        {
            return LocalWorkSyncHelper.determineFolder(firstTryFolder, sFallbackFolder);
        }
    }
}
