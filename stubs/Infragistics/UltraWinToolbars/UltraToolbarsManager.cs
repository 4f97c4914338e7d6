// Stand-in for Infragistics.Win.UltraWinToolbars.UltraToolbarsManager (a form's menu bar and toolbars), on WinForms MenuStrip/ToolStrip.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Holds the toolbars of a form and the tools shown on them. Each toolbar is a ToolStrip (the main
    /// menu bar a MenuStrip) placed in the dock area of its side; each tool is shown as ToolStripItems.
    /// </summary>
    public partial class UltraToolbarsManager : Component, ISupportInitialize
    {
        private readonly Collection<UltraToolbarsDockArea> _dockAreas = new Collection<UltraToolbarsDockArea>();

        public UltraToolbarsManager(IContainer container)
        {
            container?.Add(this);
            Toolbars = new UltraToolbarsCollection(this);
            Tools = new ToolsCollection(() => this, null);
        }

        public event ToolClickEventHandler ToolClick;

        public DefaultableBoolean AlwaysShowMenusExpanded { get; set; }
        public int DesignerFlags { get; set; }
        public Control DockWithinContainer { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public OptionSetsCollection OptionSets { get; } = new OptionSetsCollection();
        public int ShowFullMenusDelay { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }
        public ToolbarStyle Style { get; set; }
        public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();
        public bool UseLargeImagesOnToolbar { get; set; }

        public UltraToolbarsCollection Toolbars { get; }

        /// <summary>All tools of the manager; toolbars and popup menus show tools of this collection.</summary>
        public ToolsCollection Tools { get; }

        public void BeginInit() { }

        public void EndInit() { PlaceToolbars(); }

        internal void AddDockArea(UltraToolbarsDockArea area)
        {
            _dockAreas.Add(area);
            PlaceToolbars();
        }

        /// <summary>Puts every toolbar not yet shown into the dock area of its docked position.</summary>
        internal void PlaceToolbars()
        {
            foreach (UltraToolbar toolbar in Toolbars)
            {
                if (toolbar.Strip.Parent != null)
                    continue;

                foreach (UltraToolbarsDockArea area in _dockAreas)
                {
                    if (area.DockedPosition == toolbar.DockedPosition)
                    {
                        area.Controls.Add(toolbar.Strip);

                        if (toolbar.IsMainMenuBar && DockWithinContainer is Form form)
                            form.MainMenuStrip = (MenuStrip)toolbar.Strip;
                        break;
                    }
                }
            }
        }

        internal void OnToolClick(ToolBase tool)
        {
            ToolClick?.Invoke(this, new ToolClickEventArgs(tool));
        }

        /// <summary>Hides a tool tip that is showing on one of the toolbars or menus.</summary>
        private void HideToolTip()
        {
            foreach (UltraToolbar toolbar in Toolbars)
                HideStripToolTip(toolbar.Strip);

            foreach (ToolBase tool in Tools)
            {
                if (tool is PopupMenuTool popup)
                    HideStripToolTip(popup.Menu);
            }
        }

        // Switching a strip's item tool tips off hides the one showing.
        private static void HideStripToolTip(ToolStrip strip)
        {
            if (strip.ShowItemToolTips)
            {
                strip.ShowItemToolTips = false;
                strip.ShowItemToolTips = true;
            }
        }
    }

    /// <summary>The toolbars of a manager, by index or key.</summary>
    public partial class UltraToolbarsCollection : KeyedCollection<string, UltraToolbar>
    {
        private readonly UltraToolbarsManager _manager;

        internal UltraToolbarsCollection(UltraToolbarsManager manager) { _manager = manager; }

        protected override string GetKeyForItem(UltraToolbar item) { return item.Key; }

        protected override void InsertItem(int index, UltraToolbar item)
        {
            base.InsertItem(index, item);
            item.Manager = _manager;
            _manager.PlaceToolbars();
        }

        public void AddRange(UltraToolbar[] toolbars)
        {
            foreach (UltraToolbar toolbar in toolbars)
                Add(toolbar);
        }
    }

    /// <summary>Named sets of state buttons.</summary>
    public partial class OptionSetsCollection : KeyedCollection<string, OptionSet>
    {
        protected override string GetKeyForItem(OptionSet item) { return item.Key; }
    }

    /// <summary>A named set of state buttons; AllowAllUp says whether all of them may be unchecked.</summary>
    public partial class OptionSet
    {
        public OptionSet(string key) { Key = key; }

        public string Key { get; }
        public bool AllowAllUp { get; set; } = true;
    }

    /// <summary>Look of the toolbars (of the manager or of one toolbar).</summary>
    public partial class ToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public TextPlacement CaptionPlacement { get; set; }
        public ToolDisplayStyle ToolDisplayStyle { get; set; }
        public DefaultableBoolean FillEntireRow { get; set; }
        public GrabHandleStyle GrabHandleStyle { get; set; }
    }

    public enum ToolbarStyle { Default, VisualStudio2005 }

    public enum GrabHandleStyle { Default, Light }

    public enum ToolDisplayStyle { Default, Standard, ImageAndTextOnRight }

    public enum DockedPosition { Top, Bottom, Left, Right }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

    public partial class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool) { Tool = tool; }

        public ToolBase Tool { get; }
    }

    public partial class ToolDropdownEventArgs : EventArgs
    {
        public ToolDropdownEventArgs(ToolBase tool) { Tool = tool; }

        public ToolBase Tool { get; }
    }
}
