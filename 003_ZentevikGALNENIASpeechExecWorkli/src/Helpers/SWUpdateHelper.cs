using Zentevik.GALNENIA.SpeechExec.Updater;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// The program's software update: at startup the update service is asked for a newer version;
    /// whether to download one is asked in the main window.
    /// </summary>
    internal sealed partial class SWUpdateHelper
    {
        private static readonly SWUpdateHelper s_instance = new SWUpdateHelper();

        private readonly SWUpdater m_updater = new SWUpdater();

        private SWUpdateHelper()
        {
            m_updater.QueryDownloadUpdate += onQueryDownloadUpdate;
        }

        internal static SWUpdateHelper I
        {
            get { return s_instance; }
        }

        /// <summary>The update check also looks for a newer firmware of the connected dictation device.</summary>
        internal bool IsUpdateCheckForDPMNecessary
        {
            get { return m_updater.IsDeviceUpdateCheckNecessary; }
        }

        internal void checkForUpdatesAtStartup()
        {
            Trace.LogEnter("SWUpdateHelper", "checkForUpdatesAtStartup");

            m_updater.CheckForUpdates(typeof(SWUpdateHelper).Assembly.GetName().Version);
        }

        private void onQueryDownloadUpdate(object sender, QueryDownloadUpdateEventArgs e)
        {
            if (WorklistMainClass.I.NormalMainForm != null)
            {
                WorklistMainClass.I.NormalMainForm.swUpdatersQueryDownloadUpdateInWLThread(e);
            }
            else
            {
                e.QueryFormResult = e.QueryForm.ShowDialog();
            }
        }
    }
}
