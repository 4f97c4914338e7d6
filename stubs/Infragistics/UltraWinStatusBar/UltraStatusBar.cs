// Stand-in for Infragistics.Win.UltraWinStatusBar (UltraStatusBar and its panels), on WinForms StatusStrip.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>A status bar whose panels are items of the StatusStrip, left to right in the order added.</summary>
    public partial class UltraStatusBar : StatusStrip
    {
        public UltraStatusBar()
        {
            Panels = new StatusPanelsCollection(this);
        }

        public StatusPanelsCollection Panels { get; }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
    }

    /// <summary>The panels of a status bar.</summary>
    public partial class StatusPanelsCollection : Collection<UltraStatusPanel>
    {
        private readonly UltraStatusBar _statusBar;

        internal StatusPanelsCollection(UltraStatusBar statusBar) { _statusBar = statusBar; }

        /// <summary>Adds a panel of the given style at the right end and returns it.</summary>
        public UltraStatusPanel Add(PanelStyle style)
        {
            UltraStatusPanel panel = new UltraStatusPanel(style);
            Add(panel);
            return panel;
        }

        protected override void InsertItem(int index, UltraStatusPanel item)
        {
            base.InsertItem(index, item);
            _statusBar.Items.Insert(index, item.Item);
        }
    }

    /// <summary>
    /// One panel: a text/image label (Custom) or a host of another control (ControlContainer) that
    /// shows its Appearance's image and fore colour.
    /// </summary>
    public partial class UltraStatusPanel
    {
        private readonly Panel _container;
        private PanelSizingMode _sizingMode;
        private Control _control;

        public UltraStatusPanel(PanelStyle style)
        {
            if (style == PanelStyle.ControlContainer)
            {
                _container = new Panel();
                _container.Size = new Size(100, 18);
                Item = new ToolStripControlHost(_container);
            }
            else
            {
                Item = new ToolStripStatusLabel();
                Item.TextAlign = ContentAlignment.MiddleLeft;
                Item.ImageAlign = ContentAlignment.MiddleCenter;
            }

            Item.AutoSize = false;
            Appearance.Changed += Appearance_Changed;
            Appearance_Changed(Appearance, EventArgs.Empty);
        }

        public Appearance Appearance { get; } = new Appearance();

        public DefaultableBoolean WrapText { get; set; }

        public string Text
        {
            get { return Item.Text; }
            set { Item.Text = value; }
        }

        public string ToolTipText
        {
            get { return Item.ToolTipText; }
            set { Item.ToolTipText = value; }
        }

        public bool Visible
        {
            get { return Item.Available; }
            set { Item.Available = value; }
        }

        public int Width
        {
            get { return Item.Width; }
            set { Item.Width = value; }
        }

        /// <summary>
        /// Adjustable and Fixed keep the Width, Automatic fits the contents, Spring and SpringAtLeast
        /// share the free room of the bar.
        /// </summary>
        public PanelSizingMode SizingMode
        {
            get { return _sizingMode; }
            set
            {
                _sizingMode = value;
                Item.AutoSize = value == PanelSizingMode.Automatic;

                if (Item is ToolStripStatusLabel label)
                    label.Spring = value == PanelSizingMode.Spring || value == PanelSizingMode.SpringAtLeast;
            }
        }

        /// <summary>The space between the panel's border and its contained control.</summary>
        public Size Padding
        {
            get { return _container == null ? Size.Empty : new Size(_container.Padding.Left, _container.Padding.Top); }
            set { if (_container != null) _container.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); }
        }

        /// <summary>The control shown in a ControlContainer panel, filling the panel.</summary>
        public Control Control
        {
            get { return _control; }
            set
            {
                _container?.Controls.Clear();
                _control = value;

                if (_container != null && value != null)
                {
                    value.Dock = DockStyle.Fill;
                    _container.Controls.Add(value);
                }
            }
        }

        internal ToolStripItem Item { get; }

        private void Appearance_Changed(object sender, EventArgs e)
        {
            Item.Image = Appearance.Image;
            Item.ForeColor = Appearance.ForeColor.IsEmpty ? Control.DefaultForeColor : Appearance.ForeColor;
        }
    }

    public enum PanelStyle { Text, Custom, ControlContainer }

    public enum PanelSizingMode { Adjustable, Automatic, Fixed, Spring, SpringAtLeast }
}
