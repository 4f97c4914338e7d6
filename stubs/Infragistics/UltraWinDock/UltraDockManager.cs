// Stand-in for Infragistics.Win.UltraWinDock (UltraDockManager and its control panes), docking WinForms controls in their host.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Docks controls along the sides of its host control. Each docked control has a pane, found by
    /// key in ControlPanes; a closed pane hides its control.
    /// </summary>
    public partial class UltraDockManager : Component
    {
        public UltraDockManager() { }

        /// <summary>The control whose sides the panes dock to.</summary>
        public Control HostControl { get; set; }

        public DockableControlPanesCollection ControlPanes { get; } = new DockableControlPanesCollection();

        /// <summary>Docks the controls at one side of the host, one pane each (keyed by the control's Name).</summary>
        public void DockControls(Control[] controls, DockedLocation location)
        {
            foreach (Control control in controls)
            {
                control.Dock = location == DockedLocation.DockedLeft ? DockStyle.Left : DockStyle.Bottom;
                HostControl.Controls.Add(control);
                ControlPanes.Add(new DockableControlPane(control.Name, control));
            }
        }
    }

    /// <summary>The control panes of a dock manager, by index or key.</summary>
    public partial class DockableControlPanesCollection : KeyedCollection<string, DockableControlPane>
    {
        protected override string GetKeyForItem(DockableControlPane item) { return item.Key; }

        /// <summary>The pane with the key, or null.</summary>
        public new DockableControlPane this[string key]
        {
            get { return Contains(key) ? base[key] : null; }
        }
    }

    /// <summary>A pane showing one docked control; Closed hides the control, reopening shows it.</summary>
    public partial class DockableControlPane
    {
        private bool _closed;

        public DockableControlPane(string key, Control control)
        {
            Key = key;
            Control = control;
        }

        public string Key { get; }
        public Control Control { get; }

        public bool Closed
        {
            get { return _closed; }
            set { _closed = value; Control.Visible = !value; }
        }
    }

    public enum DockedLocation { DockedLeft, DockedBottom }
}
