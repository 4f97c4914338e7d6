// Stand-in for Infragistics.Win.UltraWinToolbars.UltraToolbar and UltraToolbarsDockArea, on WinForms ToolStrip/MenuStrip and Panel.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>One toolbar of a manager, shown as a ToolStrip (a MenuStrip when it is the main menu bar).</summary>
    public partial class UltraToolbar
    {
        private ToolStrip _strip;
        private ToolsCollection _tools;

        public UltraToolbar(string key) { Key = key; }

        public string Key { get; }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public DockedPosition DockedPosition { get; set; }
        public bool IsMainMenuBar { get; set; }
        public bool ShowInToolbarList { get; set; } = true;
        public ToolbarSettings Settings { get; } = new ToolbarSettings();

        /// <summary>The element that draws the toolbar; its Control is the toolbar's strip.</summary>
        public UIElement UIElement
        {
            get { return new UIElement(Strip); }
        }

        /// <summary>The tools shown on this toolbar, taken from the manager's tools.</summary>
        public ToolsCollection Tools
        {
            get { return _tools ?? (_tools = new ToolsCollection(() => Manager, Strip.Items)); }
        }

        internal UltraToolbarsManager Manager { get; set; }

        internal ToolStrip Strip
        {
            get
            {
                if (_strip == null)
                {
                    _strip = IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                    _strip.Name = Key;
                }

                return _strip;
            }
        }
    }

    /// <summary>The strip along one side of the form that shows the toolbars docked there.</summary>
    public partial class UltraToolbarsDockArea : Panel
    {
        private DockedPosition _dockedPosition;
        private UltraToolbarsManager _toolbarsManager;

        public DockedPosition DockedPosition
        {
            get { return _dockedPosition; }
            set
            {
                _dockedPosition = value;
                Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom
                    : value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right;
                FitToToolbars();
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return _toolbarsManager; }
            set
            {
                _toolbarsManager = value;
                value?.AddDockArea(this);
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Dock = IsVertical ? DockStyle.Left : DockStyle.Top;
            e.Control.SizeChanged += (s, a) => FitToToolbars();
            FitToToolbars();
        }

        private bool IsVertical
        {
            get { return _dockedPosition == DockedPosition.Left || _dockedPosition == DockedPosition.Right; }
        }

        /// <summary>Makes the area as thick as the toolbars it shows (nothing when it shows none).</summary>
        private void FitToToolbars()
        {
            int thickness = 0;

            foreach (Control toolbar in Controls)
                thickness += IsVertical ? toolbar.Width : toolbar.Height;

            if (IsVertical)
                Width = thickness;
            else
                Height = thickness;
        }
    }
}
