// Stand-in for the software update service's client: the vendor's update server cannot be reached from here, so a check finds no newer version.
using System;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Updater
{
    /// <summary>
    /// Asks the update server for a version newer than the running one; when there is one,
    /// QueryDownloadUpdate has the host show the form asking whether to download it. The stand-in's
    /// server offers no version and no device firmware.
    /// </summary>
    public partial class SWUpdater
    {
        public event EventHandler<QueryDownloadUpdateEventArgs> QueryDownloadUpdate;

        /// <summary>The server offers firmware for the connected dictation device too.</summary>
        public bool IsDeviceUpdateCheckNecessary
        {
            get { return false; }
        }

        /// <summary>True when a newer version was found (and offered for download).</summary>
        public bool CheckForUpdates(Version runningVersion)
        {
            return false;
        }
    }

    /// <summary>The form that asks the user whether to download an update, and the answer.</summary>
    public partial class QueryDownloadUpdateEventArgs : EventArgs
    {
        public QueryDownloadUpdateEventArgs(Form queryForm)
        {
            QueryForm = queryForm;
        }

        public Form QueryForm { get; }

        public DialogResult QueryFormResult { get; set; }
    }
}
