// Stand-in for Infragistics.Win.UltraWinTabControl (Infragistics WinForms, not on NuGet): the tab
// control on the WinForms TabControl, its tabs, tab pages and shared controls page.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle
    {
        Default,
        /// <summary>
        /// No tab headers: the pages are changed by the program, as in a wizard.
        /// </summary>
        Wizard
    }

    /// <summary>
    /// A TabControl that shows the pages of its Tabs, in their order.
    /// </summary>
    public partial class UltraTabControl : TabControl, ISupportInitialize
    {
        private UltraTabControlStyle m_style;

        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
        }

        public UltraTabsCollection Tabs { get; }

        /// <summary>
        /// The page whose controls all tabs share.
        /// </summary>
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }

        public UltraTabControlStyle Style
        {
            get { return m_style; }
            set
            {
                m_style = value;
                if (value == UltraTabControlStyle.Wizard)
                {
                    // Headers of one pixel height, so only the pages show.
                    Appearance = TabAppearance.FlatButtons;
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(0, 1);
                }
            }
        }

        public new UltraTab SelectedTab
        {
            get { return Tabs.FirstOrDefault(tab => tab.TabPage == base.SelectedTab); }
            set { base.SelectedTab = value?.TabPage; }
        }

        public UltraTab ActiveTab
        {
            get { return SelectedTab; }
        }

        /// <summary>
        /// Shows exactly the pages of the tabs, in the order of the tabs.
        /// </summary>
        internal void ShowTabPages()
        {
            TabPages.Clear();
            foreach (UltraTab tab in Tabs.Where(tab => tab.TabPage != null))
            {
                TabPages.Add(tab.TabPage);
            }
        }

        // Nothing is deferred during initialisation.
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public partial class UltraTabsCollection : Collection<UltraTab>
    {
        private readonly UltraTabControl m_owner;

        internal UltraTabsCollection(UltraTabControl owner)
        {
            m_owner = owner;
        }

        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                Items.Add(tab);
            }
            m_owner.ShowTabPages();
        }

        protected override void InsertItem(int index, UltraTab item)
        {
            base.InsertItem(index, item);
            m_owner.ShowTabPages();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            m_owner.ShowTabPages();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_owner.ShowTabPages();
        }
    }

    /// <summary>
    /// One tab: its key, its page and the text that the page shows as its title.
    /// </summary>
    public partial class UltraTab
    {
        private string m_text;
        private UltraTabPageControl m_tabPage;

        public string Key { get; set; }

        public UltraTabPageControl TabPage
        {
            get { return m_tabPage; }
            set
            {
                m_tabPage = value;
                if (value != null && m_text != null)
                {
                    value.Text = m_text;
                }
            }
        }

        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                if (m_tabPage != null)
                {
                    m_tabPage.Text = value;
                }
            }
        }

        /// <summary>
        /// Names of sub-objects whose resources are applied even when unchanged (designer use).
        /// </summary>
        public string ForceApplyResources { get; set; }
    }

    public partial class UltraTabPageControl : TabPage
    {
    }

    public partial class UltraTabSharedControlsPage : TabPage
    {
    }
}
