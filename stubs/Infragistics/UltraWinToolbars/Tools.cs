// Stand-in for the Infragistics.Win.UltraWinToolbars tools (ButtonTool, StateButtonTool, PopupMenuTool), on WinForms ToolStripMenuItems.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A tool of the toolbars manager. Every place that shows the tool (toolbar, menu) gets its own
    /// ToolStripMenuItem; the SharedProps apply to all of them.
    /// </summary>
    public abstract partial class ToolBase
    {
        private readonly List<ToolStripMenuItem> _items = new List<ToolStripMenuItem>();

        protected ToolBase(string key)
        {
            Key = key;
            SharedProps = new SharedProps(this);
        }

        public string Key { get; }
        public SharedProps SharedProps { get; }

        internal UltraToolbarsManager Manager { get; set; }

        /// <summary>Makes a new item that shows this tool.</summary>
        internal virtual ToolStripMenuItem CreateItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Name = Key;
            item.Click += (s, e) => OnClick();
            _items.Add(item);
            Update(item);
            return item;
        }

        protected virtual void OnClick()
        {
            Manager?.OnToolClick(this);
        }

        /// <summary>Shows the current properties on every item of the tool.</summary>
        internal void UpdateItems()
        {
            foreach (ToolStripMenuItem item in _items)
                Update(item);
        }

        protected virtual void Update(ToolStripMenuItem item)
        {
            item.Text = SharedProps.Caption;
            item.Enabled = SharedProps.Enabled;
            item.Visible = SharedProps.Visible;
        }
    }

    /// <summary>The properties shared by all places that show a tool.</summary>
    public partial class SharedProps
    {
        private readonly ToolBase _tool;
        private string _caption;
        private bool _enabled = true;
        private bool _visible = true;

        internal SharedProps(ToolBase tool) { _tool = tool; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; _tool.UpdateItems(); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; _tool.UpdateItems(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; _tool.UpdateItems(); }
        }
    }

    /// <summary>A tool that runs its command when clicked (the manager's ToolClick).</summary>
    public partial class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    /// <summary>A tool that is checked or not; a click toggles it before the manager's ToolClick.</summary>
    public partial class StateButtonTool : ToolBase
    {
        private bool _checked;

        public StateButtonTool(string key) : base(key) { }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; UpdateItems(); }
        }

        protected override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }

        protected override void Update(ToolStripMenuItem item)
        {
            base.Update(item);
            item.Checked = _checked;
        }
    }

    /// <summary>A menu of tools: a submenu where it is placed, or a context menu by ShowPopup.</summary>
    public partial class PopupMenuTool : ToolBase
    {
        private ToolsCollection _tools;

        public PopupMenuTool(string key) : base(key)
        {
            Menu.Closed += (s, e) => AfterToolCloseup?.Invoke(this, new ToolDropdownEventArgs(this));
        }

        internal ContextMenuStrip Menu { get; } = new ContextMenuStrip();

        /// <summary>Raised when the menu has closed.</summary>
        public event ToolDropdownEventHandler AfterToolCloseup;

        /// <summary>The tools of the menu, taken from the manager's tools.</summary>
        public ToolsCollection Tools
        {
            get { return _tools ?? (_tools = new ToolsCollection(() => Manager, Menu.Items)); }
        }

        /// <summary>Opens the menu at a point on the screen.</summary>
        public void ShowPopup(Point screenLocation)
        {
            Menu.Show(screenLocation);
        }

        internal override ToolStripMenuItem CreateItem()
        {
            ToolStripMenuItem item = base.CreateItem();
            item.DropDown = Menu;
            return item;
        }

        protected override void OnClick() { }
    }

    /// <summary>
    /// Tools by index or key: the manager's tools, or the tools a toolbar or menu shows (each added
    /// tool then gets an item there).
    /// </summary>
    public partial class ToolsCollection : KeyedCollection<string, ToolBase>
    {
        private readonly Func<UltraToolbarsManager> _manager;
        private readonly ToolStripItemCollection _items;

        internal ToolsCollection(Func<UltraToolbarsManager> manager, ToolStripItemCollection items)
        {
            _manager = manager;
            _items = items;
        }

        protected override string GetKeyForItem(ToolBase item) { return item.Key; }

        protected override void InsertItem(int index, ToolBase item)
        {
            base.InsertItem(index, item);

            if (_items == null)
                item.Manager = _manager();
            else
                _items.Insert(index, item.CreateItem());
        }

        /// <summary>Shows here the manager's tool with this key and returns it.</summary>
        public ToolBase AddTool(string key)
        {
            ToolBase tool = _manager().Tools[key];
            Add(tool);
            return tool;
        }

        public bool Exists(string key)
        {
            return Contains(key);
        }
    }
}
