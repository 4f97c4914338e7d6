using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Zentevik.GALNENIA.SpeechExec.UICommon.UIHelper;

namespace Zentevik.GALNENIA.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Base of the panels that show settings, on pages of a tab control, over the background
    /// panel panAll.
    /// </summary>
    public partial class SettingsPanelBase : UserControl
    {
        protected Panel panAll;

        /// <summary>
        /// Enables controls by the check state of others; created and disposed by the panel.
        /// </summary>
        protected ControlAccessHelper _controlAccessHelper;

        public SettingsPanelBase()
        {
            panAll = new Panel { Name = "panAll", Dock = DockStyle.Fill };
            Controls.Add(panAll);
        }

        /// <summary>
        /// The tab control with the panel's pages; the base panel has none.
        /// </summary>
        protected virtual UltraTabControl TabCtrl
        {
            get { return null; }
        }

        /// <summary>
        /// The tab whose page has this name, or null.
        /// </summary>
        protected UltraTab getUltraTabByName(string tabPageName)
        {
            return TabCtrl?.Tabs.FirstOrDefault(tab => tab.TabPage != null && tab.TabPage.Name == tabPageName);
        }
    }
}
