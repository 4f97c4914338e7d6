// Stand-in for the software update service's client and its server: the version this machine's
// update server offers is the appSettings key UpdateServerVersion (empty or missing: none offered).
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace Zentevik.GALNENIA.SpeechExec.Updater
{
    /// <summary>
    /// Asks the update server for a version newer than the running one; when there is one,
    /// QueryDownloadUpdate has the host show the form asking whether to download it. The stand-in's
    /// server offers no device firmware.
    /// </summary>
    public partial class SWUpdater
    {
        /// <summary>appSettings key: the version the update server offers, e.g. "2.0.0.0".</summary>
        public const string SettingName = "UpdateServerVersion";

        public event EventHandler<QueryDownloadUpdateEventArgs> QueryDownloadUpdate;

        /// <summary>The server offers firmware for the connected dictation device too.</summary>
        public bool IsDeviceUpdateCheckNecessary
        {
            get { return false; }
        }

        /// <summary>True when a newer version was found (and offered for download).</summary>
        public bool CheckForUpdates(Version runningVersion)
        {
            string offered = ConfigurationSettings.AppSettings[SettingName];
            if (string.IsNullOrEmpty(offered) || new Version(offered) <= runningVersion)
                return false;

            if (QueryDownloadUpdate != null)
                QueryDownloadUpdate(this, new QueryDownloadUpdateEventArgs(queryForm(offered)));
            return true;
        }

        /// <summary>The form asking whether to download the offered version: Yes or No.</summary>
        private static Form queryForm(string offeredVersion)
        {
            Form form = new Form { Text = "Software update", FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(360, 100), StartPosition = FormStartPosition.CenterParent };
            Button yes = new Button { Text = "Yes", DialogResult = DialogResult.Yes, Location = new Point(184, 64) };
            Button no = new Button { Text = "No", DialogResult = DialogResult.No, Location = new Point(272, 64) };
            form.Controls.AddRange(new Control[] { new Label { Text = "Version " + offeredVersion + " is available. Download it now?", Location = new Point(12, 16), Size = new Size(336, 40) }, yes, no });
            form.AcceptButton = yes;
            form.CancelButton = no;
            return form;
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
